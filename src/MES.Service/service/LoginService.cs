/*
 * Checks a user's account and password against SYS_USER, changes a password only when the old one
 * matches, and lists the menus linked to an account through SYS_USER_MENU.
 */
using MES.Service.db;
using MES.Service.Modes;

namespace MES.Service.service
{
    /// <summary>
    /// 登录
    /// </summary>
    public class LoginService : Repository<SysUser>
    {
        /// <summary>
        /// 账号密码匹配的用户，否则抛出“用户名或密码错误”
        /// </summary>
        public SysUser login(string userID, string userPass)
        {
            return GetList(it => it.Account == userID && it.Password == userPass).FirstOrDefault()
                   ?? throw new Exception("用户名或密码错误");
        }

        /// <summary>
        /// 旧密码正确时修改密码，返回修改的行数
        /// </summary>
        public int resetPassword(string newPwd, string user, string oldPwd)
        {
            // The old password is part of the WHERE clause, so a wrong old password or an unknown
            // account updates nothing and the method returns 0.
            return Context.Ado.ExecuteCommand("UPDATE SYS_USER SET Password = @newPwd WHERE Account = @user AND Password = @oldPwd",
                new { newPwd, user, oldPwd });
        }

        /// <summary>
        /// 用户的菜单
        /// </summary>
        public List<SysMenu> getUserMenu(string name)
        {
            return Context.Ado.SqlQuery<SysMenu>("SELECT m.* FROM SYS_MENU m JOIN SYS_USER_MENU um ON um.MenuId = m.Id " +
                                                 "WHERE um.Account = @name ORDER BY m.Id", new { name });
        }
    }
}
