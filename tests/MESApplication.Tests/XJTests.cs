/*
 * Tests the XJ patrol endpoints. It looks up lines and work orders filtered by daa020 and an item
 * fragment, and filters headers by modify1Flag. It also runs a whole patrol: choose standards,
 * save a header plus a second item's standards, record and update a point, add remarks, page, and
 * remove. getXjDetail02ById answers one object with from, items and itemDetails.
 */
using Newtonsoft.Json.Linq;
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class XJTests
    {
        [Fact]
        public void LinesAndWorkOrders()
        {
            var line = NewCode("L");
            var model = NewCode("M");
            Sql($"INSERT INTO MES_LINE (LineNo, LineName) VALUES ('{line}', '一线')");
            Assert.Contains(Bill("XJ/getLineAll"), l => (string)l["lineNo"] == line);

            Bill("MesItems/Insert", new { itemNo = model + "-A", itemName = "主板" });
            // W1 and W2 share the model and the -A suffix; W3 has -B; W4 has a different daa020.
            // All four are on this line.
            foreach (var (order, item, daa020) in new[] { ("W1", "-A", model), ("W2", "-A", model), ("W3", "-B", model), ("W4", "-A", "other") })
                Bill("Womdaa/Insert", new { daa001 = model + order, daa002 = model + item, daa015 = line, daa020 });

            // item is matched as a fragment of daa002: "-A" within model gives W1 and W2, and the
            // model code itself matches all three of that model.
            Assert.Equal(new[] { model + "W1", model + "W2" }, Bill("XJ/getDaa001", new { daa020 = model, item = "-A" }).Select(w => (string)w["daa001"]));
            Assert.Equal(3, Bill("XJ/getDaa001", new { daa020 = model, item = model }).Count());
            Assert.Equal("主板", (string)Bill("XJ/getItem", new { daa001 = model + "W2" })["itemName"]);
            // W1, W2 and W4 all carry model-A on this line, yet it is listed once, so getBoardItem
            // answers distinct items.
            Assert.Equal(new[] { model + "-A", model + "-B" }, Bill("XJ/getBoardItem", new { lineNo = line }).Select(i => (string)i));
        }

        [Fact]
        public void GetAllFiltersByModify1Flag()
        {
            // A random flag avoids collisions; X2 with flag + 1 must be left out, so the match is
            // exact.
            var flag = new Random().Next(1000, int.MaxValue);
            Bill("XJ/save", new { from = new { releaseNo = "X1", modify1Flag = flag } });
            Bill("XJ/save", new { from = new { releaseNo = "X2", modify1Flag = flag + 1 } });
            Assert.Equal(new[] { "X1" }, Bill("XJ/getAll", new { modify1Flag = flag }).Select(x => (string)x["releaseNo"]));
        }

        [Fact]
        public void AWholePatrol()
        {
            var itemNo = NewCode("I");
            var other = NewCode("I");
            Bill("MesQaItemsDetect01/Insert", new { itemNo, projName = "电压", maxValue = 5.2, minValue = 4.8, sampleQty = 2 });
            Bill("MesQaItemsDetect01/Insert", new { itemNo = other, projName = "外观", sampleQty = 1 });
            // setJYItem returns only the standards of the given item, so the other item's 外观 is
            // absent.
            var items = (JArray)Bill("XJ/setJYItem", new { itemNo });
            Assert.Equal("电压", (string)items.Single()["projName"]);

            var releaseNo = (string)Bill("XJ/getMaxReleaseNo");
            Assert.Matches("^XJ" + DateTime.Now.ToString("yyyyMMdd") + @"\d{4}$", releaseNo);
            // Unlike SJ, saveItem takes an itemNo and attaches that item's standards, giving two
            // saved rows: 电压 and 外观.
            var gid = (decimal)Bill("XJ/save", new { from = new { releaseNo, itemNo }, items });
            Assert.Equal(1, (int)Bill("XJ/saveItem", new { from = new { id = gid, itemNo = other } }));
            var saved = Bill("XJ/getJYItem", new { pid = gid });
            Assert.Equal(new[] { "电压", "外观" }, saved.Select(i => (string)i["projName"]));
            // pid is the second saved row (外观), the parent of the point recorded below.
            var pid = (decimal)saved[1]["id"];
            Assert.Equal("外观", (string)Bill("XJ/getJYItem", new { pid = gid, id = pid }).Single()["projName"]);

            Assert.Equal(1, (int)Bill("XJ/SetQSItemDetail", new { pid, gid, result = "OK" }));
            // itemDetails in the combined read gives the id of the point just created.
            var point = Bill("XJ/getXjDetail02ById", new { id = gid })["itemDetails"].Single();
            Assert.Equal(1, (int)Bill("XJ/UpdateQSItemDetail", new { id = point["id"], pid, gid, result = "NG" }));

            Assert.Equal(1, (int)Bill("XJ/saveRemarksGid", new { gid, remarks = "表头" }));
            Assert.Equal(1, (int)Bill("XJ/saveRemarksPid", new { pid, remarks = "项目" }));
            Assert.Equal(1, (int)Bill("XJ/saveRemarksById", new { id = point["id"], remarks = "点" }));
            var whole = Bill("XJ/getXjDetail02ById", new { id = gid });
            Assert.Equal(("表头", 2, "NG", "点"), ((string)whole["from"]["remarks"], whole["items"].Count(),
                (string)whole["itemDetails"][0]["result"], (string)whole["itemDetails"][0]["remarks"]));
            Assert.Equal(releaseNo, (string)Bill("XJ/getPage", new { pageIndex = 1, limit = 10, itemNo }).Single()["releaseNo"]);

            Assert.Equal(1, (int)Bill("XJ/removeXJ", new { id = gid }));
            var gone = Bill("XJ/getXjDetail02ById", new { id = gid });
            // After removal, from is null and both arrays are empty, so the items and points went
            // with the header.
            Assert.Equal((JTokenType.Null, 0, 0), (gone["from"].Type, gone["items"].Count(), gone["itemDetails"].Count()));
        }
    }
}
