/*
 * ERP receipt line, saved into MesRohIn by BillNo; Quantity may be null.
 */
namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 收料单
    /// </summary>
    public class RohIn
    {
        public string BillNo { get; set; }
        public string ItemNo { get; set; }
        public decimal? Quantity { get; set; }
    }
}
