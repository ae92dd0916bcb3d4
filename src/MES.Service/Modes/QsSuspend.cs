/*
 * SqlSugar entity for QS_SUSPEND: a line stop with department, line, reason, a status flag,
 * creator and time; XJDto carries one as its entity.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 产线停线
    /// </summary>
    [SugarTable("QS_SUSPEND")]
    public class QsSuspend
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string DeptCode { get; set; }
        public string LineNo { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// 1 停线中，0 已恢复
        /// </summary>
        public int? Status { get; set; }
        public string CreateBy { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
