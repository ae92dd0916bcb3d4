using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service
{
    /// <summary>
    /// 示例
    /// </summary>
    public class DemoService
    {
        /// <summary>
        /// 部门的员工
        /// </summary>
        public List<MesStaff> getAll(string deptNo)
        {
            return new Repository<MesStaff>().GetList(it => it.DeptCode == deptNo);
        }

        /// <summary>
        /// 按 id 取物料
        /// </summary>
        public MesItems getItemById(string id)
        {
            return new Repository<MesItems>().GetById(Convert.ToInt32(id));
        }
    }
}
