/*
 * SqlSugar entity for QS_ITEM_OQC_REQ inspection headers: release number, line, Daa001, item,
 * quantity, creator and time. Its SugarTable attribute and ReleaseNo column satisfy what
 * Repository.NextBillNo reads.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 入库检验单
    /// </summary>
    [SugarTable("QS_ITEM_OQC_REQ")]
    public class QsItemOqcReq
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public string ReleaseNo { get; set; }
        public string LineNo { get; set; }
        public string Daa001 { get; set; }
        public string ItemNo { get; set; }
        public string Remarks { get; set; }
        public string CreateBy { get; set; }
        public DateTime? CreateDate { get; set; }
        public decimal? Quantity { get; set; }
    }
}
