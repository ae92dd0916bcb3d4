/*
 * SqlSugar entity for SALES_RETURN_NOTICE: a bill number and a customer code, with a
 * database-assigned Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 销售退货通知单
    /// </summary>
    [SugarTable("SALES_RETURN_NOTICE")]
    public class SalesReturnNotice
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string BillNo { get; set; }
        public string CustCode { get; set; }
    }
}
