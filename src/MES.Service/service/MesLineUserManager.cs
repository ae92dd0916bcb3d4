using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service
{
    /// <summary>
    /// 产线人员
    /// </summary>
    public class MesLineUserManager : Repository<MesLineUser>
    {
    }
}
