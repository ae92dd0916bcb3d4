/*
 * Upserts units from ERP records, matching MesUnit rows by UnitCode through Repository.SaveByCode.
 */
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
        public bool Save(ErpUnit unit) => SaveByCode(unit, it => it.UnitCode == unit.UnitCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpUnit> units)
        {
            // Each entry gets the same upsert, all inside one transaction on this repository's
            // client.
            Context.Ado.UseTran(() => units.ForEach(u => Save(u)));
            return true;
        }
    }
}
