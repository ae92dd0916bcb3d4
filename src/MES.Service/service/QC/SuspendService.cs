/*
 * Records production-line stoppages per department in QS_SUSPEND and lists departments and lines.
 * save opens a record with Status 1. getOpenDept and getOpenLine find records still at Status 1,
 * and UpdateById writes later changes back by Id.
 */
using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.QC
{
    /// <summary>
    /// 产线停线
    /// </summary>
    public class SuspendService : Repository<QsSuspend>
    {
        /// <summary>
        /// 全部部门
        /// </summary>
        public List<SysDepartment> getDept() => Context.GetSimpleClient<SysDepartment>().GetList();

        /// <summary>
        /// 部门的产线
        /// </summary>
        public List<MesLine> GetLines(string deptCode) => Context.GetSimpleClient<MesLine>().GetList(it => it.DeptCode == deptCode);

        /// <summary>
        /// 记录一次停线
        /// </summary>
        public bool save(QsSuspend entity)
        {
            // Status 1 is the value the open-record queries look for, so a new stoppage shows as
            // open until an update changes it.
            entity.Status = 1;
            entity.CreateDate = DateTime.Now;
            return Insert(entity);
        }

        /// <summary>
        /// 部门的停线记录，新的在前
        /// </summary>
        public List<QsSuspend> getAllByDeptNo(string deptCode) =>
            GetList(it => it.DeptCode == deptCode).OrderByDescending(it => it.Id).ToList();

        /// <summary>
        /// 有停线中记录的部门
        /// </summary>
        public List<SysDepartment> getOpenDept() =>
            Context.Ado.SqlQuery<SysDepartment>("SELECT * FROM SYS_DEPARTMENT WHERE DeptCode IN " +
                                                "(SELECT DeptCode FROM QS_SUSPEND WHERE Status = 1) ORDER BY Id");

        /// <summary>
        /// 部门停线中的记录
        /// </summary>
        public List<QsSuspend> getOpenLine(string deptCode) => GetList(it => it.DeptCode == deptCode && it.Status == 1);

        /// <summary>
        /// 按 Id 更新停线记录中有值的字段，如恢复生产
        /// </summary>
        public bool UpdateById(QsSuspend entity) => UpdateSetFields(entity, entity.Id);
    }
}
