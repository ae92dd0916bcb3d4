using MES.Service.db;
using MES.Service.Modes.BasicData;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 发货通知单明细
    /// </summary>
    public class ShipmentDetailManager : Repository<ShipmentDetail>
    {
    }
}
