/*
 * Logs outbound interface calls in MESSAGE_CENTER and lets failed ones be listed and resent. save
 * stamps and inserts a record. ResetUpdate replays the stored request and writes back Result as 1
 * or 0. getPushFailedPage lists rows with Result 0, so a record that succeeds on retry leaves that
 * list.
 */
using System.Text;
using MES.Service.db;
using MES.Service.Modes;
using Newtonsoft.Json.Linq;

namespace MES.Service.service
{
    /// <summary>
    /// 消息中心
    /// </summary>
    public class MessageCenterManager : Repository<MessageCenter>
    {
        /// <summary>
        /// 记录一次接口调用
        /// </summary>
        public bool save(MessageCenter message)
        {
            message.CreateDate = DateTime.Now;
            return Insert(message);
        }

        /// <summary>
        /// 推送失败的记录，新的在前，分页并带总数
        /// </summary>
        public (List<MessageCenter> items, int totalCount) getPushFailedPage(MessageCenter query)
        {
            // Offset counts the whole pages before PageIndex: PageIndex 3 with Limit 20 skips 40
            // rows and returns rows 41 to 60.
            var items = Context.Ado.SqlQuery<MessageCenter>(
                "SELECT * FROM MESSAGE_CENTER WHERE Result = 0 ORDER BY CreateDate DESC, Id DESC LIMIT @Limit OFFSET @Offset",
                new { query.Limit, Offset = (query.PageIndex - 1) * query.Limit });
            var totalCount = Context.Ado.SqlQuery<int>("SELECT COUNT(*) FROM MESSAGE_CENTER WHERE Result = 0").First();
            return (items, totalCount);
        }

        /// <summary>
        /// 重新推送记录的消息，并写回结果
        /// </summary>
        public bool ResetUpdate(MessageCenter message)
        {
            var entity = GetById(message.Id);
            bool ok;
            try
            {
                using var client = new HttpClient();
                var request = new HttpRequestMessage(new HttpMethod(entity.Method), entity.Url)
                {
                    Content = new StringContent(entity.Data, Encoding.UTF8, "application/json")
                };
                entity.ResultData = client.Send(request).Content.ReadAsStringAsync().Result;
                // Success means the response body parses as JSON with a status of "0"; a non-JSON
                // body throws and is handled as a failure below.
                ok = JObject.Parse(entity.ResultData)["status"]?.ToString() == "0";
            }
            catch (Exception e)
            {
                ok = false;
                entity.ResultData = e.Message;
            }
            entity.Result = ok ? 1 : 0;
            entity.DealWith = 1;
            Update(entity);
            return ok;
        }
    }
}
