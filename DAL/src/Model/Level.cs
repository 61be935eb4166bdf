/*
 * LINQ to SQL mapping of a table that holds only a name key.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// 用户权限表
    /// </summary>
    [Table]
    public class Level
    {
        [Column(IsPrimaryKey = true)]
        public string name { get; set; }
    }
}
