/*
 * Handles patrol inspection bills: a header in QS_QA_ITEM_XJ, items in QS_QA_ITEM_XJ01 tied to it
 * by Pid, and measurement points in QS_QA_ITEM_XJ02 tied to the header by Gid. Form lookups read
 * lines, work orders in WOMDAA and their materials. setJYItem proposes items from
 * MesQaItemsDetect01, and save writes the header and items in one transaction. getXjDetail02ById
 * reads all three levels, and removeXJ deletes them children first.
 */
using MES.Service.db;
using MES.Service.Dto.service;
using MES.Service.Modes;
using SqlSugar;

namespace MES.Service.service.QC
{
    /// <summary>
    /// 巡检
    /// </summary>
    public class XJService : Repository<QsQaItemXj>
    {
        /// <summary>
        /// Created from the shared Context on every access rather than stored.
        /// </summary>
        private SimpleClient<QsQaItemXj01> Items => Context.GetSimpleClient<QsQaItemXj01>();
        private SimpleClient<QsQaItemXj02> Details => Context.GetSimpleClient<QsQaItemXj02>();

        /// <summary>
        /// 指定 Modify1Flag 的巡检单
        /// </summary>
        public List<QsQaItemXj> getAll(int modify1Flag) => GetList(it => it.Modify1Flag == modify1Flag);

        /// <summary>
        /// 当天下一个巡检单号
        /// </summary>
        public string getMaxReleaseNo() => NextBillNo("XJ");

        /// <summary>
        /// 全部产线
        /// </summary>
        public List<MesLine> getLineAll() => Context.GetSimpleClient<MesLine>().GetList();

        /// <summary>
        /// 该机型下料号含有所给文字的工单
        /// </summary>
        public List<Womdaa> getDaa001(string daa020, string item) =>
            Context.GetSimpleClient<Womdaa>().GetList(it => it.Daa020 == daa020 && it.Daa002 != null && it.Daa002.Contains(item));

        /// <summary>
        /// 产线工单上的料号，各一次
        /// </summary>
        public List<string> getBoardItem(string lineNo) =>
            Context.Ado.SqlQuery<string>("SELECT DISTINCT Daa002 FROM WOMDAA WHERE Daa015 = @lineNo ORDER BY Daa002", new { lineNo });

        /// <summary>
        /// 工单的物料
        /// </summary>
        public MesItems getItem(string daa001) =>
            Context.Ado.SqlQuery<MesItems>("SELECT i.* FROM MES_ITEMS i JOIN WOMDAA w ON w.Daa002 = i.ItemNo WHERE w.Daa001 = @daa001",
                new { daa001 }).FirstOrDefault();

        /// <summary>
        /// 物料检验标准带出的检验项目（未保存）
        /// </summary>
        public List<QsQaItemXj01> setJYItem(string itemNo)
        {
            // Unlike the inbound inspection version, the standard's sample size is copied as is,
            // with no cap by batch quantity.
            return Context.GetSimpleClient<MesQaItemsDetect01>().GetList(it => it.ItemNo == itemNo).Select(s => new QsQaItemXj01
            {
                ItemNo = s.ItemNo, ProjName = s.ProjName, Standard = s.Standard,
                MaxValue = s.MaxValue, MinValue = s.MinValue, SampleQty = s.SampleQty
            }).ToList();
        }

        /// <summary>
        /// 保存表头及检验项目，返回表头 Id
        /// </summary>
        public decimal save(XJDto dto)
        {
            Context.Ado.UseTran(() =>
            {
                // An Id above zero updates the existing header. Otherwise the header is stamped
                // and inserted, and the new Id is stored back before the items so each item gets
                // it as Pid.
                if (dto.from.Id > 0)
                    Update(dto.from);
                else
                {
                    dto.from.CreateDate = DateTime.Now;
                    dto.from.Id = InsertReturnIdentity(dto.from);
                }
                // Items follow the same rule: a positive Id updates and anything else inserts. A
                // null items list writes the header alone.
                foreach (var item in dto.items ?? new List<QsQaItemXj01>())
                {
                    item.Pid = dto.from.Id;
                    if (item.Id > 0) Items.Update(item); else Items.Insert(item);
                }
            });
            return dto.from.Id;
        }

        /// <summary>
        /// 给已有表头（from.Id）增加料号 from.ItemNo 的检验项目，返回写入行数
        /// </summary>
        public int saveItem(XJDto dto)
        {
            // Items are rebuilt from the standards for from.ItemNo, so any items in the dto are
            // ignored. An item number with no standards inserts nothing and returns 0.
            var items = setJYItem(dto.from.ItemNo);
            items.ForEach(item => item.Pid = dto.from.Id);
            Context.Ado.UseTran(() => items.ForEach(item => Items.Insert(item)));
            return items.Count;
        }

        /// <summary>
        /// 巡检单分页
        /// </summary>
        public List<QsQaItemXj> getPage(XJPageResult query) => GetPage(query, query.PageIndex, query.Limit).items;

        /// <summary>
        /// 表头的检验项目，给了 id 时只取该项
        /// </summary>
        public List<QsQaItemXj01> getJYItem(decimal pid, decimal id) =>
            Items.GetList(it => it.Pid == pid && (id == 0 || it.Id == id));

        /// <summary>
        /// 表头及其检验项目、测量点
        /// </summary>
        public XJDto getXjDetail02ById(decimal id) => new XJDto
        {
            from = GetById(id),
            items = Items.GetList(it => it.Pid == id),
            itemDetails = Details.GetList(it => it.Gid == id)
        };

        /// <summary>
        /// Insert and update results become 1 or 0. The point must already carry its Gid and other
        /// keys, since nothing here sets them.
        /// </summary>
        public int SetQSItemDetail(QsQaItemXj02 detail) => Details.Insert(detail) ? 1 : 0;

        public int UpdateQSItemDetail(QsQaItemXj02 detail) => Details.Update(detail) ? 1 : 0;

        /// <summary>
        /// 删除巡检单及其检验项目、测量点
        /// </summary>
        public int removeXJ(decimal id)
        {
            var rows = 0;
            Context.Ado.UseTran(() =>
            {
                // Points and items go before the header so none remain under a deleted header; the
                // returned count comes from the header delete alone.
                Context.Ado.ExecuteCommand("DELETE FROM QS_QA_ITEM_XJ02 WHERE Gid = @id", new { id });
                Context.Ado.ExecuteCommand("DELETE FROM QS_QA_ITEM_XJ01 WHERE Pid = @id", new { id });
                rows = Context.Ado.ExecuteCommand("DELETE FROM QS_QA_ITEM_XJ WHERE Id = @id", new { id });
            });
            return rows;
        }

        public int saveRemarksGid(XJDto dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_QA_ITEM_XJ SET Remarks = @remarks WHERE Id = @gid", dto);

        public int saveRemarksPid(XJDto dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_QA_ITEM_XJ01 SET Remarks = @remarks WHERE Id = @pid", dto);

        public int saveRemarksById(XJDto dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_QA_ITEM_XJ02 SET Remarks = @remarks WHERE Id = @id", dto);
    }
}
