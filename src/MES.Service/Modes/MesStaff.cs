/*
 * SqlSugar entity for MES_STAFF, upserted from ErpStaff by StaffCode; DeptCode is stored as plain
 * text.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 员工
    /// </summary>
    [SugarTable("MES_STAFF")]
    public class MesStaff
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string StaffCode { get; set; }
        public string StaffName { get; set; }
        public string DeptCode { get; set; }
    }
}
