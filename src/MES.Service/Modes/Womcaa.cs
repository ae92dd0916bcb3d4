/*
 * SqlSugar entity for WOMCAA with a database-assigned Id and two text columns, Caa001 and Caa002.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 工单
    /// </summary>
    [SugarTable("WOMCAA")]
    public class Womcaa
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Caa001 { get; set; }
        public string Caa002 { get; set; }
    }
}
