/*
 * SqlSugar entity for MES_LINE_USER, linking a line number to a user account through two text
 * columns.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 产线人员
    /// </summary>
    [SugarTable("MES_LINE_USER")]
    public class MesLineUser
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string LineNo { get; set; }
        public string Account { get; set; }
    }
}
