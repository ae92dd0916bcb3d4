/*
 * Upserts customers from ERP records, matching MesCustomer rows by CustCode through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 客户
    /// </summary>
    public class MesCustomerManager : Repository<MesCustomer>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpCustomer erp) => SaveByCode(erp, it => it.CustCode == erp.CustCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpCustomer> erps)
        {
            // Saves run in list order in one transaction; a later entry repeating a CustCode
            // updates the row an earlier entry inserted.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
