/*
 * Tests login, password change and user menus through the HTTP endpoints. Each test inserts its
 * own account straight into SYS_USER with the password old, so runs never depend on existing
 * users.
 */
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class LoginTests
    {
        private static string NewUser()
        {
            var account = NewCode("user");
            Sql($"INSERT INTO SYS_USER (Account, UserName, Password) VALUES ('{account}', '张三', 'old')");
            return account;
        }

        [Fact]
        public void LoginAnswersTheUserOrTheWrongPasswordMessage()
        {
            var account = NewUser();
            Assert.Equal("张三", (string)Bill("Login/login", new { userID = account, userPass = "old" })["userName"]);

            // A wrong password and an unknown account must give the same status 1 and the same
            // message.
            foreach (var (user, pass) in new[] { (account, "bad"), (NewCode("nobody"), "old") })
            {
                var result = Post("Login/login", new { userID = user, userPass = pass });
                Assert.Equal((1, "用户名或密码错误"), ((int)result["status"], (string)result["message"]));
            }
        }

        [Fact]
        public void ResetPasswordNeedsTheOldPasswordAndThenTheNewOneLogsIn()
        {
            var account = NewUser();
            // A wrong old password must refuse the change with status 1.
            var wrong = Post("Login/resetPassword", new { name = account, pwd = "bad", newPwd = "new" });
            Assert.Equal((1, "修改失败"), ((int)wrong["status"], (string)wrong["message"]));

            var right = Post("Login/resetPassword", new { name = account, pwd = "old", newPwd = "new" });
            Assert.Equal((0, "修改成功"), ((int)right["status"], (string)right["message"]));
            // After the change the new password logs in and the old one no longer does.
            Assert.Equal(0, (int)Post("Login/login", new { userID = account, userPass = "new" })["status"]);
            Assert.Equal(1, (int)Post("Login/login", new { userID = account, userPass = "old" })["status"]);
        }

        [Fact]
        public void GetUserMenuListsTheMenusLinkedToTheUser()
        {
            var account = NewUser();
            // The three menus are inserted on every run, so earlier runs may leave rows with the
            // same URLs.
            Sql("INSERT INTO SYS_MENU (MenuName, MenuUrl) VALUES ('首检', '/sj'), ('巡检', '/xj'), ('入库检', '/rkj')");
            // ORDER BY Id DESC LIMIT 2 links the account to the /sj and /xj rows with the highest
            // Ids, the ones just inserted.
            Sql($"INSERT INTO SYS_USER_MENU (Account, MenuId) SELECT '{account}', Id FROM SYS_MENU WHERE MenuUrl IN ('/sj', '/xj') ORDER BY Id DESC LIMIT 2");

            // Only the two linked menus come back, in this order; 入库检 is left out.
            Assert.Equal(new[] { "首检", "巡检" }, Bill("Login/getUserMenu", new { name = account }).Select(m => (string)m["menuName"]));
        }
    }
}
