/*
 * Saves ERP work orders one at a time or as a batch in one transaction, matching existing rows by
 * Caa001.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service
{
    /// <summary>
    /// 工单
    /// </summary>
    public class WomcaaManager : Repository<Womcaa>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpWOM erp) => SaveByCode(erp, it => it.Caa001 == erp.Caa001);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpWOM> erps)
        {
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            // Individual Save results are not checked, so true only means the loop ran.
            return true;
        }
    }
}
