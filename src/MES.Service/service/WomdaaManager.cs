using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service
{
    /// <summary>
    /// 工单（生产）
    /// </summary>
    public class WomdaaManager : Repository<Womdaa>
    {
        /// <summary>
        /// 只更新请求中有值的字段
        /// </summary>
        public bool TestUpdate(Womdaa data) => UpdateSetFields(data, data.Id);
    }
}
