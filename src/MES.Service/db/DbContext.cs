/*
 * Supplies PostgreSQL SqlSugar clients built from one static connection string.
 */
using SqlSugar;

namespace MES.Service.db
{
    /// <summary>
    /// 数据库连接
    /// </summary>
    public class DbContext
    {
        /// <summary>
        /// 连接字符串，启动时由配置 ConnectionStrings:MES 传入
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// Each read builds a new client, so ConnectionString must be set before first use;
        /// connections close after each operation.
        /// </summary>
        public static SqlSugarClient db => new SqlSugarClient(new ConnectionConfig
        {
            ConnectionString = ConnectionString,
            DbType = DbType.PostgreSQL,
            IsAutoCloseConnection = true
        });
    }
}
