/*
 * Material record from the ERP; MesItemsManager copies its same-named properties onto a MesItems
 * row.
 */
namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 物料
    /// </summary>
    public class ErpItems
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ItemSpec { get; set; }
        public string ItemUnit { get; set; }
    }
}
