/*
 * LINQ to SQL mapping of the file table; the database assigns id on insert.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// 文件表，id 由数据库生成
    /// </summary>
    [Table]
    public class Filemanage
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int id { get; set; }
        [Column]
        public string name { get; set; }
    }
}
