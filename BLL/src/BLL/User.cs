/*
 * User accounts and their Level records for the business layer: every static method passes its
 * argument unchanged to the matching DAL.User method and returns that result directly. Nothing is
 * checked or stored here, and user and level records are inserted and deleted through separate
 * calls that do not trigger each other.
 */
using System;
using System.Collections.Generic;
using Model;
using DAL;

namespace BLL
{
    public class User
    {
        //用户登录
        public static Boolean Login(String name, String pwd)
        {
            return DAL.User.Login(name, pwd);
        }

        //检查用户邮箱是否重复
        public static Boolean CheckUserEmail(String email)
        {
            return DAL.User.CheckUserEmail(email);
        }
 
        /// <summary>
        /// Checks whether the name is already taken, alongside the email check above.
        /// </summary>
        public static Boolean CheckUserName(String name)
        {
            return DAL.User.CheckUserName(name);
        }

        //增加用户信息 
        public static Boolean InsertUser(Userreg user)
        {
            return DAL.User.InsertUser(user);
        }

        /// <summary>
        /// Adds a Level record; InsertUser does not call this, so a caller that wants both records
        /// must invoke each.
        /// </summary>
        public static Boolean InsertUserLevel(Level level)
        {
            return DAL.User.InsertUserLevel(level);
        }

        //获得所有注册用户信息
        public static List<Userreg> getAllUser()
        {
            return DAL.User.getAllUser();
        }

        //根据名称查询用户
        public static Userreg getUserByName(String name)
        {
            return DAL.User.getUserByName(name);
        }

        //根据名称删除用户
        public static Boolean deleteUserByName(Userreg user)
        {
            return DAL.User.deleteUserByName(user);
        }

        /// <summary>
        /// Removes the Level record for the passed object, independently of deleteUserByName.
        /// </summary>
        public static Boolean deleteLevelByName(Level u)
        {
            return DAL.User.deleteLevelByName(u);
        }

        //用户信息修改
        public static Boolean UpdateUserByName(Userreg u)
        {
            return DAL.User.UpdateUserByName(u);
        }

        //根据名称修改用户密码
        public static Boolean updatePwdByName(Userreg u)
        {
            return DAL.User.updatePwdByName(u);
        }
    }
}
