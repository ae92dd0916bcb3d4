using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 销售退货通知单
    /// </summary>
    public class SalesReturnNoticeManager : Repository<SalesReturnNotice>
    {
    }
}
