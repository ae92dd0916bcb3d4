/*
 * Upserts suppliers from ERP records, matching MesSupplier rows by SuppCode through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 供应商
    /// </summary>
    public class MesSupplierManager : Repository<MesSupplier>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpSupplier erp) => SaveByCode(erp, it => it.SuppCode == erp.SuppCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpSupplier> erps)
        {
            // Runs Save for each entry in one transaction; an empty list commits without touching
            // any row.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
