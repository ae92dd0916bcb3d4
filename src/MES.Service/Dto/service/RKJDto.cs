using MES.Service.Modes;

namespace MES.Service.Dto.service
{
    /// <summary>
    /// 入库检验单：表头、检验项目、测量点，以及备注所用的 gid / pid / id
    /// </summary>
    public class RKJDto
    {
        public QsItemOqcReq from { get; set; }
        public List<QsItemOqcItem> items { get; set; }
        public List<QsItemOqcItemDetail> itemDetails { get; set; }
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
    }
}
