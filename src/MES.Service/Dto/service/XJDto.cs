using MES.Service.Modes;

namespace MES.Service.Dto.service
{
    /// <summary>
    /// 巡检单：表头、检验项目、测量点，以及备注所用的 gid / pid / id
    /// </summary>
    public class XJDto
    {
        public QsQaItemXj from { get; set; }
        public List<QsQaItemXj01> items { get; set; }
        public List<QsQaItemXj02> itemDetails { get; set; }
        /// <summary>
        /// 表头 Id
        /// </summary>
        public decimal gid { get; set; }
        /// <summary>
        /// 检验项目 Id
        /// </summary>
        public decimal pid { get; set; }
        /// <summary>
        /// 测量点 Id
        /// </summary>
        public decimal id { get; set; }
        public string remarks { get; set; }
        /// <summary>
        /// 停线记录
        /// </summary>
        public QsSuspend entity { get; set; }
    }
}
