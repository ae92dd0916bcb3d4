/*
 * Holds paging numbers plus four optional text filters; an unset filter stays null, and PageIndex
 * and Limit default to zero.
 */
namespace MES.Service.Dto.service
{
    /// <summary>
    /// 首检单分页查询条件
    /// </summary>
    public class SJPageResult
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
