// Stand-in for the SqlSugarCore package, which no registry here serves: only what MES.Service calls.
using System.Reflection;

namespace SqlSugar
{
    /// <summary>
    /// 由特性读出的表名、主键（自增）与其余的列
    /// </summary>
    internal class EntityInfo
    {
        public string TableName;
        public PropertyInfo Key;
        public List<PropertyInfo> Columns;

        public static EntityInfo Of(Type type)
        {
            var info = new EntityInfo
            {
                TableName = type.GetCustomAttribute<SugarTable>()?.TableName ?? type.Name,
                Columns = new List<PropertyInfo>()
            };
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var col = p.GetCustomAttribute<SugarColumn>();
                if (col != null && col.IsIgnore) continue;
                // Any primary key is left out of the columns, whereas SqlSugar omits only
                // IsIdentity keys from inserts.
                if (col != null && col.IsPrimaryKey)
                    info.Key = p;
                else
                    info.Columns.Add(p);
            }
            return info;
        }
    }
}
