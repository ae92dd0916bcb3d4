/*
 * Exercises the SJ inspection endpoints end to end through Bill and Post calls, using Sql only to
 * clear rows directly. The first test checks how the daily bill number is generated. The second
 * creates inspection standards, saves a header with items, records and updates a detail point,
 * sets remarks at three levels, pages, and then removes everything. The last test checks that a
 * save that fails partway leaves no header behind. NewCode values keep each run's data apart from
 * earlier rows.
 */
using Newtonsoft.Json.Linq;
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class SJTests
    {
        [Fact]
        public void BillNumberCountsUpWithinTheDay()
        {
            // The prefix is "SJ" followed by the date as yyyyMMdd, and the service appends a
            // four-digit counter to it.
            var today = "SJ" + DateTime.Now.ToString("yyyyMMdd");
            // Deleting every row with today's prefix leaves no number for GetMaxBillNo to count
            // from, so it starts at 0001; after one save with 0001 it answers 0002.
            Sql($"DELETE FROM QS_ITEM_IPI_REQ WHERE ReleaseNo LIKE '{today}%'");
            Assert.Equal(today + "0001", (string)Bill("SJ/GetMaxBillNo"));
            Bill("SJ/Save", new { from = new { releaseNo = today + "0001" } });
            Assert.Equal(today + "0002", (string)Bill("SJ/GetMaxBillNo"));
        }

        [Fact]
        public void AWholeInspection()
        {
            var itemNo = NewCode("I");
            // This standard has limits 9.9 to 10.1 and a sample of 5; the next one is text-only,
            // with no limits.
            Bill("MesQaItemsDetect01/Insert", new { itemNo, projName = "外径", standard = "10±0.1", maxValue = 10.1, minValue = 9.9, sampleQty = 5 });
            Bill("MesQaItemsDetect01/Insert", new { itemNo, projName = "外观", standard = "无划伤", sampleQty = 3 });
            var items = (JArray)Bill("SJ/SetQSItems", new { itemNo });
            // The test expects the standards for the item back in insertion order.
            Assert.Equal(new[] { "外径", "外观" }, items.Select(i => (string)i["projName"]));
            // An item with no standards gives an empty array rather than an error.
            Assert.Empty(Bill("SJ/SetQSItems", new { itemNo = NewCode("none") }));

            var releaseNo = (string)Bill("SJ/GetMaxBillNo");
            // Save stores the header with only the first item and returns its new id (gid);
            // SaveItem then attaches the second item to that same header.
            var gid = (decimal)Bill("SJ/Save", new { from = new { releaseNo, lineNo = "L1", itemNo }, items = new[] { items[0] } });
            Assert.Equal(1, (int)Bill("SJ/SaveItem", new { from = new { id = gid }, items = new[] { items[1] } }));
            var saved = Bill("SJ/getQSItems", new { pid = gid });
            Assert.Equal(2, saved.Count());
            // The id of the first saved item row becomes the pid of detail points; the detail
            // calls pass both pid and gid.
            var pid = (decimal)saved[0]["id"];
            // Adding id to pid narrows getQSItems from every item under the header to that single
            // row.
            Assert.Equal("外径", (string)Bill("SJ/getQSItems", new { pid = gid, id = pid }).Single()["projName"]);

            // The test supplies both value and result: 10.02 lies inside 9.9 to 10.1 and is sent
            // as OK; the update sends 10.3 as NG.
            Assert.Equal(1, (int)Bill("SJ/SetQSItemDetail", new { pid, gid, value = 10.02, result = "OK" }));
            var point = Bill("SJ/getQSItemDetail", new { pid, gid }).Single();
            Assert.Equal(1, (int)Bill("SJ/UpdateQSItemDetail", new { id = point["id"], pid, gid, value = 10.3, result = "NG" }));
            Assert.Equal("NG", (string)Bill("SJ/getQSItemDetail", new { pid, gid }).Single()["result"]);

            // Each remark call updates exactly one row, at header (gid), item (pid) and point (id)
            // level.
            Assert.Equal(1, (int)Bill("SJ/saveRemarksGid", new { gid, remarks = "表头" }));
            Assert.Equal(1, (int)Bill("SJ/saveRemarksPid", new { pid, remarks = "项目" }));
            Assert.Equal(1, (int)Bill("SJ/saveRemarksById", new { id = point["id"], remarks = "点" }));
            Assert.Equal("项目", (string)Bill("SJ/getQSItems", new { pid = gid, id = pid }).Single()["remarks"]);
            Assert.Equal("点", (string)Bill("SJ/getQSItemDetail", new { pid, gid }).Single()["remarks"]);

            var page = Bill("SJ/GetPage", new { pageIndex = 1, limit = 10, releaseNo }).Single();
            Assert.Equal(("表头", itemNo), ((string)page["remarks"], (string)page["itemNo"]));

            // removeSJ reports one row, yet the item and point queries come back empty afterwards,
            // so removal takes the children too.
            Assert.Equal(1, (int)Bill("SJ/removeSJ", new { id = gid }));
            Assert.Empty(Bill("SJ/GetPage", new { pageIndex = 1, limit = 10, releaseNo }));
            Assert.Empty(Bill("SJ/getQSItems", new { pid = gid }));
            Assert.Empty(Bill("SJ/getQSItemDetail", new { pid, gid }));
        }

        [Fact]
        public void SaveWithAFailingItemAnswersStatusOneAndKeepsNoHeader()
        {
            var releaseNo = NewCode("SJF");
            // Post returns the raw response instead of just the data, so status can be read. A
            // 101-character projName makes the item insert fail, and GetPage then finds no header,
            // so the whole save is rolled back.
            Assert.Equal(1, (int)Post("SJ/Save", new { from = new { releaseNo }, items = new[] { new { projName = new string('x', 101) } } })["status"]);
            Assert.Empty(Bill("SJ/GetPage", new { pageIndex = 1, limit = 10, releaseNo }));
        }
    }
}
