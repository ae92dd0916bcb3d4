// Stand-in for the SqlSugarCore package, which no registry here serves: only what MES.Service calls.
namespace SqlSugar
{
    /// <summary>
    /// 实体对应的表名
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public string TableName { get; }

        public SugarTable(string tableName)
        {
            TableName = tableName;
        }
    }
}
