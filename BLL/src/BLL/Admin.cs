/*
 * Administrator operations for the business layer: every static method forwards its arguments
 * unchanged to the same-named method on DAL.Admin and returns that result as is. No state is kept
 * and nothing is validated here, so checks such as CheckUserName must be called separately before
 * InsertUser.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
    public class Admin
    {        
        //管理员登录功能          
        public static Boolean Login(String name, String pwd)
        {
            return DAL.Admin.Login(name,pwd);
        }

        //检查用户名是否重复
        public static Boolean CheckUserName(String name)
        {
            return DAL.Admin.CheckUserName(name);
        }

        //增加管理员信息方法
        public static Boolean InsertUser(adminreg admin)
        {
            return DAL.Admin.InsertUser(admin);
        }

        //根据名称删除管理员方法
        public static Boolean deleteAdminByName(adminreg u)
        {
            // The whole adminreg object is passed down, and DAL decides which of its fields select
            // the record to delete.
            return DAL.Admin.deleteAdminByName(u);
        }

        //获得所有管理员方法
        public static List<adminreg> getAllAdmin()
        {
            return DAL.Admin.getAllAdmin();
        }

        //根据名称获得管理员方法
        public static adminreg getAdminByName(String name)
        {
            return DAL.Admin.getAdminByName(name);
        }

        //管理员信息修改
        public static Boolean UpdateAdminByName(adminreg u)
        {
            return DAL.Admin.UpdateAdminByName(u);
        }

        //根据名称更改管理员密码
        public static Boolean updatePwdByName(adminreg u)
        {
            return DAL.Admin.updatePwdByName(u);
        }
    }
}
