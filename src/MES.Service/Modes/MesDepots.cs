/*
 * SqlSugar entity for MES_DEPOTS, upserted from ErpDepots by DepotCode; the database assigns Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 仓库
    /// </summary>
    [SugarTable("MES_DEPOTS")]
    public class MesDepots
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string DepotCode { get; set; }
        public string DepotName { get; set; }
    }
}
