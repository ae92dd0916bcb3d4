/*
 * SqlSugar entity for MES_POSITION, upserted from ErpPosition by PositionCode; the database
 * assigns Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 库位
    /// </summary>
    [SugarTable("MES_POSITION")]
    public class MesPosition
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string PositionCode { get; set; }
        public string PositionName { get; set; }
    }
}
