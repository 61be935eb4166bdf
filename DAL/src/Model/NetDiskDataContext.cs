/*
 * LINQ to SQL context over the four mapped tables, opened through SqlServer.SqlConnection; if
 * NetDiskConnectionString is missing from the config, the indexer gives null and the constructor
 * throws.
 */
using System.Configuration;
using System.Data.Linq;

namespace Model
{
    /// <summary>
    /// 网盘数据库，连接字符串取自配置文件的 NetDiskConnectionString
    /// </summary>
    public class NetDiskDataContext : DataContext
    {
        public NetDiskDataContext()
            : base(new SqlServer.SqlConnection(ConfigurationManager.ConnectionStrings["NetDiskConnectionString"].ConnectionString))
        {
        }

        public Table<adminreg> adminreg { get { return GetTable<adminreg>(); } }

        public Table<Userreg> Userreg { get { return GetTable<Userreg>(); } }

        public Table<Level> Level { get { return GetTable<Level>(); } }

        public Table<Filemanage> Filemanage { get { return GetTable<Filemanage>(); } }
    }
}
