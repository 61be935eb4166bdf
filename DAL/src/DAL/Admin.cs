/*
 * Reads and writes administrator rows in the adminreg table. Each static method opens its own
 * NetDiskDataContext, so calls share no state and need no particular order. Passwords are hashed
 * with Password.Hash before they are stored and are checked with Password.Verify at login. Rows
 * are looked up by name. The write methods catch any exception and return false, while
 * getAdminByName lets a missing name surface as the exception thrown by First.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace DAL
{
    public  class Admin
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static bool Login(string name, string pwd)
        {
            NetDiskDataContext ndc = new NetDiskDataContext();

            // Only the name filter runs as a database query. AsEnumerable moves the
            // Password.Verify check into memory, because that call cannot be translated to SQL,
            // and each row with this name is then verified against the given plain password.
            var admins = ndc.adminreg.Where(admin => name == admin.name).AsEnumerable().Where(admin => Password.Verify(pwd, admin.password));
            // Login succeeds when at least one row with the name also verifies; an unknown name
            // gives zero rows and false.
            if (admins.Count() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检查用名户名是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool CheckUserName(string name)
        {
            NetDiskDataContext ndc = new NetDiskDataContext();

            // True means the name is already taken, so a caller registering a new admin should
            // treat true as a conflict.
            int n = ndc.adminreg.Where(user => user.name == name).Count();
            if (n > 0)
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public static bool InsertUser(Model.adminreg admin)
        {
            try
            {
                NetDiskDataContext ctx = new NetDiskDataContext();
                // The plain password on the caller's own object is replaced by its hash, so that
                // object holds the hash after the call.
                admin.password = Password.Hash(admin.password);
                ctx.adminreg.InsertOnSubmit(admin);
                ctx.SubmitChanges();
                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public static bool deleteAdminByName(Model.adminreg u)
        {
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();
                // Only u.name is used. First throws when no row matches, and the catch turns that
                // into false, just as it does for a failed delete.
                adminreg user = db.adminreg.Where(admin => admin.name == u.name).First();
                db.adminreg.DeleteOnSubmit(user);
                db.SubmitChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// 获取所有管理员
        /// </summary>
        /// <returns></returns>
        public static List<adminreg> getAllAdmin()
        {
            NetDiskDataContext db = new NetDiskDataContext();
            return db.adminreg.ToList();
        }
        /// <summary>
        /// 获取管理员信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Model.adminreg getAdminByName(string name)
        {
            NetDiskDataContext db = new NetDiskDataContext();
            // Unlike the try-wrapped methods, an unknown name makes First throw out to the caller.
            return db.adminreg.Where(admin => admin.name == name).First();
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public static bool updatePwdByName(Model.adminreg u)
        {
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();

                adminreg user = db.adminreg.Where(admin => admin.name == u.name).First();
                // u.password is taken as plain text and stored hashed.
                user.password = Password.Hash(u.password);
                db.SubmitChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// 修改管理员信息
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public static bool UpdateAdminByName(Model.adminreg u)
        {
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();

                adminreg user = db.adminreg.Where(admin => admin.name == u.name).First();
                // If the caller sends back the stored hash unchanged, the two values are equal and
                // the password is left as it is. Any other value is taken as a new plain password
                // and hashed. For example, a form that round-trips the hash keeps it, while typing
                // a new password replaces it.
                if (u.password != user.password)
                {
                    user.password = Password.Hash(u.password);
                }
                // The name is the lookup key and is never changed here. Each listed profile field
                // is copied over whatever its value, including null.
                user.phone = u.phone;
                user.address = u.address;
                user.email = u.email;
                user.sex = u.sex;
                user.homepage = u.homepage;
                user.realname = u.realname;
                user.qq = u.qq;
                db.SubmitChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
