/*
 * Same shape as SJPageResult: paging numbers and four optional text filters, where any filter left
 * unset stays null.
 */
namespace MES.Service.Dto.service
{
    /// <summary>
    /// 巡检、入库检单分页查询条件
    /// </summary>
    public class XJPageResult
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        public int Limit { get; set; }
        public string ReleaseNo { get; set; }
        public string LineNo { get; set; }
        public string Daa001 { get; set; }
        public string ItemNo { get; set; }
    }
}
