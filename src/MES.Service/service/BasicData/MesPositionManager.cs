/*
 * Upserts storage positions from ERP records, matching MesPosition rows by PositionCode through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 库位
    /// </summary>
    public class MesPositionManager : Repository<MesPosition>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpPosition erp) => SaveByCode(erp, it => it.PositionCode == erp.PositionCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpPosition> erps)
        {
            // When two entries share a PositionCode, the later entry's non-null fields are written
            // last and win.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
