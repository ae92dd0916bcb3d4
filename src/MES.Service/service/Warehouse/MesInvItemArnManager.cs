using MES.Service.db;
using MES.Service.Dto.service;
using MES.Service.Modes;

namespace MES.Service.service.Warehouse
{
    /// <summary>
    /// 到货单
    /// </summary>
    public class MesInvItemArnManager : Repository<MesInvItemArn>
    {
        /// <summary>
        /// 分页查询到货单，有单号时按单号筛选，新的在前，带总数
        /// </summary>
        public (List<MesInvItemArn> items, int totalCount) GetPagedResults(WarehouseQuery query)
        {
            const string where = " FROM MES_INV_ITEM_ARN WHERE (@BillNo::varchar IS NULL OR BillNo = @BillNo)";
            var items = Context.Ado.SqlQuery<MesInvItemArn>("SELECT *" + where + " ORDER BY Id DESC LIMIT @Limit OFFSET @Offset",
                new { query.BillNo, query.Limit, Offset = (query.PageIndex - 1) * query.Limit });
            var totalCount = Context.Ado.SqlQuery<int>("SELECT COUNT(*)" + where, new { query.BillNo }).First();
            return (items, totalCount);
        }
    }
}
