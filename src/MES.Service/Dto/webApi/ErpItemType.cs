namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 物料类别
    /// </summary>
    public class ErpItemType
    {
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
    }
}
