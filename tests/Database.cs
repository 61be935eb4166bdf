using System.IO;
using Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // every test starts on a fresh NetDisk.db made from the shipped schema
    public abstract class Database
    {
        /// <summary>
        /// Every test uses the same NetDisk.db file, which is why test parallelization is disabled
        /// above.
        /// </summary>
        protected Database()
        {
            // File.Delete does not throw when the file is missing.
            File.Delete("NetDisk.db");
            // The whole schema script is sent as a single command.
            new NetDiskDataContext().ExecuteCommand(File.ReadAllText("NetDisk.sql"));
        }
    }
}
