/*
 * Checks BLL.FileManager on a fresh database that holds one file, a.txt. The tests cover inserting
 * with a database-given id, listing, finding by name, deleting by id and reading by id. They also
 * check the exact JSON that DataHelper.ObjToJson writes for a file list and for a status.
 */
using System.Linq;
using Common;
using Model;
using Xunit;

namespace Tests
{
    public class FileManagerTests : Database
    {
        private readonly Filemanage a = new Filemanage { name = "a.txt" };

        public FileManagerTests()
        {
            // The tests read a.id afterwards, so InsertFile must write the generated id back into
            // this object.
            BLL.FileManager.InsertFile(a);
        }

        [Fact]
        public void InsertFile_stores_the_file_under_an_id_from_the_database()
        {
            var b = new Filemanage { name = "b.jpg" };
            Assert.True(BLL.FileManager.InsertFile(b));
            // Ids are consecutive on the fresh table: if a got 1, b gets 2.
            Assert.Equal(a.id + 1, b.id);
            Assert.Equal("b.jpg", BLL.FileManager.getFileById(b.id).name);
        }

        [Fact]
        public void getAllFiles_lists_every_file()
        {
            BLL.FileManager.InsertFile(new Filemanage { name = "b.jpg" });
            Assert.Equal(new[] { "a.txt", "b.jpg" }, BLL.FileManager.getAllFiles().Select(f => f.name).OrderBy(n => n));
        }

        [Fact]
        public void getFilesByName_finds_only_files_of_that_name()
        {
            BLL.FileManager.InsertFile(new Filemanage { name = "a.txt" });
            BLL.FileManager.InsertFile(new Filemanage { name = "b.jpg" });
            Assert.Equal(new[] { "a.txt", "a.txt" }, BLL.FileManager.getFilesByName("a.txt").Select(f => f.name));
        }

        [Fact]
        public void DeletedFiles_removes_the_file_with_that_id_only()
        {
            // Only the id is set, so deletion goes by id alone; the second call finds no row and
            // gives false.
            Assert.True(BLL.FileManager.DeletedFiles(new Filemanage { id = a.id }));
            Assert.Empty(BLL.FileManager.getAllFiles());
            Assert.False(BLL.FileManager.DeletedFiles(new Filemanage { id = a.id }));
        }

        [Fact]
        public void getFileById_reads_that_file()
        {
            BLL.FileManager.InsertFile(new Filemanage { name = "b.jpg" });
            Assert.Equal("a.txt", BLL.FileManager.getFileById(a.id).name);
        }

        [Fact]
        public void ObjToJson_writes_a_file_list_and_a_status()
        {
            // The expected text fixes the property order as id then name, with no spaces, and
            // AjaxStatu.ok written as the number 1.
            Assert.Equal("[{\"id\":" + a.id + ",\"name\":\"a.txt\"}]", DataHelper.ObjToJson(BLL.FileManager.getAllFiles()));
            Assert.Equal("{\"statu\":1}", DataHelper.ObjToJson(new { statu = AjaxStatu.ok }));
        }
    }
}
