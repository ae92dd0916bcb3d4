using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 销售订单明细
    /// </summary>
    public class SalesOrderDetailManager : Repository<SalesOrderDetail>
    {
    }
}
