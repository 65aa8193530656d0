using System;
using System.IO;
using System.Reflection;
using TELBEZO.CIM.SuitesData;
using Xunit;

namespace TELBEZO.Tests.Licensing
{
    /// <summary>
    /// The suite data the Civil 3D licensing reads (product licence name, version, licensing
    /// types, free buttons) comes from an encrypted, compressed _Suites.dat in the suite folder.
    /// </summary>
    public class SuitesDataTests : IDisposable
    {
        private const string Key = "<AUTHORIZATION_KEY>";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "suites-" + Guid.NewGuid());

        public SuitesDataTests()
        {
            Directory.CreateDirectory(folder);
            var ds = new SuitesDataDS();
            ds.Schema.AddSchemaRow(1);
            var suite = ds.Suite.AddSuiteRow(1, "Suite for Civil 3D", 4711, "suitelic", "2024", 2022, 2024, 99, "11;12", "Suite", "Guide.pdf", true, true, false);
            var free = ds.RibbonItem.AddRibbonItemRow("FREEBTN", true);
            var paid = ds.RibbonItem.AddRibbonItemRow("PAIDBTN", false);
            ds.SuiteRibbonItem.AddSuiteRibbonItemRow(suite, free);
            ds.SuiteRibbonItem.AddSuiteRibbonItemRow(suite, paid);
            // The DAL's own writer makes the file its reader takes apart.
            var dal = new SuitesDataDAL(Key, folder);
            typeof(SuitesDataDAL).GetMethod("SaveEncryptedToFile", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dal, new object[] { ds, Path.Combine(folder, "_Suites.dat") });
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch { }
        }

        [Fact]
        public void SuiteLicensingDataIsReadFromTheSuitesFile()
        {
            var dal = new SuitesDataDAL(Key, folder);

            Assert.Equal("Suite for Civil 3D", dal.GetSuiteDisplayName());
            Assert.Equal(4711, dal.GetSuiteProductLicenseID());
            Assert.Equal("suitelic", dal.GetSuiteProductLicenseName());
            Assert.Equal("2024", dal.GetSuiteProductLicenseVersion());
            Assert.Equal(99L, dal.GetSuiteProductMaxCivil3DVersionProductID());
            Assert.True(dal.GetSuiteSupportsFloatingLicensing());
            Assert.False(dal.GetSuiteSupportsTrialLicensing());
            Assert.True(dal.GetSuiteButtonIsFreeTool("FREEBTN"));
            Assert.False(dal.GetSuiteButtonIsFreeTool("PAIDBTN"));
        }

        [Fact]
        public void UnknownButtonWrongKeyAndMissingDataAreRefused()
        {
            Assert.Throws<Exception>(() => new SuitesDataDAL(Key, folder).GetSuiteButtonIsFreeTool("NOBUTTON"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new SuitesDataDAL("wrong key", folder));

            string empty = Path.Combine(folder, "empty");
            Directory.CreateDirectory(empty);
            Assert.Throws<FileNotFoundException>(() => new SuitesDataDAL(Key, empty).Load());
        }
    }
}
