/*
 * SqlSugar entity for QS_ITEM_OQC_ITEM_DETAIL: one measured Value per row with its own result and
 * remarks, keyed by a decimal identity Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 入库检验项目测量点
    /// </summary>
    [SugarTable("QS_ITEM_OQC_ITEM_DETAIL")]
    public class QsItemOqcItemDetail
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public decimal? Pid { get; set; }
        public decimal? Gid { get; set; }
        public decimal? Value { get; set; }
        public string Result { get; set; }
        public string Remarks { get; set; }
    }
}
