/*
 * Exercises the unit endpoints end to end. Code-based save and list save, and the message-center
 * log each call writes. A failing save answers status 1 and is logged with result 0, and a list
 * with one bad entry stores nothing. The tests also run the plain insert, update, read and delete
 * actions.
 */
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class MesUnitTests
    {
        [Fact]
        public void SaveUpdatesTheUnitWithTheSameCodeAndLogsTheCall()
        {
            var code = NewCode("U");
            Assert.True((bool)Bill("MesUnit/Save", new { unitCode = code, unitName = "个" }));
            // The list re-saves the first code as 件 and adds a second code.
            Assert.True((bool)Bill("MesUnit/SaveList", new[] { new { unitCode = code, unitName = "件" }, new { unitCode = code + "B", unitName = "箱" } }));

            var units = Bill("MesUnit/GetList").Where(u => ((string)u["unitCode"]).StartsWith(code)).ToList();
            Assert.Equal(2, units.Count);
            // Two rows, not three, and the first holds the newer name.
            Assert.Equal("件", units.Single(u => (string)u["unitCode"] == code)["unitName"]);

            var logs = Logged(code);
            // Each call is logged once with a full URL on localhost:10054, Save before SaveList.
            Assert.Equal(new[] { "http://localhost:10054/api/MesUnit/Save", "http://localhost:10054/api/MesUnit/SaveList" }, logs.Select(m => (string)m["url"]));
            Assert.All(logs, m => Assert.Equal(1, (int)m["result"]));
        }

        [Fact]
        public void FailingSaveAnswersStatusOneAndIsLoggedWithResultZero()
        {
            var name = NewCode("无编码");
            // A unit with a name but no code must fail with status 1.
            var result = Post("MesUnit/Save", new { unitName = name });
            Assert.Equal(1, (int)result["status"]);

            var log = Logged(name).Single();
            Assert.Equal(0, (int)log["result"]);
            // The logged resultData holds the same text the caller got as message.
            Assert.Equal((string)result["message"], (string)log["resultData"]);

            var code = NewCode("U");
            // The second entry has a null code, so the whole list fails.
            Assert.Equal(1, (int)Post("MesUnit/SaveList", new[] { new { unitCode = code, unitName = "件" }, new { unitCode = (string)null, unitName = "箱" } })["status"]);
            // The valid first entry is not stored either: the list save is all or nothing.
            Assert.DoesNotContain(Bill("MesUnit/GetList"), u => (string)u["unitCode"] == code);
        }

        [Fact]
        public void Crud()
        {
            var code = NewCode("U");
            Assert.True((bool)Bill("MesUnit/Insert", new { unitCode = code, unitName = "a" }));
            var id = (int)Bill("MesUnit/InsertReturnIdentity", new { unitCode = code + "2", unitName = "b" });

            // Update sends every field along with the id; the read-back confirms the name changed
            // to c.
            Assert.True((bool)Bill("MesUnit/Update", new { id, unitCode = code + "2", unitName = "c" }));
            Assert.Equal("c", (string)Bill($"MesUnit/GetById?id={id}")["unitName"]);

            var ids = Bill("MesUnit/GetList").Where(u => ((string)u["unitCode"]).StartsWith(code)).Select(u => (int)u["id"]).ToArray();
            Assert.Equal(2, ids.Length);
            // DeleteByIds takes a bare JSON array of ids as the body.
            Assert.True((bool)Bill("MesUnit/DeleteByIds", ids));
            Assert.DoesNotContain(Bill("MesUnit/GetList"), u => ((string)u["unitCode"]).StartsWith(code));
        }
    }
}
