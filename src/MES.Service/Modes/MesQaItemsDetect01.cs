/*
 * SqlSugar entity for MES_QA_ITEMS_DETECT_01: per item number, a named check with a standard,
 * optional upper and lower limits, and a sample quantity; QsItemOqcItem repeats these fields.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 物料检验标准
    /// </summary>
    [SugarTable("MES_QA_ITEMS_DETECT_01")]
    public class MesQaItemsDetect01
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string ItemNo { get; set; }
        public string ProjName { get; set; }
        public string Standard { get; set; }
        public decimal? MaxValue { get; set; }
        public decimal? MinValue { get; set; }
        public decimal? SampleQty { get; set; }
    }
}
