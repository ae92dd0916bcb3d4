/*
 * Upserts materials from ERP records, matching MesItems rows by ItemNo through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 物料
    /// </summary>
    public class MesItemsManager : Repository<MesItems>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpItems erp) => SaveByCode(erp, it => it.ItemNo == erp.ItemNo);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpItems> erps)
        {
            // Every Save uses this manager's Context, so all run in this transaction, which
            // SqlSugar rolls back if one throws.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
