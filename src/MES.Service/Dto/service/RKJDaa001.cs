/*
 * A plain data holder; Quantity is nullable, so a missing amount arrives as null rather than zero.
 */
namespace MES.Service.Dto.service
{
    /// <summary>
    /// 产线的入库工单：工单号、料号、品名、数量
    /// </summary>
    public class RKJDaa001
    {
        public string Daa001 { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public decimal? Quantity { get; set; }
    }
}
