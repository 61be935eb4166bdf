/*
 * Checks BLL.User on a fresh database that holds one fully filled user, tom. The tests cover login
 * with right, wrong and unknown credentials, lookups by email and by name, refusal of a taken
 * name, adding and removing a Level row, listing, reading and updating every field, and changing
 * the password.
 */
using System.Linq;
using Common;
using Model;
using Xunit;

namespace Tests
{
    public class UserTests : Database
    {
        private readonly Userreg user = new Userreg { name = "tom", password = "abc", phone = "110", address = "北京", email = "tom@disk.cn", sex = "男", homepage = "disk.cn", jihuo = "1", realname = "汤姆", userlevel = "1", spacesize = "100" };

        public UserTests()
        {
            // A new instance is made for each Fact after the base constructor has rebuilt the
            // database, so each test starts with only tom.
            BLL.User.InsertUser(user);
        }

        [Fact]
        public void Login_needs_the_stored_password()
        {
            Assert.True(BLL.User.Login("tom", "abc"));
            Assert.False(BLL.User.Login("tom", "cba"));
            Assert.False(BLL.User.Login("nobody", "abc"));
        }

        [Fact]
        public void CheckUserEmail_finds_a_taken_email()
        {
            Assert.True(BLL.User.CheckUserEmail("tom@disk.cn"));
            Assert.False(BLL.User.CheckUserEmail("jerry@disk.cn"));
        }

        [Fact]
        public void CheckUserName_finds_a_taken_name()
        {
            Assert.True(BLL.User.CheckUserName("tom"));
            Assert.False(BLL.User.CheckUserName("jerry"));
        }

        [Fact]
        public void InsertUser_stores_a_new_name_and_refuses_a_taken_one()
        {
            Assert.True(BLL.User.InsertUser(new Userreg { name = "jerry", password = "1" }));
            Assert.False(BLL.User.InsertUser(new Userreg { name = "jerry", password = "2" }));
            // The stored password must not be the plain text, yet the login below still accepts
            // it.
            Assert.NotEqual("1", BLL.User.getUserByName("jerry").password);
            Assert.True(BLL.User.Login("jerry", "1"));
        }

        [Fact]
        public void InsertUserLevel_and_deleteLevelByName_store_and_remove_the_row()
        {
            Assert.True(BLL.User.InsertUserLevel(new Level { name = "tom" }));
            // The row is read straight through a new NetDiskDataContext; Single throws unless the
            // table holds exactly one row.
            Assert.Equal("tom", new NetDiskDataContext().Level.Single().name);
            Assert.True(BLL.User.deleteLevelByName(new Level { name = "tom" }));
            // Enumerating the table here checks that the delete left no row.
            Assert.Empty(new NetDiskDataContext().Level);
        }

        [Fact]
        public void getAllUser_lists_every_user()
        {
            BLL.User.InsertUser(new Userreg { name = "jerry" });
            Assert.Equal(new[] { "jerry", "tom" }, BLL.User.getAllUser().Select(u => u.name).OrderBy(n => n));
        }

        [Fact]
        public void getUserByName_reads_every_field()
        {
            // Password is part of the JSON, so this holds only if InsertUser left the stored hash
            // in the user object it was given.
            Assert.Equal(DataHelper.ObjToJson(user), DataHelper.ObjToJson(BLL.User.getUserByName("tom")));
        }

        [Fact]
        public void deleteUserByName_removes_a_stored_name_only()
        {
            Assert.True(BLL.User.deleteUserByName(new Userreg { name = "tom" }));
            Assert.False(BLL.User.CheckUserName("tom"));
            Assert.False(BLL.User.deleteUserByName(new Userreg { name = "tom" }));
        }

        [Fact]
        public void UpdateUserByName_stores_every_field_of_a_stored_name_only()
        {
            var u = new Userreg { name = "tom", password = "p", phone = "120", address = "上海", email = "t@pan.cn", sex = "女", homepage = "pan.cn", jihuo = "0", realname = "汤米", userlevel = "2", spacesize = "200" };
            Assert.True(BLL.User.UpdateUserByName(u));
            var stored = BLL.User.getUserByName("tom");
            Assert.True(BLL.User.Login("tom", "p"));
            Assert.NotEqual("p", stored.password);
            // Copying the stored hash into u lets the comparison cover every other field, jihuo,
            // userlevel and spacesize included.
            u.password = stored.password;
            Assert.Equal(DataHelper.ObjToJson(u), DataHelper.ObjToJson(stored));
            // Sending the stored hash back must leave "p" usable, so the update must not hash an
            // already hashed password again.
            Assert.True(BLL.User.UpdateUserByName(stored));
            Assert.True(BLL.User.Login("tom", "p"));
            // An unknown name updates nothing and gives false.
            Assert.False(BLL.User.UpdateUserByName(new Userreg { name = "nobody" }));
        }

        [Fact]
        public void updatePwdByName_changes_the_password_that_logs_in()
        {
            Assert.True(BLL.User.updatePwdByName(new Userreg { name = "tom", password = "new" }));
            Assert.True(BLL.User.Login("tom", "new"));
            Assert.False(BLL.User.Login("tom", "abc"));
            Assert.False(BLL.User.updatePwdByName(new Userreg { name = "nobody", password = "new" }));
        }
    }
}
