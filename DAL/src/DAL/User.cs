/*
 * Wraps the NetDisk user table and its permission Level rows in static methods for login,
 * duplicate checks, inserts, lookups, deletes and updates. Every method opens its own
 * NetDiskDataContext, so calls share no state and each change is submitted on its own. Passwords
 * go through Password.Hash on insert and update, and Login checks them with Password.Verify. Users
 * and Level rows are handled by separate calls, and nothing here keeps the two in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;

namespace DAL
{ 
    /// <summary>
    /// 用户类
    /// </summary>
   public class User
    {
        /// <summary>
        /// 登陆功能
        /// </summary>
        /// <param name="name">用户名</param>
        /// <param name="pwd">密码</param>
        /// <returns>返回结果是否登陆成功</returns>
        public static bool Login(string name,string pwd)
        { 
          NetDiskDataContext db = new NetDiskDataContext();
          // Only the name filter runs in SQL. AsEnumerable pulls the matching rows into memory so
          // that Password.Verify, a .NET method LINQ to SQL cannot translate, is applied to each
          // row there.
          var user = (from u in db.Userreg where u.name == name select u).AsEnumerable().Where(u => Password.Verify(pwd, u.password));
          // One verified row is enough for success. With no row for the name, Count is zero and
          // the result is false.
          if (user.Count() > 0) 
          {
              return true;
          }
          return false;
        }
        /// <summary>
        /// 检测用户名是否重复
        /// </summary>
        /// <param name="name">输入的用户名</param>
        /// <returns>成功返回true</returns>
        public static bool CheckUserName(string name)
        {
            NetDiskDataContext db = new NetDiskDataContext();
            // True means at least one row already has this name, so true signals a duplicate.
            int count = db.Userreg.Where(user=>user.name==name).Count();
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检测注册邮箱是否重复
        /// </summary>
        /// <param name="email">输入的邮箱</param>
        /// <returns>成功返回true</returns>
        public static bool CheckUserEmail(string email)
        {
            NetDiskDataContext db = new NetDiskDataContext();
            // As with names, true means the email is already in use.
            int count = db.Userreg.Where(user => user.email == email).Count();
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 插入用户权限表
        /// </summary>
        /// <param name="level">权限实体类</param>
        public static bool InsertUserLevel(Level level)
        {
            // Any failure while submitting is swallowed and reported as false.
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();
                db.Level.InsertOnSubmit(level);
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {

                return false;
            }

        }
        /// <summary>
        /// 用户注册
        /// </summary>
        /// <param name="user">用户实体类</param>
        /// <returns>返回注册结果</returns>
        public static bool InsertUser(Userreg user)
        { 
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();
                // The caller's entity is changed in place before the insert, so the caller's
                // object keeps the hashed value even when SubmitChanges fails.
                user.password = Password.Hash(user.password);
                db.Userreg.InsertOnSubmit(user);
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                
                return false;
            }
        }

        /// <summary>
        /// 获取所有用户列表
        /// </summary>
        public static List<Userreg> getAllUser()
        {
           NetDiskDataContext db = new NetDiskDataContext();
           return db.Userreg.ToList();
        }

        /// <summary>
        /// 根据用户名获取用户信息
        /// </summary>
        public static Userreg getUserByName(string name)
        {
            NetDiskDataContext db = new NetDiskDataContext();
            // First throws when no user has this name, and nothing here catches that exception.
            var user = db.Userreg.Where(u => u.name == name).First();
            return user;
        }
        /// <summary>
        /// 根据用户名删除用户
        /// </summary>
        public static bool deleteUserByName(Userreg u)
        {
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();
                // Only the name of u is used. A missing name makes First throw, which the catch
                // turns into false.
                var user = db.Userreg.Where(
                    x => x.name == u.name).First();
                db.Userreg.DeleteOnSubmit(user);
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                 return false;
            }

        }
        /// <summary>
        /// 根据用户名删除用户权限
        /// </summary>
        public static bool deleteLevelByName(Level u)
        {
            NetDiskDataContext db = new NetDiskDataContext();
            // With no try block, a missing row or a failed submit throws to the caller, so this
            // method either returns true or throws.
            var level = db.Level.Where(
                x => x.name == u.name).First();
            db.Level.DeleteOnSubmit(level);
            db.SubmitChanges();
            return true;
        }
        /// <summary>
        /// 根据用户名修改用户信息
        /// </summary>
        public static bool UpdateUserByName(Userreg u)
        {
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();
                var user = db.Userreg.Where(
                    x => x.name == u.name).First();
                // A password equal to the stored value is kept as is, and any other value is
                // hashed as new. For example, passing back the stored string leaves it unchanged,
                // while passing new text stores its hash.
                if (u.password != user.password)
                {
                    user.password = Password.Hash(u.password);
                }
                // The fetched entity is tracked by db, so these assignments are what SubmitChanges
                // writes. The name itself is never changed.
                user.phone = u.phone;
                user.address = u.address;
                user.email = u.email;
                user.sex = u.sex;
                user.homepage = u.homepage;
                user.jihuo = u.jihuo;
                user.realname = u.realname;
                user.userlevel = u.userlevel;
                user.spacesize = u.spacesize;
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                
                return false;
            }

        }
        /// <summary>
        /// 用户修改密码
        /// </summary>
        /// <returns>返回处理结果，成功返回true，失败返回false</returns>
        public static bool updatePwdByName(Userreg u)
        {
            try
            {
                NetDiskDataContext db = new NetDiskDataContext();
                var user = db.Userreg.Where(
                    x => x.name == u.name).First();
                // Unlike UpdateUserByName, the incoming value is hashed without a comparison, so
                // passing the stored value would hash it a second time.
                user.password = Password.Hash(u.password);
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
