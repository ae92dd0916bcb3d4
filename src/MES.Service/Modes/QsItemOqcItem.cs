/*
 * SqlSugar entity for QS_ITEM_OQC_ITEM: one check per row with a standard, optional limits, a
 * sample quantity, and a text result and remarks.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 入库检验项目
    /// </summary>
    [SugarTable("QS_ITEM_OQC_ITEM")]
    public class QsItemOqcItem
    {
        /// <summary>
        /// The key is a decimal rather than an int, matching the decimal gid, pid and id that
        /// RKJDto carries.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public decimal? Pid { get; set; }
        public string ItemNo { get; set; }
        public string ProjName { get; set; }
        public string Standard { get; set; }
        public decimal? MaxValue { get; set; }
        public decimal? MinValue { get; set; }
        public decimal? SampleQty { get; set; }
        public string Result { get; set; }
        public string Remarks { get; set; }
    }
}
