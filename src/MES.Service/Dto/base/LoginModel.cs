namespace MES.Service.Dto.@base
{
    /// <summary>
    /// 登录参数
    /// </summary>
    public class LoginModel
    {
        /// <summary>
        /// 账号
        /// </summary>
        public string userID { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string userPass { get; set; }
    }
}
