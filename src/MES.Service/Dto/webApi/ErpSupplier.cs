namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 供应商
    /// </summary>
    public class ErpSupplier
    {
        public string SuppCode { get; set; }
        public string SuppName { get; set; }
    }
}
