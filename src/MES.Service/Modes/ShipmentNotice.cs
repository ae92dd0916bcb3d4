/*
 * SqlSugar entity for SHIPMENT_NOTICE: a bill number and a customer code, with a database-assigned
 * Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 发货通知单
    /// </summary>
    [SugarTable("SHIPMENT_NOTICE")]
    public class ShipmentNotice
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string BillNo { get; set; }
        public string CustCode { get; set; }
    }
}
