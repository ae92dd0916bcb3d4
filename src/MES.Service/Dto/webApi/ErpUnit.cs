namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 单位
    /// </summary>
    public class ErpUnit
    {
        public string UnitCode { get; set; }
        public string UnitName { get; set; }
    }
}
