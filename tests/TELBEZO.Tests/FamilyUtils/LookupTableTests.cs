using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using TELBEZO.Revit.FamilyUtils;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.FamilyUtils
{
    /// <summary>
    /// Lookup (size) tables of a stand-in family document. The library's key is a hidden string, so the import begins
    /// behind the check (the flag set by reflection); the host version it checks is a hidden string too, so the document's
    /// application reports that string's stand-in text.
    /// </summary>
    [Collection("Revit")]
    public class LookupTableTests : IDisposable
    {
        private static readonly FieldInfo AuthorizedFlag = typeof(Authorization).GetField("isAuthorized", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "lookup_" + Guid.NewGuid().ToString("N"));

        public LookupTableTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        private Document Box()
        {
            string copy = Path.Combine(_dir, "Box.rfa");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "FamilyUtils", "Box.rfa"), copy, true);
            return Document.Open(copy, new Autodesk.Revit.ApplicationServices.Application("3612"));
        }

        private string Csv(string name, params string[] lines)
        {
            string file = Path.Combine(_dir, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void LookupTables_AreRefused_WithoutTheKey()
        {
            AuthorizedFlag.SetValue(null, false);
            Assert.ThrowsAny<Exception>(() => new LookupTableFunctions("not the key", Box()));
            Assert.ThrowsAny<Exception>(() => new LookupTableFunctions());
        }

        [Fact]
        public void ImportLookupTable_AddsOrReplacesTheTableNamedAfterTheFile_AndRefusesABadHeader()
        {
            AuthorizedFlag.SetValue(null, true);
            var tables = new LookupTableFunctions();
            Document box = Box();
            var elf = new EventLoggingDSFunctions("lookup tests");
            string pipe = Csv("Pipe.csv", ",Width##length##feet,Height##length##feet", "Small,1,0.5", "Large,3,1.5");
            string bad = Csv("Bad.csv", ",Width##colour##none", "Small,1");
            bool changed = false;
            using (var transaction = new Transaction(box, "lookup tables"))
            {
                transaction.Start();
                tables.ImportLookupTable(box, pipe, ref changed, elf);
                Assert.True(changed);
                tables.ImportLookupTable(box, pipe, ref changed, elf);

                changed = false;
                tables.ImportLookupTable(box, bad, ref changed, elf);
                Assert.False(changed);
                transaction.Commit();
            }

            Assert.Equal(new[] { "Pipe" }, tables.GetAllLookupTableNames(box));
            Assert.NotNull(tables.GetLookupTable(box, "Pipe"));
            string[] events = elf.EventLoggingDS.Event.Select(e => e.Message).ToArray();
            Assert.Equal(4, events.Length);
            Assert.StartsWith("NOTE: Although the Lookup Table Pipe was successfully overwritten", events[2]);
            Assert.Contains("which contains an invalid header Width##colour##none", events[3]);

            string exported = Path.Combine(_dir, "Exported.csv");
            tables.ExportLookupTable(box, "Pipe", exported, elf);
            Assert.Equal(File.ReadAllLines(pipe), File.ReadAllLines(exported));
        }

        [Fact]
        public void DeleteLookupTable_RemovesTheTable_AndOnlyLogsANameNotThere()
        {
            AuthorizedFlag.SetValue(null, true);
            var tables = new LookupTableFunctions();
            Document box = Box();
            var elf = new EventLoggingDSFunctions("lookup tests");
            bool changed = false;
            using (var transaction = new Transaction(box, "lookup tables"))
            {
                transaction.Start();
                tables.ImportLookupTable(box, Csv("Pipe.csv", ",Width##length##feet", "Small,1"), ref changed, elf, true);
                changed = false;
                tables.DeleteLookupTable(box, "Elbow", ref changed, elf);
                Assert.False(changed);
                tables.DeleteLookupTable(box, "Pipe", ref changed, elf);
                Assert.True(changed);
                transaction.Commit();
            }
            Assert.Empty(tables.GetAllLookupTableNames(box));
            Assert.Null(tables.GetLookupTable(box, "Pipe"));
        }
    }
}
