// Stand-in for the SqlSugarCore package, which no registry here serves: only what MES.Service calls.
namespace SqlSugar
{
    /// <summary>
    /// 列的主键、自增、忽略标记
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        /// <summary>
        /// Only these three flags; SqlSugar's own SugarColumn has more, such as ColumnName.
        /// </summary>
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsIgnore { get; set; }
    }
}
