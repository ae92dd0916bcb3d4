using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.Warehouse
{
    /// <summary>
    /// 采购入库单
    /// </summary>
    public class PurdkaManager : Repository<Purdka>
    {
    }
}
