/*
 * SqlSugar entity for SALES_RETURN_NOTICE_DETAIL; the database assigns Id on insert, and Pid and
 * Quantity may be null.
 */
using SqlSugar;

namespace MES.Service.Modes.BasicData
{
    /// <summary>
    /// 销售退货通知单明细
    /// </summary>
    [SugarTable("SALES_RETURN_NOTICE_DETAIL")]
    public class SalesReturnNoticeDetail
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int? Pid { get; set; }
        public string ItemNo { get; set; }
        public decimal? Quantity { get; set; }
    }
}
