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
            var entity = GetList().FirstOrDefault(sameCode);
            var isNew = entity == null;
            entity ??= new T();
            CopySetFields(erp, entity);
            return isNew ? Insert(entity) : Update(entity);
        }

        /// <summary>
        /// 把来源中有值的同名字段写到目标上
        /// </summary>
        protected static void CopySetFields(object from, T to)
        {
            foreach (var p in from.GetType().GetProperties())
            {
                var value = p.GetValue(from);
                if (value != null) typeof(T).GetProperty(p.Name)?.SetValue(to, value);
            }
        }
    }
}
