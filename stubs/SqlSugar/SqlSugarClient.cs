// Stand-in for the SqlSugarCore package, which no registry here serves: only what MES.Service calls.
namespace SqlSugar
{
    /// <summary>
    /// 数据库客户端
    /// </summary>
    public class SqlSugarClient
    {
        public ConnectionConfig CurrentConnectionConfig { get; }
        public AdoProvider Ado { get; }

        public SqlSugarClient(ConnectionConfig config)
        {
            CurrentConnectionConfig = config;
            Ado = new AdoProvider(config.ConnectionString);
        }

        /// <summary>
        /// 同一连接上另一张表的增删改查
        /// </summary>
        public SimpleClient<T> GetSimpleClient<T>() where T : class, new() => new SimpleClient<T>(this);
    }
}
