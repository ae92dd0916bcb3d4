/*
 * SqlSugar entity for MES_ROHIN, upserted from RohIn by BillNo alone; Quantity is a nullable
 * decimal.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 收料单
    /// </summary>
    [SugarTable("MES_ROHIN")]
    public class MesRohIn
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string BillNo { get; set; }
        public string ItemNo { get; set; }
        public decimal? Quantity { get; set; }
    }
}
