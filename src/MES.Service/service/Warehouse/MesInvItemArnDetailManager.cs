/*
 * Reads the detail rows of one arrival note, those whose Pid equals the query's Id, either plain
 * or joined with MES_ITEMS for name, spec and unit.
 */
using MES.Service.db;
using MES.Service.Dto.service;
using MES.Service.Modes;

namespace MES.Service.service.Warehouse
{
    /// <summary>
    /// 到货单明细
    /// </summary>
    public class MesInvItemArnDetailManager : Repository<MesInvItemArnDetail>
    {
        /// <summary>
        /// 到货单的明细
        /// </summary>
        public List<MesInvItemArnDetail> GetDetails(WarehouseQuery query)
        {
            return GetList(it => it.Pid == query.Id);
        }

        /// <summary>
        /// 到货单的明细，带物料名称、规格、单位
        /// </summary>
        public List<MesInvItemArnDetail> GetMaterial(WarehouseQuery query)
        {
            // The left join keeps detail rows whose ItemNo matches no item, with those three
            // fields left null.
            return Context.Ado.SqlQuery<MesInvItemArnDetail>(
                "SELECT d.*, i.ItemName, i.ItemSpec, i.ItemUnit FROM MES_INV_ITEM_ARN_DETAIL d " +
                "LEFT JOIN MES_ITEMS i ON i.ItemNo = d.ItemNo WHERE d.Pid = @Id ORDER BY d.Id", new { query.Id });
        }
    }
}
