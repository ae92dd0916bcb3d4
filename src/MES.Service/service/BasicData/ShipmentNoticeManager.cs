using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 发货通知单
    /// </summary>
    public class ShipmentNoticeManager : Repository<ShipmentNotice>
    {
    }
}
