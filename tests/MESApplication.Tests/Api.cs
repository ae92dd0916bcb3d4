/*
 * Starts the web application in-process once for the whole test run. It gives the tests helpers to
 * post JSON to api routes, to unwrap data.tbBillList from a successful answer, to run raw SQL
 * against the application's own database, to search the message center and to make unique codes.
 * All test classes share one client and one database, and the assembly attribute runs them one at
 * a time.
 */
using System.Text;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MESApplication.Tests
{
    /// <summary>
    /// 进程内启动程序，像客户端一样提交 JSON
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Built once in a static field, so every test talks to the same running application.
        /// </summary>
        private static readonly WebApplicationFactory<Program> Factory = new WebApplicationFactory<Program>();
        private static readonly HttpClient Client = Factory.CreateClient();

        /// <summary>
        /// POST 到 api/{path}，返回整个 ResponseResult
        /// </summary>
        public static JObject Post(string path, object body = null)
        {
            // A string body is sent as raw JSON; any other object is serialized, and null becomes
            // an empty object.
            var json = body is string s ? s : JsonConvert.SerializeObject(body ?? new { });
            var answer = Client.PostAsync("api/" + path, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            return JObject.Parse(answer.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// data.tbBillList
        /// </summary>
        public static JToken Bill(string path, object body = null)
        {
            var result = Post(path, body);
            // On a non-zero status the assertion fails and shows the whole answer as its message.
            Assert.True(0 == (int)result["status"], result.ToString());
            return result["data"]["tbBillList"];
        }

        public static HttpResponseMessage Get(string path) => Client.GetAsync(path).Result;

        /// <summary>
        /// 直接执行 SQL，准备或清理数据
        /// </summary>
        public static void Sql(string sql)
        {
            // Reads the MES connection string from the application's own configuration, so the SQL
            // hits the database the endpoints use.
            using var connection = new NpgsqlConnection(Factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("MES"));
            connection.Open();
            new NpgsqlCommand(sql, connection).ExecuteNonQuery();
        }

        /// <summary>
        /// 消息中心里数据含有该文字的记录
        /// </summary>
        public static List<JToken> Logged(string text) =>
            Bill("MessageCenter/GetList").Where(m => ((string)m["data"])?.Contains(text) == true).ToList();

        /// <summary>
        /// 每次不同的编码
        /// </summary>
        public static string NewCode(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];
    }
}
