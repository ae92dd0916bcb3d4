/*
 * Upserts departments from ERP records, matching SysDepartment rows by DeptCode through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 部门
    /// </summary>
    public class SysDepartmentManager : Repository<SysDepartment>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpDepartment erp) => SaveByCode(erp, it => it.DeptCode == erp.DeptCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpDepartment> erps)
        {
            // Entries are saved in list order inside one transaction, so an entry that throws also
            // undoes those before it.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
