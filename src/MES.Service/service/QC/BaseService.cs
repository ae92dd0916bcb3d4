/*
 * Stores, deletes and lists inspection image links in QS_IMAGE, with images grouped by the record
 * id Fid and a type string.
 */
using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service.QC
{
    /// <summary>
    /// 检验图片
    /// </summary>
    public class BaseService : Repository<QsImage>
    {
        /// <summary>
        /// 保存图片超链
        /// </summary>
        public int saveImage(QsImage entity)
        {
            entity.CreateDate = DateTime.Now;
            // Insert's bool becomes 1 or 0, so callers get a row-style count.
            return Insert(entity) ? 1 : 0;
        }

        /// <summary>
        /// 按 id 删除图片
        /// </summary>
        public int removeImage(int id) => Context.Ado.ExecuteCommand("DELETE FROM QS_IMAGE WHERE Id = @id", new { id });

        /// <summary>
        /// 检验记录某类的图片
        /// </summary>
        public List<QsImage> getByFid(int fid, string qsType) => GetList(it => it.Fid == fid && it.QsType == qsType);
    }
}
