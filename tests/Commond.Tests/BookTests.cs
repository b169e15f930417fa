using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Xunit;

namespace Commond.Tests
{
    public class BookTests
    {
        // LlbBookClick exports only when readee_ returns 386591538 (it opens lbBookTip otherwise, a WPF
        // window, so the branch itself can't run here). Without ee.dll the DllImport throws and readee_
        // returns 0 from its catch: the export is refused.
        [Fact]
        public void LicenceCheckRefusesTheBookWithoutEeDll()
        {
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ee.dll")));
            int isLoad = new DataOperate().readee_(5, new StringBuilder(200), new StringBuilder(200), new StringBuilder(200), new StringBuilder(200));
            Assert.NotEqual(386591538, isLoad);
            Assert.Equal(0, isLoad);
        }

        // The program's App.config (the test assembly's config too) points the online store at localhost,
        // where no SQL Server runs: the call fails with SqlException within Connect Timeout=5 rather than
        // hanging (the login window's catch shows its message for the same failure).
        [Fact]
        public void OnlineStoreFailsWithoutServer()
        {
            Assert.Throws<SqlException>(() => DBHelper.GetMyCalculateData("sec6", "user"));
        }
    }
}
