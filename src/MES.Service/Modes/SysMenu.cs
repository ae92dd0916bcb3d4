/*
 * SqlSugar entity for SYS_MENU; ParentId is a nullable int, so a menu row may have no parent.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 菜单
    /// </summary>
    [SugarTable("SYS_MENU")]
    public class SysMenu
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
        public int? ParentId { get; set; }
    }
}
