using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.Warehouse
{
    /// <summary>
    /// 采购到货单
    /// </summary>
    public class PurdhbManager : Repository<Purdhb>
    {
    }
}
