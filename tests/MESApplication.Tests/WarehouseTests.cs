/*
 * Tests arrival bills. GetPageList answers an object whose item1 is the page of headers and whose
 * item2 is the total count. GetDetails and GetMaterial return the detail lines of a single header.
 */
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class WarehouseTests
    {
        [Fact]
        public void GetPageListPagesNewestFirstAndFiltersByBillNo()
        {
            // Truncating makes the total exactly 3, so the counts below are predictable.
            Sql("TRUNCATE MES_INV_ITEM_ARN");
            foreach (var bill in new[] { "A1", "A2", "A3" })
                Bill("MesInvItemArn/Insert", new { billNo = bill, suppCode = "S1" });

            // With limit 2, page 1 holds the two newest bills (A3, A2) and page 2 the remaining
            // A1; item2 stays 3 whatever the page size.
            var first = Bill("MesInvItemArn/GetPageList", new { pageIndex = 1, limit = 2 });
            Assert.Equal(new[] { "A3", "A2" }, first["item1"].Select(a => (string)a["billNo"]));
            Assert.Equal(3, (int)first["item2"]);
            Assert.Equal(new[] { "A1" }, Bill("MesInvItemArn/GetPageList", new { pageIndex = 2, limit = 2 })["item1"].Select(a => (string)a["billNo"]));

            // The billNo filter also applies to the total, which drops to 1.
            var filtered = Bill("MesInvItemArn/GetPageList", new { pageIndex = 1, limit = 10, billNo = "A2" });
            Assert.Equal(new[] { "A2" }, filtered["item1"].Select(a => (string)a["billNo"]));
            Assert.Equal(1, (int)filtered["item2"]);
        }

        [Fact]
        public void GetDetailsAndGetMaterialAnswerTheArrivalsLines()
        {
            var item = NewCode("I");
            Bill("MesItems/Insert", new { itemNo = item, itemName = "螺丝", itemSpec = "M3", itemUnit = "PCS" });
            // The returned identity is the header id that detail lines carry as pid.
            var id = (int)Bill("MesInvItemArn/InsertReturnIdentity", new { billNo = NewCode("ARN") });
            Bill("MesInvItemArnDetail/Insert", new { pid = id, itemNo = item, quantity = 5 });
            Bill("MesInvItemArnDetail/Insert", new { pid = id, itemNo = NewCode("X"), quantity = 1 });
            // This line hangs under a different pid and must not appear for id.
            Bill("MesInvItemArnDetail/Insert", new { pid = id + 1000, itemNo = item, quantity = 9 });

            Assert.Equal(new[] { 5m, 1m }, Bill("MesInvItemArnDetail/GetDetails", new { id }).Select(d => (decimal)d["quantity"]));

            // GetMaterial adds item name, spec and unit from the item master. The line whose item
            // was never registered is still returned, with a null itemName.
            var material = Bill("MesInvItemArnDetail/GetMaterial", new { id }).ToList();
            Assert.Equal(2, material.Count);
            Assert.Equal(("螺丝", "M3", "PCS"), ((string)material[0]["itemName"], (string)material[0]["itemSpec"], (string)material[0]["itemUnit"]));
            Assert.Null((string)material[1]["itemName"]);
        }
    }
}
