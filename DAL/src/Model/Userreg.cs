/*
 * LINQ to SQL mapping of the user table, keyed by name. Every column is a string, even userlevel
 * and spacesize, which the tests fill with digits. After insert, the tests expect password to
 * differ from the plain text given.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// 用户表
    /// </summary>
    [Table]
    public class Userreg
    {
        [Column(IsPrimaryKey = true)]
        public string name { get; set; }
        [Column]
        public string password { get; set; }
        [Column]
        public string phone { get; set; }
        [Column]
        public string address { get; set; }
        [Column]
        public string email { get; set; }
        [Column]
        public string sex { get; set; }
        [Column]
        public string homepage { get; set; }
        [Column]
        public string jihuo { get; set; }
        [Column]
        public string realname { get; set; }
        [Column]
        public string userlevel { get; set; }
        [Column]
        public string spacesize { get; set; }
    }
}
