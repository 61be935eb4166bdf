/*
 * Adds, lists, finds and removes rows of the Filemanage table, with each static method opening its
 * own NetDiskDataContext so that calls share no state. Insert and delete return false on any
 * exception, while getFileById lets a missing id surface as the exception thrown by First.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
namespace DAL
{
    public class FileManager
    {
        /// <summary>
        /// 添加文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static Boolean  InsertFile(Model.Filemanage file)
        {
            try
            {
                NetDiskDataContext ctx = new NetDiskDataContext();
                ctx.Filemanage.InsertOnSubmit(file);
                ctx.SubmitChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// 获取所有文件信息
        /// </summary>
        /// <returns></returns>
        public static List<Model.Filemanage> getAllFiles()
        {
            NetDiskDataContext ctx = new NetDiskDataContext();
            // Loads every row into memory with no filter or paging.
            return ctx.Filemanage.ToList();
        }
        /// <summary>
        /// 根据文件名获取所有文件信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<Model.Filemanage> getFilesByName(string name)
        {
            NetDiskDataContext ctx = new NetDiskDataContext();
            // Matches the whole name exactly, so every row with that name comes back and no match
            // gives an empty list.
            List<Model.Filemanage> files = ctx.Filemanage.Where(file=>file.name==name).ToList();
            return files;
        }
        public static Model.Filemanage getFileById(int id)
        {
            NetDiskDataContext ctx = new NetDiskDataContext();
            // First throws when no row has this id, and there is no catch here.
            Filemanage file = ctx.Filemanage.Where(f=>f.id==id).First();
            return file;
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool DeletedFiles(Filemanage file)
        {
            try
            {
                NetDiskDataContext ctx = new NetDiskDataContext();
                // Only file.id is used. The row is reloaded in this context because DeleteOnSubmit
                // needs an entity tracked by the same context. A missing id makes First throw,
                // which ends in false.
                Filemanage f = ctx.Filemanage.Where(files => files.id == file.id).First();
                ctx.Filemanage.DeleteOnSubmit(f);
                ctx.SubmitChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
