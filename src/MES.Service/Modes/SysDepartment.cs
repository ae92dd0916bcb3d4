/*
 * SqlSugar entity for SYS_DEPARTMENT, upserted from ErpDepartment by DeptCode; the database
 * assigns Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 部门
    /// </summary>
    [SugarTable("SYS_DEPARTMENT")]
    public class SysDepartment
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
    }
}
