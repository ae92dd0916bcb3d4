/*
 * SqlSugar entity for PURDKA with a database-assigned Id and two text columns, Dka001 and Dka002.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 采购入库单
    /// </summary>
    [SugarTable("PURDKA")]
    public class Purdka
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Dka001 { get; set; }
        public string Dka002 { get; set; }
    }
}
