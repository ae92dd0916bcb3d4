/*
 * SqlSugar entity for MES_SUPPLIER, upserted from ErpSupplier by SuppCode; the database assigns
 * Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 供应商
    /// </summary>
    [SugarTable("MES_SUPPLIER")]
    public class MesSupplier
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string SuppCode { get; set; }
        public string SuppName { get; set; }
    }
}
