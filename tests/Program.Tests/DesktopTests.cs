using System.IO;
using com.jalvanix.ixritec.cpfcef;
using QuanoTec.AppTools;
using QuanoTec.FormLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The desktop designer (QuanoTec.FormLib) through the models its windows bind, and the
    /// printer helper the print windows call.
    /// </summary>
    public class DesktopTests
    {
        /// <summary>
        /// 新建项目: MainWin opens the project editor with FormStatus.Add, and the model's create
        /// path (ProjectModel checks FormStatus.New) ties the database name and SQLite file to
        /// the project name.
        /// </summary>
        [Fact]
        public void NewProjectTakesTheCreatePath()
        {
            var model = new ProjectModel { Formstatus = FormStatus.Add };
            model.Name = "shop";
            model.setDefaultDbSqlite();

            Assert.Equal("shop", model.MainBusDbName);
            Assert.Equal("shop.db", model.busDataSource);
        }

        /// <summary>
        /// 修改项目: in Modify the database name stays as loaded while the SQLite file still
        /// follows the name.
        /// </summary>
        [Fact]
        public void EditedProjectKeepsItsDatabaseName()
        {
            var model = new ProjectModel { Formstatus = FormStatus.Modify };
            model.Name = "shop";
            model.MainBusDbName = "shop_old";
            model.setDefaultDbSqlite();

            Assert.Equal("shop_old", model.MainBusDbName);
            Assert.Equal("shop.db", model.busDataSource);
        }

        /// <summary>
        /// This machine has no printer and no print system: no names, no default, and nothing
        /// is sent.
        /// </summary>
        [Fact]
        public void PrinterHelperOnAMachineWithNoPrinter()
        {
            Assert.Empty(PrinterHelper.GetPrinterNames());
            Assert.Equal("", PrinterHelper.GetDeaultPrinterName());

            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "hello");
                Assert.False(PrinterHelper.SendFileToPrinter("Microsoft XPS Document Writer", file, "task1"));
                Assert.False(PrinterHelper.SendFileToPrinter("", file));
                Assert.False(PrinterHelper.SendStringToPrinter("Microsoft XPS Document Writer", "hello"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
