/*
 * Keeps first-inspection sheets in three tables: a header, its inspection items (Pid = header Id)
 * and measuring points (Pid = item Id, Gid = header Id). Items are first proposed from the
 * material's inspection standard, then saved with the header, and later grown item by item. Points
 * are inserted or updated one at a time, and each level takes its own remark. Deleting a sheet
 * removes all three levels together.
 */
using MES.Service.db;
using MES.Service.Dto.service;
using MES.Service.Modes;
using SqlSugar;

namespace MES.Service.service.QC
{
    /// <summary>
    /// 首检
    /// </summary>
    public class SJService : Repository<QsItemIpiReq>
    {
        /// <summary>
        /// A new client is built from Context on each read, so item and detail writes go through
        /// the same client as the header.
        /// </summary>
        private SimpleClient<QsItemIpiItem> Items => Context.GetSimpleClient<QsItemIpiItem>();
        private SimpleClient<QsItemIpiItemDetail> Details => Context.GetSimpleClient<QsItemIpiItemDetail>();

        /// <summary>
        /// 当天下一个首检单号
        /// </summary>
        public string getMaxBillNo() => NextBillNo("SJ");

        /// <summary>
        /// 首检单分页
        /// </summary>
        public List<QsItemIpiReq> getPage(SJPageResult query) => GetPage(query, query.PageIndex, query.Limit).items;

        /// <summary>
        /// 物料检验标准带出的检验项目（未保存）
        /// </summary>
        public List<QsItemIpiItem> SetQSItems(string itemNo)
        {
            // The proposed items keep Id 0 and a null Pid, so a later Save inserts them under the
            // header it is given.
            return Context.GetSimpleClient<MesQaItemsDetect01>().GetList(it => it.ItemNo == itemNo).Select(s => new QsItemIpiItem
            {
                ItemNo = s.ItemNo, ProjName = s.ProjName, Standard = s.Standard,
                MaxValue = s.MaxValue, MinValue = s.MinValue, SampleQty = s.SampleQty
            }).ToList();
        }

        /// <summary>
        /// 保存表头及检验项目，返回表头 Id
        /// </summary>
        public decimal Save(QsItem dto)
        {
            // The header and all its items commit or fail as one unit.
            Context.Ado.UseTran(() =>
            {
                // An Id above zero means an existing header, which is updated in place.
                if (dto.from.Id > 0)
                    Update(dto.from);
                else
                {
                    dto.from.CreateDate = DateTime.Now;
                    // The new identity is written back into dto.from so the loop below can link
                    // items to it. For example, a header inserted as 7 gives every item Pid 7.
                    dto.from.Id = InsertReturnIdentity(dto.from);
                }
                // A null items list saves the header alone.
                foreach (var item in dto.items ?? new List<QsItemIpiItem>())
                {
                    item.Pid = dto.from.Id;
                    // Items with Id 0 are inserted and the rest updated, so one call can mix new
                    // and edited items.
                    if (item.Id > 0) Items.Update(item); else Items.Insert(item);
                }
            });
            return dto.from.Id;
        }

        /// <summary>
        /// 给已有表头增加检验项目，返回写入行数
        /// </summary>
        public int SaveItem(QsItem dto)
        {
            // Requires dto.from.Id to name an existing header and dto.items to be non-null; the
            // count returned is the list length, not rows reported by the database.
            dto.items.ForEach(item => item.Pid = dto.from.Id);
            Context.Ado.UseTran(() => dto.items.ForEach(item => Items.Insert(item)));
            return dto.items.Count;
        }

        /// <summary>
        /// 表头的检验项目，给了 id 时只取该项
        /// </summary>
        public List<QsItemIpiItem> getQSItems(decimal pid, decimal id) =>
            Items.GetList(it => it.Pid == pid && (id == 0 || it.Id == id));

        /// <summary>
        /// The insert's bool result becomes 1 or 0 so the caller gets a row count.
        /// </summary>
        public int SetQSItemDetail(QsItemIpiItemDetail detail) => Details.Insert(detail) ? 1 : 0;

        public int UpdateQSItemDetail(QsItemIpiItemDetail detail) => Details.Update(detail) ? 1 : 0;

        /// <summary>
        /// 表头 gid 下检验项目 pid 的测量点
        /// </summary>
        public List<QsItemIpiItemDetail> getQSItemDetail(decimal pid, decimal gid) =>
            Details.GetList(it => it.Pid == pid && it.Gid == gid);

        public int saveRemarksGid(QsItem dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_ITEM_IPI_REQ SET Remarks = @remarks WHERE Id = @gid", dto);

        /// <summary>
        /// Same pattern at item level, keyed by dto.pid.
        /// </summary>
        public int saveRemarksPid(QsItem dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_ITEM_IPI_ITEM SET Remarks = @remarks WHERE Id = @pid", dto);

        /// <summary>
        /// Same pattern at measuring-point level, keyed by dto.id.
        /// </summary>
        public int saveRemarksById(QsItem dto) =>
            Context.Ado.ExecuteCommand("UPDATE QS_ITEM_IPI_ITEM_DETAIL SET Remarks = @remarks WHERE Id = @id", dto);

        /// <summary>
        /// 删除首检单及其检验项目、测量点
        /// </summary>
        public int removeSJ(decimal id)
        {
            var rows = 0;
            // Points go first, then items, then the header, all inside one transaction, so a
            // failure part way leaves every row in place.
            Context.Ado.UseTran(() =>
            {
                Context.Ado.ExecuteCommand("DELETE FROM QS_ITEM_IPI_ITEM_DETAIL WHERE Gid = @id", new { id });
                Context.Ado.ExecuteCommand("DELETE FROM QS_ITEM_IPI_ITEM WHERE Pid = @id", new { id });
                // Only the header delete's count is kept, so a successful delete returns 1
                // whatever number of items and points went with it.
                rows = Context.Ado.ExecuteCommand("DELETE FROM QS_ITEM_IPI_REQ WHERE Id = @id", new { id });
            });
            return rows;
        }
    }
}
