/*
 * Walks the warehouse-entry inspection endpoints. It lists lines and a line's work orders, and
 * checks the sample count taken from the inspection standard. Then one sheet goes from numbering
 * through header, items, measuring points and remarks at all three levels to deletion. Items hang
 * on the header by pid, and points carry both pid and gid.
 */
using Newtonsoft.Json.Linq;
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class RKJTests
    {
        [Fact]
        public void LinesAndTheLinesWorkOrders()
        {
            var line = NewCode("L");
            Sql($"INSERT INTO MES_LINE (LineNo, LineName) VALUES ('{line}', '包装线')");
            Assert.Contains(Bill("RKJ/getLineAll"), l => (string)l["lineNo"] == line);

            var item = NewCode("I");
            Bill("MesItems/Insert", new { itemNo = item, itemName = "电源" });
            Bill("Womdaa/Insert", new { daa001 = line + "W1", daa002 = item, daa008 = 100, daa015 = line });
            // This order sits on another line and must not be returned for the first one.
            Bill("Womdaa/Insert", new { daa001 = line + "W2", daa002 = item, daa008 = 50, daa015 = line + "other" });

            var order = Bill("RKJ/getDaa001", new { lineNo = line }).Single();
            // The order comes back with the item name from MES_ITEMS and daa008 as its quantity.
            Assert.Equal((line + "W1", item, "电源", 100m), ((string)order["daa001"], (string)order["itemNo"], (string)order["itemName"], (decimal)order["quantity"]));
        }

        [Fact]
        public void SampleCountIsCappedAtTheLotQuantityAndKeptWhenSmaller()
        {
            var itemNo = NewCode("I");
            Bill("MesQaItemsDetect01/Insert", new { itemNo, projName = "尺寸", sampleQty = 20 });
            Bill("MesQaItemsDetect01/Insert", new { itemNo, projName = "外观", sampleQty = 5 });
            // A lot of 8 cuts the sample of 20 down to 8 and keeps the sample of 5 as it is.
            Assert.Equal(new[] { 8m, 5m }, Bill("RKJ/setJYItem", new { itemNo, quantity = 8 }).Select(i => (decimal)i["sampleQty"]));
        }

        [Fact]
        public void AWholeWarehouseEntryInspection()
        {
            var itemNo = NewCode("I");
            Bill("MesQaItemsDetect01/Insert", new { itemNo, projName = "尺寸", sampleQty = 3 });
            Bill("MesQaItemsDetect01/Insert", new { itemNo, projName = "外观", sampleQty = 3 });
            // With a lot of 10 both sample counts of 3 stay at 3.
            var items = (JArray)Bill("RKJ/setJYItem", new { itemNo, quantity = 10 });

            var releaseNo = (string)Bill("RKJ/getMaxReleaseNo");
            // The number is RKJ, today's date as yyyyMMdd, then four digits.
            Assert.Matches("^RKJ" + DateTime.Now.ToString("yyyyMMdd") + @"\d{4}$", releaseNo);
            // The header is saved with the first proposed item only, and its new Id comes back as
            // gid.
            var gid = (decimal)Bill("RKJ/save", new { from = new { releaseNo, itemNo, quantity = 10 }, items = new[] { items[0] } });
            // The second item is added to the existing header; 1 is the number of items written.
            Assert.Equal(1, (int)Bill("RKJ/saveItem", new { from = new { id = gid }, items = new[] { items[1] } }));
            var saved = Bill("RKJ/getItems", new { pid = gid });
            Assert.Equal(2, saved.Count());
            var pid = (decimal)saved[0]["id"];
            // saved[0] is expected to be 尺寸; passing its id narrows getItems to that one item.
            Assert.Equal("尺寸", (string)Bill("RKJ/getItems", new { pid = gid, id = pid }).Single()["projName"]);

            // A measuring point links to its item through pid and to the header through gid.
            Assert.Equal(1, (int)Bill("RKJ/SetQSItemDetail", new { pid, gid, value = 1.5 }));
            // getXjDetail02ById returns the header, its items and its points in one object.
            var point = Bill("RKJ/getXjDetail02ById", new { id = gid })["itemDetails"].Single();
            Assert.Equal(1, (int)Bill("RKJ/UpdateQSItemDetail", new { id = point["id"], pid, gid, value = 1.6, result = "OK" }));

            Assert.Equal(1, (int)Bill("RKJ/saveRemarksGid", new { gid, remarks = "表头" }));
            Assert.Equal(1, (int)Bill("RKJ/saveRemarksPid", new { pid, remarks = "项目" }));
            Assert.Equal(1, (int)Bill("RKJ/saveRemarksById", new { id = point["id"], remarks = "点" }));
            // Re-reading the whole sheet checks that every remark and the updated value 1.6 landed
            // on the right level.
            var whole = Bill("RKJ/getXjDetail02ById", new { id = gid });
            Assert.Equal(("表头", 10m, "项目", 1.6m, "点"), ((string)whole["from"]["remarks"], (decimal)whole["from"]["quantity"],
                (string)whole["items"].Single(i => (decimal)i["id"] == pid)["remarks"], (decimal)whole["itemDetails"][0]["value"], (string)whole["itemDetails"][0]["remarks"]));
            Assert.Equal(releaseNo, (string)Bill("RKJ/getPage", new { pageIndex = 1, limit = 10, itemNo }).Single()["releaseNo"]);

            // One header row removed; the two checks below confirm its items and points went with
            // it.
            Assert.Equal(1, (int)Bill("RKJ/removeXJ", new { id = gid }));
            Assert.Empty(Bill("RKJ/getItems", new { pid = gid }));
            Assert.Empty(Bill("RKJ/getXjDetail02ById", new { id = gid })["itemDetails"]);
        }
    }
}
