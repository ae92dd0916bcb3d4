/*
 * SqlSugar entity for SHIPMENT_DETAIL; the database assigns Id on insert, and Pid and Quantity may
 * be null.
 */
using SqlSugar;

namespace MES.Service.Modes.BasicData
{
    /// <summary>
    /// 发货通知单明细
    /// </summary>
    [SugarTable("SHIPMENT_DETAIL")]
    public class ShipmentDetail
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int? Pid { get; set; }
        public string ItemNo { get; set; }
        public decimal? Quantity { get; set; }
    }
}
