/*
 * SqlSugar entity for MES_INV_ITEM_ARN headers: bill number, supplier code and an optional arrival
 * date, with a database-assigned Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 到货单
    /// </summary>
    [SugarTable("MES_INV_ITEM_ARN")]
    public class MesInvItemArn
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string BillNo { get; set; }
        public string SuppCode { get; set; }
        public DateTime? ArnDate { get; set; }
    }
}
