/*
 * Handles inbound inspection bills: a header in QS_ITEM_OQC_REQ, items in QS_ITEM_OQC_ITEM tied to
 * it by Pid, and measurement points in QS_ITEM_OQC_ITEM_DETAIL tied to it by Gid. SetItems
 * proposes items from the material's standards in MesQaItemsDetect01. save then writes them with
 * the header in one transaction. getXjDetail02ById reads all three levels back, and removeXJ
 * deletes them.
 */
using MES.Service.db;
using MES.Service.Dto.service;
using MES.Service.Modes;
using SqlSugar;

namespace MES.Service.service.QC
{
    /// <summary>
    /// 入库检验
    /// </summary>
    public class RKJService : Repository<QsItemOqcReq>
    {
        /// <summary>
        /// Both clients are built from the shared Context on each access rather than held in
        /// fields.
        /// </summary>
        private SimpleClient<QsItemOqcItem> Items => Context.GetSimpleClient<QsItemOqcItem>();
        private SimpleClient<QsItemOqcItemDetail> Details => Context.GetSimpleClient<QsItemOqcItemDetail>();

        /// <summary>
        /// 当天下一个入库检验单号
        /// </summary>
        public string getMaxBillNo() => NextBillNo("RKJ");

        /// <summary>
        /// 全部产线
        /// </summary>
        public List<MesLine> getLineNo() => Context.GetSimpleClient<MesLine>().GetList();

        /// <summary>
        /// 产线的工单，带料号、品名、数量
        /// </summary>
        public List<RKJDaa001> GetDaa001s(string lineNo) =>
            Context.Ado.SqlQuery<RKJDaa001>("SELECT w.Daa001, w.Daa002 AS ItemNo, i.ItemName, w.Daa008 AS Quantity FROM WOMDAA w " +
                                            "LEFT JOIN MES_ITEMS i ON i.ItemNo = w.Daa002 WHERE w.Daa015 = @lineNo ORDER BY w.Id", new { lineNo });

        /// <summary>
        /// 物料检验标准带出的检验项目（未保存），抽样数不超过批量
        /// </summary>
        public List<QsItemOqcItem> SetItems(string itemNo, decimal quantity)
        {
            // Sample size is capped at the batch: a standard sample of 50 with a quantity of 30
            // gives 30, while a quantity of 80 keeps 50.
            return Context.GetSimpleClient<MesQaItemsDetect01>().GetList(it => it.ItemNo == itemNo).Select(s => new QsItemOqcItem
            {
                ItemNo = s.ItemNo, ProjName = s.ProjName, Standard = s.Standard,
                MaxValue = s.MaxValue, MinValue = s.MinValue, SampleQty = s.SampleQty > quantity ? quantity : s.SampleQty
            }).ToList();
        }

        /// <summary>
        /// 保存表头及检验项目，返回表头 Id
        /// </summary>
        public decimal save(RKJDto dto)
        {
            Context.Ado.UseTran(() =>
            {
                // A positive Id means the header already exists. Zero or less inserts it and takes
                // the database's new Id, which must happen before the items so their Pid can be
                // set.
                if (dto.from.Id > 0)
                    Update(dto.from);
                else
                {
                    dto.from.CreateDate = DateTime.Now;
                    dto.from.Id = InsertReturnIdentity(dto.from);
                }
                // A null items list is treated as empty, and each item is updated or inserted by
                // the same Id rule as the header.
                foreach (var item in dto.items ?? new List<QsItemOqcItem>())
                {
                    item.Pid = dto.from.Id;
                    if (item.Id > 0) Items.Update(item); else Items.Insert(item);
                }
            });
            return dto.from.Id;
        }

        /// <summary>
        /// 给已有表头增加检验项目，返回写入行数
        /// </summary>
        public int saveItem(RKJDto dto)
        {
            // The returned count is the length of the list passed in, not a count read back from
            // the inserts.
            dto.items.ForEach(item => item.Pid = dto.from.Id);
            Context.Ado.UseTran(() => dto.items.ForEach(item => Items.Insert(item)));
            return dto.items.Count;
        }

        /// <summary>
        /// 入库检验单分页
        /// </summary>
        public List<QsItemOqcReq> getPage(XJPageResult query) => GetPage(query, query.PageIndex, query.Limit).items;

        /// <summary>
        /// 表头的检验项目，给了 id 时只取该项
        /// </summary>
        public List<QsItemOqcItem> GetItems(decimal pid, decimal id) =>
            Items.GetList(it => it.Pid == pid && (id == 0 || it.Id == id));

        /// <summary>
        /// 表头及其检验项目、测量点
        /// </summary>
        public RKJDto getXjDetail02ById(decimal id) => new RKJDto
        {
            from = GetById(id),
            items = Items.GetList(it => it.Pid == id),
            itemDetails = Details.GetList(it => it.Gid == id)
        };

        public int SetQSItemDetail(QsItemOqcItemDetail detail) => Details.Insert(detail) ? 1 : 0;

        public int UpdateQSItemDetail(QsItemOqcItemDetail detail) => Details.Update(detail) ? 1 : 0;

        /// <summary>
        /// 删除入库检验单及其检验项目、测量点
        /// </summary>
        public int removeXJ(decimal id)
        {
            var rows = 0;
            Context.Ado.UseTran(() =>
            {
                // Points go first, then items, so no rows are left pointing at a deleted header.
                // The returned count comes from the header delete alone.
                Context.Ado.ExecuteCommand("DELETE FROM QS_ITEM_OQC_ITEM_DETAIL WHERE Gid = @id", new { id });
                Context.Ado.ExecuteCommand("DELETE FROM QS_ITEM_OQC_ITEM WHERE Pid = @id", new { id });
                rows = Context.Ado.ExecuteCommand("DELETE FROM QS_ITEM_OQC_REQ WHERE Id = @id", new { id });
            });
            return rows;
        }

        public int saveRemarksGid(RKJDto dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_ITEM_OQC_REQ SET Remarks = @remarks WHERE Id = @gid", dto);

        public int saveRemarksPid(RKJDto dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_ITEM_OQC_ITEM SET Remarks = @remarks WHERE Id = @pid", dto);

        public int saveRemarksById(RKJDto dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_ITEM_OQC_ITEM_DETAIL SET Remarks = @remarks WHERE Id = @id", dto);
    }
}
