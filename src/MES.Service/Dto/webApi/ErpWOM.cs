namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 工单
    /// </summary>
    public class ErpWOM
    {
        public string Caa001 { get; set; }
        public string Caa002 { get; set; }
    }
}
