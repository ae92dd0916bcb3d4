/*
 * Upserts material types from ERP records, matching MesItemType rows by TypeCode through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 物料类别
    /// </summary>
    public class MesItemTypeManager : Repository<MesItemType>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpItemType erp) => SaveByCode(erp, it => it.TypeCode == erp.TypeCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpItemType> erps)
        {
            // Each Save reloads the table through the same client, so later entries see rows added
            // earlier in this transaction.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
