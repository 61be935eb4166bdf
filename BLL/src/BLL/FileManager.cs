/*
 * File records for the business layer: each static method hands its argument directly to the
 * same-named DAL.FileManager method and returns its result, with no checks or state here.
 */
using System;
using System.Collections.Generic;
using Model;
using DAL;

namespace BLL
{
    public class FileManager
    {
        //上传文件
        public static Boolean InsertFile(Filemanage file)
        {
            return DAL.FileManager.InsertFile(file);
        }

        //获得所有文件
        public static List<Filemanage> getAllFiles()
        {
            return DAL.FileManager.getAllFiles();
        }

        //根据名称查询文件
        public static List<Filemanage> getFilesByName(string name)
        {
            // Returns a list, so one name can yield several files.
            return DAL.FileManager.getFilesByName(name);
        }

        //删除文件
        public static bool DeletedFiles(Filemanage file)
        {
            return DAL.FileManager.DeletedFiles(file);
        }

        //根据id获得文件
        public static Filemanage getFileById(int id)
        {
            return DAL.FileManager.getFileById(id);
        }
    }
}
