/*
 * SqlSugar entity for WOMDAA; of its five columns, Daa008 is a nullable decimal and the other four
 * are text.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 工单（生产）
    /// </summary>
    [SugarTable("WOMDAA")]
    public class Womdaa
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Daa001 { get; set; }
        public string Daa002 { get; set; }
        public decimal? Daa008 { get; set; }
        public string Daa015 { get; set; }
        public string Daa020 { get; set; }
    }
}
