/*
 * Upserts receipt lines from ERP records, matching MesRohIn rows by BillNo through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 收料单
    /// </summary>
    public class MesRohInManager : Repository<MesRohIn>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(RohIn erp) => SaveByCode(erp, it => it.BillNo == erp.BillNo);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<RohIn> erps)
        {
            // Matching uses BillNo only, so two entries with one BillNo and different ItemNo end
            // as one row with the later values.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
