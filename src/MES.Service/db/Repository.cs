using SqlSugar;

namespace MES.Service.db
{
    /// <summary>
    /// 仓储基类，增删改查继承自 SimpleClient
    /// </summary>
    public class Repository<T> : SimpleClient<T> where T : class, new()
    {
        public Repository() : base(DbContext.db)
        {
        }
    }
}
