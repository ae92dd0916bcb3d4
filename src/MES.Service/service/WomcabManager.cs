using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service
{
    /// <summary>
    /// 工单用料
    /// </summary>
    public class WomcabManager : Repository<Womcab>
    {
    }
}
