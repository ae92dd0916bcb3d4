/*
 * SqlSugar entity for SYS_USER holding an account, a display name and a Password text column,
 * keyed by a database-assigned Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 用户
    /// </summary>
    [SugarTable("SYS_USER")]
    public class SysUser
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Account { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
