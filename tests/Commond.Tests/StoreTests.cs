/*
 * Exercises AppContext's store of saved section cases against a new SQLite file for each test. The
 * constructor sets an offline user with empty credentials and points SQLiteHelper.DbPath at a
 * unique temp file, so each test starts with no stored cases. Cases are built as Formed_O section
 * XML and wrapped in SqlXml, then saved, listed, reopened, updated and deleted per window type,
 * with return codes checked.
 */
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Xml;
using Commond.Entity;
using Xunit;
using static Commond.MajorClass.section;

namespace Commond.Tests
{
    /// <summary>
    /// Tests in the "store" collection run one at a time, since they share the static
    /// AppContext.User and DbPath.
    /// </summary>
    [Collection("store")]
    public class StoreTests
    {
        public StoreTests()
        {
            AppContext.User = new EntUser { Account = "", Password = "", IsOnline = false };
            // xUnit creates a new instance per test, so each test gets its own database file.
            SQLiteHelper.DbPath = Path.Combine(Path.GetTempPath(), "commond-test-" + System.Guid.NewGuid() + ".db");
        }

        static SqlXml Xml(string xml)
        {
            return new SqlXml(XmlReader.Create(new StringReader(xml)));
        }

        [Fact]
        public void SectionCaseIsSavedListedReopenedUpdatedAndDeleted()
        {
            // 圆管 D=100, t=5, as CircularTube's SaveCurData builds it
            string xml = new Formed_O(100, 5, "圆管").outOriData().xmlData();
            Assert.Equal(0, AppContext.SaveExample("case1", Xml(xml), "sec6"));
            // the same name in another window (type) is another case: the replace after code 1 updates by name and type
            Assert.Equal(0, AppContext.SaveExample("case1", Xml(xml), "sec7"));

            var listed = AppContext.GetList("sec6");
            Assert.Equal(new[] { "case1" }, listed.Select(c => c.Name));
            Assert.False(listed[0].IsNetData);

            var reopened = AppContext.GetListX(listed[0].ID);
            // The comparison uses SqlXml's Value for the same input rather than the raw string.
            Assert.Equal(Xml(xml).Value, reopened.Conetnts);
            Assert.Equal("圆管", new SecOriData(reopened.Conetnts).Sec_Name);

            string xml2 = new Formed_O(200, 8, "圆管").outOriData().xmlData();
            Assert.Equal(0, AppContext.UpdateExample("case1", Xml(xml2), "sec6", "1"));
            Assert.Equal(Xml(xml2).Value, AppContext.GetListX(listed[0].ID).Conetnts);

            // With false passed, deleting this local case returns 1.
            Assert.Equal(1, AppContext.DeleteExample(listed[0].ID, false));
            Assert.Empty(AppContext.GetList("sec6"));
        }

        [Fact]
        public void SameNameAndEleventhCaseAreRefused()
        {
            string xml = new Formed_O(100, 5, "圆管").outOriData().xmlData();
            // Ten saves reach the limit for type sec6.
            for (int i = 0; i < 10; i++)
                Assert.Equal(0, AppContext.SaveExample("c" + i, Xml(xml), "sec6"));
            // A name already stored for the same type returns 1.
            Assert.Equal(1, AppContext.SaveExample("c3", Xml(xml), "sec6"));
            // An eleventh case for the type returns 2, and ShowMesage maps that code to the count
            // message.
            Assert.Equal(2, AppContext.SaveExample("c10", Xml(xml), "sec6"));
            Assert.Equal("数据库中算例数目多于10个\n", AppContext.ShowMesage(2));
        }
    }
}
