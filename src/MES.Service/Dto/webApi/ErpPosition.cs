/*
 * Source record that MesPositionManager copies onto MesPosition by property name.
 */
namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 库位
    /// </summary>
    public class ErpPosition
    {
        public string PositionCode { get; set; }
        public string PositionName { get; set; }
    }
}
