/*
 * SqlSugar entity for MESSAGE_CENTER, one row per recorded interface call, holding the target
 * table, URL, method, request data, status, outcome, response text, handling flag and creator.
 * PageIndex and Limit are marked IsIgnore, so SqlSugar maps no column for them and the same object
 * can carry paging values.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 消息中心：接口调用记录
    /// </summary>
    [SugarTable("MESSAGE_CENTER")]
    public class MessageCenter
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int? Pid { get; set; }
        public string TableName { get; set; }
        public string Url { get; set; }
        public string Method { get; set; }
        public string Data { get; set; }
        public int? Status { get; set; }
        /// <summary>
        /// 1 成功，0 失败
        /// </summary>
        public int? Result { get; set; }
        public string ResultData { get; set; }
        public int? DealWith { get; set; }
        public string CreateBy { get; set; }
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public int PageIndex { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public int Limit { get; set; }
    }
}
