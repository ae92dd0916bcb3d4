/*
 * SqlSugar entity for SALES_ORDER: a bill number and a customer code, with Id assigned by the
 * database.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 销售订单
    /// </summary>
    [SugarTable("SALES_ORDER")]
    public class SalesOrder
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string BillNo { get; set; }
        public string CustCode { get; set; }
    }
}
