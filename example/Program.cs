/*
 * Runs the business layer once against the configured database. It registers an admin and a user,
 * tries a right and a wrong password for each, stores two files, reads one back by id, deletes it
 * and lists the rest, printing every result as JSON through Print.
 */
using System;
using Common;
using Model;

namespace Example
{
    // 网站页面的一次调用：注册管理员和用户并登录，上传、查找和删除文件，结果以 JSON 返回
    class Program
    {
        static void Main()
        {
            BLL.Admin.InsertUser(new adminreg { name = "admin", password = "123456" });
            BLL.User.InsertUser(new Userreg { name = "tom", password = "abc", email = "tom@disk.cn" });
            Print("admin login", BLL.Admin.Login("admin", "123456") ? AjaxStatu.ok : AjaxStatu.err);
            Print("admin wrong password", BLL.Admin.Login("admin", "654321") ? AjaxStatu.ok : AjaxStatu.err);
            Print("user login", BLL.User.Login("tom", "abc") ? AjaxStatu.ok : AjaxStatu.err);
            Print("user wrong password", BLL.User.Login("tom", "cba") ? AjaxStatu.ok : AjaxStatu.err);

            BLL.FileManager.InsertFile(new Filemanage { name = "a.txt" });
            BLL.FileManager.InsertFile(new Filemanage { name = "b.jpg" });
            // Takes the first match, so on a database that already holds b.jpg rows it may pick an
            // older one; an empty result makes [0] throw.
            Filemanage found = BLL.FileManager.getFilesByName("b.jpg")[0];
            Print("file by id", BLL.FileManager.getFileById(found.id));
            Print("delete b.jpg", BLL.FileManager.DeletedFiles(found) ? AjaxStatu.ok : AjaxStatu.err);
            Print("all files", new { statu = AjaxStatu.ok, data = BLL.FileManager.getAllFiles() });
        }

        static void Print(string what, object result)
        {
            Console.WriteLine(what + ": " + DataHelper.ObjToJson(result));
        }
    }
}
