/*
 * SqlSugar entity for SALES_ORDER_DETAIL; each row holds an item number and a nullable quantity
 * under an optional Pid.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 销售订单明细
    /// </summary>
    [SugarTable("SALES_ORDER_DETAIL")]
    public class SalesOrderDetail
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int? Pid { get; set; }
        public string ItemNo { get; set; }
        public decimal? Quantity { get; set; }
    }
}
