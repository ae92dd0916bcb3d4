/*
 * SqlSugar entity for QS_IMAGE: one stored image URL per row, tagged with a type string, an
 * optional Fid and a creation time.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 检验图片
    /// </summary>
    [SugarTable("QS_IMAGE")]
    public class QsImage
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int? Fid { get; set; }
        public string QsType { get; set; }
        public string ImageUrl { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
