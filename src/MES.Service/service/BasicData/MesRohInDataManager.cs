using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 收料单明细
    /// </summary>
    public class MesRohInDataManager : Repository<MesRohInData>
    {
    }
}
