using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 销售订单
    /// </summary>
    public class SalesOrderManager : Repository<SalesOrder>
    {
    }
}
