/*
 * SqlSugar entity for MES_LINE: a line number, a name and a department code, with Id assigned by
 * the database.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 产线
    /// </summary>
    [SugarTable("MES_LINE")]
    public class MesLine
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string LineNo { get; set; }
        public string LineName { get; set; }
        public string DeptCode { get; set; }
    }
}
