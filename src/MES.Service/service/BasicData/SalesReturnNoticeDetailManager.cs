using MES.Service.db;
using MES.Service.Modes.BasicData;

namespace MES.Service.service.BasicData
{
    /// <summary>
    /// 销售退货通知单明细
    /// </summary>
    public class SalesReturnNoticeDetailManager : Repository<SalesReturnNoticeDetail>
    {
    }
}
