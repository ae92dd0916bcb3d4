/*
 * SqlSugar entity for PURDHB with a database-assigned Id and two text columns, Dhb001 and Dhb002.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 采购到货单
    /// </summary>
    [SugarTable("PURDHB")]
    public class Purdhb
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Dhb001 { get; set; }
        public string Dhb002 { get; set; }
    }
}
