namespace MES.Service.util
{
    /// <summary>
    /// 接口统一返回
    /// </summary>
    public class ResponseResult
    {
        /// <summary>
        /// 0 成功，1 失败
        /// </summary>
        public int status { get; set; }
        public string message { get; set; }
        public object data { get; set; }

        /// <summary>
        /// 异常返回
        /// </summary>
        public static ResponseResult ResponseError(Exception e)
        {
            return new ResponseResult { status = 1, message = e.Message };
        }
    }
}
