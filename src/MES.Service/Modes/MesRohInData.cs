/*
 * SqlSugar entity for MES_ROHIN_DATA; each row holds an item number and a nullable quantity under
 * an optional Pid.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 收料单明细
    /// </summary>
    [SugarTable("MES_ROHIN_DATA")]
    public class MesRohInData
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int? Pid { get; set; }
        public string ItemNo { get; set; }
        public decimal? Quantity { get; set; }
    }
}
