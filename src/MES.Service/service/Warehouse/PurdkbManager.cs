using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.Warehouse
{
    /// <summary>
    /// 采购入库单明细
    /// </summary>
    public class PurdkbManager : Repository<Purdkb>
    {
    }
}
