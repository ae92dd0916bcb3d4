/*
 * Wraps one QsImage row as the request body for saving an image.
 */
using MES.Service.Modes;

namespace MES.Service.Dto.service
{
    /// <summary>
    /// 图片保存参数
    /// </summary>
    public class ImageDataDto
    {
        public QsImage entity { get; set; }
    }
}
