/*
 * SqlSugar entity for MES_INV_ITEM_ARN_DETAIL; only Id, Pid, ItemNo and Quantity map to columns.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 到货单明细
    /// </summary>
    [SugarTable("MES_INV_ITEM_ARN_DETAIL")]
    public class MesInvItemArnDetail
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int? Pid { get; set; }
        public string ItemNo { get; set; }
        public decimal? Quantity { get; set; }

        /// <summary>
        /// 物料名称、规格、单位，取自 MES_ITEMS
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string ItemName { get; set; }
        /// <summary>
        /// IsIgnore keeps these properties out of every SQL statement SqlSugar builds for this
        /// table, so they stay null unless code sets them after loading.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string ItemSpec { get; set; }
        [SugarColumn(IsIgnore = true)]
        public string ItemUnit { get; set; }
    }
}
