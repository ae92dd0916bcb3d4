namespace MES.Service.Dto.service
{
    /// <summary>
    /// 到货单查询条件
    /// </summary>
    public class WarehouseQuery
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        public int Limit { get; set; }
        public string BillNo { get; set; }
        /// <summary>
        /// 到货单 Id
        /// </summary>
        public int Id { get; set; }
    }
}
