/*
 * SqlSugar entity for PURDKB with a database-assigned Id and two text columns, Dkb001 and Dkb002.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 采购入库单明细
    /// </summary>
    [SugarTable("PURDKB")]
    public class Purdkb
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Dkb001 { get; set; }
        public string Dkb002 { get; set; }
    }
}
