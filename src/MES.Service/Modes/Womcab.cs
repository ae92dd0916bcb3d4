/*
 * SqlSugar entity for WOMCAB with a database-assigned Id and two text columns, Cab001 and Cab002.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 工单用料
    /// </summary>
    [SugarTable("WOMCAB")]
    public class Womcab
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Cab001 { get; set; }
        public string Cab002 { get; set; }
    }
}
