/*
 * SqlSugar entity for QS_QA_ITEM_XJ02: one measured Value per row with a result and remarks, keyed
 * by a decimal identity Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 巡检检验项目测量点
    /// </summary>
    [SugarTable("QS_QA_ITEM_XJ02")]
    public class QsQaItemXj02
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
