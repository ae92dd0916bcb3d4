/*
 * Upserts depots from ERP records, matching MesDepots rows by DepotCode through
 * Repository.SaveByCode.
 */
using MES.Service.db;
using MES.Service.Dto.webApi;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 仓库
    /// </summary>
    public class MesDepotsManager : Repository<MesDepots>
    {
        /// <summary>
        /// 保存或修改
        /// </summary>
        public bool Save(ErpDepots erp) => SaveByCode(erp, it => it.DepotCode == erp.DepotCode);

        /// <summary>
        /// 批量保存或修改
        /// </summary>
        public bool SaveList(List<ErpDepots> erps)
        {
            // One transaction wraps the whole list; an empty list saves nothing and still returns
            // true.
            Context.Ado.UseTran(() => erps.ForEach(e => Save(e)));
            return true;
        }
    }
}
