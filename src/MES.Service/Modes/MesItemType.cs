/*
 * SqlSugar entity for MES_ITEM_TYPE, upserted from ErpItemType by TypeCode; the database assigns
 * Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 物料类别
    /// </summary>
    [SugarTable("MES_ITEM_TYPE")]
    public class MesItemType
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
    }
}
