using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.LoggingTools
{
    public class EventLoggingDSTests
    {
        [Fact]
        public void CountsEventsBySeverityWhateverNameTheCallerUses()
        {
            EventLoggingDSFunctions elf = new EventLoggingDSFunctions("Exporter", true, false, false);
            elf.AddEvent(SeverityLevel.Error, "no printer", "Print");
            elf.AddEvent(SeverityLevel.ERROR, "no folder");
            elf.AddEvent(new SeverityLevel?(SeverityLevel.Info), "started");
            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, "stopped", "Run", "stack");

            EventLoggingDS ds = elf.EventLoggingDS;
            Assert.Equal(2, ds.GetEventCount(SeverityLevel.Error));
            Assert.Equal(1, ds.GetEventCount(SeverityLevel.Information));
            Assert.Single(elf.FindEventRowsBySeverity(SeverityLevel.Fatal));
            EventLoggingDS.EventRow[] rows = ds.Event.ToArray();
            Assert.Equal("Exporter", rows[1].Source);
            Assert.Equal(SeverityLevel.Critical, rows[3].SeverityRow.LevelValueEnum);
            Assert.Equal(Environment.UserName, rows[3].UserName);
            Assert.True(rows[0].IsNull("UserName"));
        }

        [Fact]
        public void SavedLogReadsBackAfterEventsAlreadyHeldAndMergesAndCopies()
        {
            EventLoggingDSFunctions service = new EventLoggingDSFunctions("Service");
            service.AddEvent(SeverityLevel.Warning, "slow <db> & \"disk\"", "Db");
            string file = Path.GetTempFileName();
            try
            {
                service.EventLoggingDS.SaveToXMLFile(file, false);
                EventLoggingDSFunctions client = new EventLoggingDSFunctions("Client");
                client.AddEvent(SeverityLevel.Info, "calling");

                client.EventLoggingDS.FromXML(File.ReadAllText(file), false);

                Assert.Equal(new[] { "calling", "slow <db> & \"disk\"" }, client.EventLoggingDS.Event.Select(r => r.Message).ToArray());
                Assert.Equal(SeverityLevel.Warning, client.EventLoggingDS.Event[1].SeverityRow.LevelValueEnum);

                client.EventLoggingDS.Merge(service.EventLoggingDS, false);
                EventLoggingDS copy = (EventLoggingDS)client.EventLoggingDS.Copy();
                Assert.Equal(2, copy.GetEventCount(SeverityLevel.Warning));
                Assert.Equal(3, copy.Event.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SavesEventsAsWorkbook()
        {
            EventLoggingDSFunctions log = new EventLoggingDSFunctions("Exporter");
            log.AddEvent(SeverityLevel.Error, "a < b", "Pdf");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                log.EventLoggingDS.SaveToExcelFile(file, true, null);
                log.EventLoggingDS.SaveToExcelFile(file);
                Assert.Throws<IOException>(() => log.EventLoggingDS.SaveToExcelFile(file, false));

                using (ZipArchive zip = ZipFile.OpenRead(file))
                using (StreamReader r = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
                {
                    string sheet = r.ReadToEnd();
                    Assert.Contains("<t>Message</t>", sheet);
                    Assert.Contains("<t>Error</t>", sheet);
                    Assert.Contains("<t>a &lt; b</t>", sheet);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
