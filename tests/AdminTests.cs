/*
 * Checks BLL.Admin against a fresh database per test; the base Database constructor rebuilds it,
 * then this constructor stores one fully filled admin. The tests cover login with right, wrong and
 * unknown credentials, name lookup, refusal of a taken name, deletion, listing, reading and
 * updating every field. They also check that the stored password is never the plain text yet still
 * logs in.
 */
using System.Linq;
using Common;
using Model;
using Xunit;

namespace Tests
{
    public class AdminTests : Database
    {
        private readonly adminreg admin = new adminreg { name = "admin", password = "123456", phone = "110", address = "北京", email = "a@disk.cn", sex = "男", homepage = "disk.cn", realname = "张三", qq = "10001" };

        public AdminTests()
        {
            // xUnit makes a new instance for each Fact and the base constructor runs first, so
            // every test starts with exactly this one admin.
            BLL.Admin.InsertUser(admin);
        }

        [Fact]
        public void Login_needs_the_stored_password()
        {
            Assert.True(BLL.Admin.Login("admin", "123456"));
            Assert.False(BLL.Admin.Login("admin", "654321"));
            Assert.False(BLL.Admin.Login("nobody", "123456"));
        }

        [Fact]
        public void CheckUserName_finds_a_taken_name()
        {
            Assert.True(BLL.Admin.CheckUserName("admin"));
            Assert.False(BLL.Admin.CheckUserName("nobody"));
        }

        [Fact]
        public void InsertUser_stores_a_new_name_and_refuses_a_taken_one()
        {
            Assert.True(BLL.Admin.InsertUser(new adminreg { name = "root", password = "1" }));
            Assert.False(BLL.Admin.InsertUser(new adminreg { name = "root", password = "2" }));
            // The stored password must differ from the plain text, while the next login with that
            // plain text still succeeds.
            Assert.NotEqual("1", BLL.Admin.getAdminByName("root").password);
            Assert.True(BLL.Admin.Login("root", "1"));
        }

        [Fact]
        public void deleteAdminByName_removes_a_stored_name_only()
        {
            Assert.True(BLL.Admin.deleteAdminByName(new adminreg { name = "admin" }));
            Assert.False(BLL.Admin.CheckUserName("admin"));
            Assert.False(BLL.Admin.deleteAdminByName(new adminreg { name = "admin" }));
        }

        [Fact]
        public void getAllAdmin_lists_every_admin()
        {
            BLL.Admin.InsertUser(new adminreg { name = "root" });
            // Sorted because row order is not part of the check.
            Assert.Equal(new[] { "admin", "root" }, BLL.Admin.getAllAdmin().Select(a => a.name).OrderBy(n => n));
        }

        [Fact]
        public void getAdminByName_reads_every_field()
        {
            // The JSON includes password, so this passes only if InsertUser left the stored,
            // hashed value in the admin object it was given.
            Assert.Equal(DataHelper.ObjToJson(admin), DataHelper.ObjToJson(BLL.Admin.getAdminByName("admin")));
        }

        [Fact]
        public void UpdateAdminByName_stores_every_field_of_a_stored_name_only()
        {
            var u = new adminreg { name = "admin", password = "p", phone = "120", address = "上海", email = "b@disk.cn", sex = "女", homepage = "pan.cn", realname = "李四", qq = "10002" };
            Assert.True(BLL.Admin.UpdateAdminByName(u));
            var stored = BLL.Admin.getAdminByName("admin");
            Assert.True(BLL.Admin.Login("admin", "p"));
            Assert.NotEqual("p", stored.password);
            // Copying the stored hash into u lets the JSON comparison cover every other field.
            u.password = stored.password;
            Assert.Equal(DataHelper.ObjToJson(u), DataHelper.ObjToJson(stored));
            // Writing the stored record back, hash included, must keep "p" working, so an update
            // must not hash an already hashed value again.
            Assert.True(BLL.Admin.UpdateAdminByName(stored));
            Assert.True(BLL.Admin.Login("admin", "p"));
            Assert.False(BLL.Admin.UpdateAdminByName(new adminreg { name = "nobody" }));
        }

        [Fact]
        public void updatePwdByName_changes_the_password_that_logs_in()
        {
            Assert.True(BLL.Admin.updatePwdByName(new adminreg { name = "admin", password = "new" }));
            Assert.True(BLL.Admin.Login("admin", "new"));
            Assert.False(BLL.Admin.Login("admin", "123456"));
            Assert.False(BLL.Admin.updatePwdByName(new adminreg { name = "nobody", password = "new" }));
        }
    }
}
