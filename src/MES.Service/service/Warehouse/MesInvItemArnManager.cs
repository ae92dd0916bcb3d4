/*
 * Pages arrival notes by handing the query, its page index and its page size to the inherited
 * GetPage, and returns its rows with the total.
 */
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
            return GetPage(query, query.PageIndex, query.Limit);
        }
    }
}
