/*
 * SqlSugar entity for MES_UNIT, upserted from ErpUnit by UnitCode; the database assigns Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 单位
    /// </summary>
    [SugarTable("MES_UNIT")]
    public class MesUnit
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string UnitCode { get; set; }
        public string UnitName { get; set; }
    }
}
