// Stand-in for the SqlSugarCore package, which no registry here serves: only what MES.Service calls.
namespace SqlSugar
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DbType
    {
        PostgreSQL
    }

    /// <summary>
    /// 连接配置
    /// </summary>
    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        public bool IsAutoCloseConnection { get; set; }
    }
}
