// Stand-in for the SqlSugarCore package, which no registry here serves: only what MES.Service calls.
using Dapper;
using Npgsql;

namespace SqlSugar
{
    /// <summary>
    /// 原生 SQL 与事务
    /// </summary>
    public class AdoProvider
    {
        private readonly string connectionString;
        private NpgsqlConnection connection;
        private NpgsqlTransaction transaction;

        internal AdoProvider(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// 在连接上执行；事务外用完即关
        /// </summary>
        internal R Run<R>(Func<NpgsqlConnection, NpgsqlTransaction, R> work)
        {
            Open();
            try
            {
                return work(connection, transaction);
            }
            finally
            {
                if (transaction == null) connection.Close();
            }
        }

        public List<T> SqlQuery<T>(string sql, object parameters = null) =>
            Run((c, t) => c.Query<T>(sql, parameters, t).ToList());

        public int ExecuteCommand(string sql, object parameters = null) =>
            Run((c, t) => c.Execute(sql, parameters, t));

        /// <summary>
        /// 在一个事务中执行，失败回滚并抛出
        /// </summary>
        public void UseTran(Action action)
        {
            Open();
            transaction = connection.BeginTransaction();
            try
            {
                action();
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                // This stub rethrows after rolling back, whereas SqlSugar's UseTran catches the
                // exception and reports it in the DbResult it returns.
                throw;
            }
            finally
            {
                transaction.Dispose();
                transaction = null;
                connection.Close();
            }
        }

        private void Open()
        {
            connection ??= new NpgsqlConnection(connectionString);
            if (connection.State != System.Data.ConnectionState.Open) connection.Open();
        }
    }
}
