/*
 * SqlSugar entity for MES_ITEMS, upserted from ErpItems by ItemNo; name, specification and unit
 * are plain text columns.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 物料
    /// </summary>
    [SugarTable("MES_ITEMS")]
    public class MesItems
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ItemSpec { get; set; }
        public string ItemUnit { get; set; }
    }
}
