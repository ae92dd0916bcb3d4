namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 仓库
    /// </summary>
    public class ErpDepots
    {
        public string DepotCode { get; set; }
        public string DepotName { get; set; }
    }
}
