using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.Warehouse
{
    /// <summary>
    /// 物料检验标准
    /// </summary>
    public class MesQaItemsDetect01Manager : Repository<MesQaItemsDetect01>
    {
    }
}
