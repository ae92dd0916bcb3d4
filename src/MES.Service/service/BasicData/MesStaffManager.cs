/*
 * Upserts staff from ERP records, matching MesStaff rows by StaffCode through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 员工
    /// </summary>
    public class MesStaffManager : Repository<MesStaff>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpStaff erp) => SaveByCode(erp, it => it.StaffCode == erp.StaffCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpStaff> erps)
        {
            // A null StaffName or DeptCode in an entry leaves the stored value unchanged, since
            // only non-null fields are copied.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
