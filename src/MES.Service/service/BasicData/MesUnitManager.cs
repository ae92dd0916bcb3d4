using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 单位
    /// </summary>
    public class MesUnitManager : Repository<MesUnit>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpUnit unit)
        {
            var entity = GetList(it => it.UnitCode == unit.UnitCode).FirstOrDefault() ?? new MesUnit();
            entity.UnitCode = unit.UnitCode;
            entity.UnitName = unit.UnitName;
            return entity.Id > 0 ? Update(entity) : Insert(entity);
        }

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpUnit> units)
        {
            Context.Ado.UseTran(() => units.ForEach(u => Save(u)));
            return true;
        }
    }
}
