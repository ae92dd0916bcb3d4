namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 客户
    /// </summary>
    public class ErpCustomer
    {
        public string CustCode { get; set; }
        public string CustName { get; set; }
    }
}
