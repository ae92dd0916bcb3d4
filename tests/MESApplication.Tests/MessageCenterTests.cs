/*
 * Covers the demo sum endpoint, the Swagger document and the message center. The message-center
 * tests cover date stamping on insert, lookup by pid, paging of failed pushes newest first, and
 * resending a stored request to its URL. The resend test records the reply, or leaves the row
 * failed when nothing answers.
 */
using System.Net;
using System.Text;
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class MessageCenterTests
    {
        [Fact]
        public void DemoSumAndSwagger()
        {
            Assert.Equal(5, (int)Post("Demo/sum", new { x = 2, y = 3 })["data"]);
            Assert.Equal(HttpStatusCode.OK, Get("/swagger/v1/swagger.json").StatusCode);
        }

        [Fact]
        public void InsertStampsTheDateAndGetByPidFindsIt()
        {
            // A random pid from 100000 to int.MaxValue - 1 keeps the later Single lookup from
            // meeting rows of other runs.
            var pid = new Random().Next(100000, int.MaxValue);
            Assert.True((bool)Bill("MessageCenter/Insert", new { pid, tableName = "MES_UNIT" }));

            var message = Bill($"MessageCenter/GetByPid?pid={pid}").Single();
            // createDate is not in the body, so Insert must fill it in.
            Assert.NotNull((DateTime?)message["createDate"]);
        }

        [Fact]
        public void GetPushFailedPagesTheFailuresNewestFirst()
        {
            // Empties the table so the counts below see only these four rows.
            Sql("TRUNCATE MESSAGE_CENTER");
            foreach (var (name, result) in new[] { ("a", 0), ("ok", 1), ("b", 0), ("c", 0) })
                Bill("MessageCenter/Insert", new { tableName = name, result });

            var first = Bill("MessageCenter/getPushFailed", new { pageIndex = 1, limit = 2 });
            // Only result-0 rows count as failures, newest first: c, b on page 1 of size 2.
            Assert.Equal(new[] { "c", "b" }, first["item1"].Select(m => (string)m["tableName"]));
            // item2 is the total number of failures, 3, while item1 holds one page.
            Assert.Equal(3, (int)first["item2"]);
            var second = Bill("MessageCenter/getPushFailed", new { pageIndex = 2, limit = 2 });
            Assert.Equal(new[] { "a" }, second["item1"].Select(m => (string)m["tableName"]));
        }

        [Fact]
        public void ResetUpdateResendsTheMessageAndRecordsTheAnswer()
        {
            // A random port from 20000 to 29999; the listener answers exactly one request with a
            // status-0 body and keeps what it received.
            var port = new Random().Next(20000, 30000);
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            string received = null;
            var server = Task.Run(() =>
            {
                var context = listener.GetContext();
                received = new StreamReader(context.Request.InputStream).ReadToEnd();
                var answer = Encoding.UTF8.GetBytes("{\"status\":0,\"message\":\"OK\"}");
                context.Response.OutputStream.Write(answer);
                context.Response.Close();
            });

            var sent = (int)Bill("MessageCenter/InsertReturnIdentity",
                new { url = $"http://localhost:{port}/api/MesUnit/Save", method = "POST", data = "{\"UnitCode\":\"PCS\"}", result = 0 });
            // This row points at the next port, where no listener runs, so its resend cannot get
            // an answer.
            var failing = (int)Bill("MessageCenter/InsertReturnIdentity",
                new { url = $"http://localhost:{port + 1}/nobody", method = "POST", data = "{}", result = 0 });

            Assert.True((bool)Bill("MessageCenter/ResetUpdate", new { id = sent }));
            // Waits for the listener so the received body is set before it is compared.
            server.Wait();
            Assert.Equal("{\"UnitCode\":\"PCS\"}", received);
            var row = Bill($"MessageCenter/GetById?id={sent}");
            Assert.Equal(1, (int)row["result"]);
            // A successful resend sets both result and dealWith to 1 and stores the reply in
            // resultData.
            Assert.Equal(1, (int)row["dealWith"]);
            Assert.Contains("\"status\":0", (string)row["resultData"]);

            // The unanswered resend returns false and the row keeps result 0.
            Assert.False((bool)Bill("MessageCenter/ResetUpdate", new { id = failing }));
            Assert.Equal(0, (int)Bill($"MessageCenter/GetById?id={failing}")["result"]);
        }
    }
}
