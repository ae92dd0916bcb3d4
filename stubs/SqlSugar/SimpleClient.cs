// Stand-in for the SqlSugarCore package, which no registry here serves: only what MES.Service calls.
using System.Linq.Expressions;
using Dapper;

namespace SqlSugar
{
    /// <summary>
    /// 单表增删改查，SQL 由实体特性生成
    /// </summary>
    public class SimpleClient<T> where T : class, new()
    {
        private static readonly EntityInfo Info = EntityInfo.Of(typeof(T));

        public SqlSugarClient Context { get; set; }

        public SimpleClient(SqlSugarClient context)
        {
            Context = context;
        }

        /// <summary>
        /// Adds ORDER BY on the key, which SqlSugar's GetList does not. The filtered overload below
        /// then filters every row in memory, where SqlSugar translates the expression into a SQL
        /// WHERE.
        /// </summary>
        public List<T> GetList() => Context.Ado.SqlQuery<T>($"SELECT * FROM {Info.TableName} ORDER BY {Info.Key.Name}");

        /// <summary>
        /// 条件在内存中作用于读出的行
        /// </summary>
        public List<T> GetList(Expression<Func<T, bool>> whereExpression) => GetList().Where(whereExpression.Compile()).ToList();

        public T GetById(dynamic id) =>
            Context.Ado.SqlQuery<T>($"SELECT * FROM {Info.TableName} WHERE {Info.Key.Name} = @id", new { id = (object)id }).FirstOrDefault();

        public bool DeleteByIds(dynamic[] ids)
        {
            var keyType = Nullable.GetUnderlyingType(Info.Key.PropertyType) ?? Info.Key.PropertyType;
            var rows = 0;
            foreach (object id in ids)
                rows += Context.Ado.ExecuteCommand($"DELETE FROM {Info.TableName} WHERE {Info.Key.Name} = @id",
                    new { id = Convert.ChangeType(id.ToString(), keyType) });
            return rows > 0;
        }

        public bool Insert(T insertObj) => Context.Ado.ExecuteCommand(InsertSql(), insertObj) > 0;

        public int InsertReturnIdentity(T insertObj) =>
            Context.Ado.Run((c, t) => Convert.ToInt32(c.ExecuteScalar(InsertSql() + $" RETURNING {Info.Key.Name}", insertObj, t)));

        public bool Update(T updateObj) =>
            Context.Ado.ExecuteCommand($"UPDATE {Info.TableName} SET {string.Join(", ", Info.Columns.Select(c => $"{c.Name} = @{c.Name}"))} " +
                                       $"WHERE {Info.Key.Name} = @{Info.Key.Name}", updateObj) > 0;

        /// <summary>
        /// 自增主键由数据库生成
        /// </summary>
        private static string InsertSql() =>
            $"INSERT INTO {Info.TableName} ({string.Join(", ", Info.Columns.Select(c => c.Name))}) " +
            $"VALUES ({string.Join(", ", Info.Columns.Select(c => "@" + c.Name))})";
    }
}
