/*
 * Generic base for the table managers, where each instance wraps its own client from DbContext.db
 * and inherits SimpleClient's CRUD. SaveByCode and GetPage load the whole table with GetList and
 * work in memory, while NextBillNo queries the database directly. CopySetFields, shared by
 * SaveByCode and UpdateSetFields, matches properties by name through reflection.
 */
using System.Reflection;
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

        /// <summary>
        /// 保存或修改：同编码的行存在则更新，否则新增；ERP 资料按同名字段映射
        /// </summary>
        protected bool SaveByCode(object erp, Func<T, bool> sameCode)
        {
            // GetList loads every row, then sameCode picks the first match in memory.
            var entity = GetList().FirstOrDefault(sameCode);
            var isNew = entity == null;
            entity ??= new T();
            CopySetFields(erp, entity);
            return isNew ? Insert(entity) : Update(entity);
        }

        /// <summary>
        /// 一页数据，新的在前：按查询对象中有值的同名文字字段筛选，带总数
        /// </summary>
        protected (List<T> items, int totalCount) GetPage(object query, int pageIndex, int limit)
        {
            // Only non-empty string properties that share a name with a T property become filters,
            // so the int PageIndex and Limit never filter.
            var filters = query.GetType().GetProperties()
                .Select(p => (column: typeof(T).GetProperty(p.Name), value: p.GetValue(query) as string))
                .Where(f => f.column != null && !string.IsNullOrEmpty(f.value)).ToList();
            var rows = GetList().Where(r => filters.All(f => Equals(f.column.GetValue(r), f.value))).Reverse().ToList();
            // totalCount is the filtered count before paging; pageIndex 2 with limit 10 returns
            // rows 11 to 20.
            return (rows.Skip((pageIndex - 1) * limit).Take(limit).ToList(), rows.Count);
        }

        /// <summary>
        /// 当天下一个单号：前缀 + yyyyMMdd + 4 位流水
        /// </summary>
        protected string NextBillNo(string prefix)
        {
            var head = prefix + DateTime.Now.ToString("yyyyMMdd");
            // T must carry a SugarTable attribute and a ReleaseNo column; the four underscores
            // match exactly four characters.
            var max = Context.Ado.SqlQuery<string>($"SELECT MAX(ReleaseNo) FROM {typeof(T).GetCustomAttribute<SugarTable>().TableName} " +
                                                   "WHERE ReleaseNo LIKE @like", new { like = head + "____" }).First();
            // For strings of equal length, text order matches numeric order; a stored suffix 0007
            // gives 0008, and no match gives 0001.
            return head + ((max == null ? 0 : int.Parse(max[head.Length..])) + 1).ToString("D4");
        }

        /// <summary>
        /// 只更新请求中有值的字段
        /// </summary>
        protected bool UpdateSetFields(T data, object id)
        {
            var row = GetById(id);
            CopySetFields(data, row);
            return Update(row);
        }

        /// <summary>
        /// 把来源中有值的同名字段写到目标上
        /// </summary>
        protected static void CopySetFields(object from, T to)
        {
            foreach (var p in from.GetType().GetProperties())
            {
                var value = p.GetValue(from);
                // Only nulls are skipped, so value-type properties such as an int Id are always
                // copied; names missing on T are ignored.
                if (value != null) typeof(T).GetProperty(p.Name)?.SetValue(to, value);
            }
        }
    }
}
