using System;
using System.IO;
using System.Text.RegularExpressions;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.LoggingTools
{
    public class LoggingFunctionsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "b1log_" + Guid.NewGuid().ToString("N"));

        public LoggingFunctionsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // As ProductStartup/LicensingClient set it up: stamped lines, and the old file replaced
        // by the first entry only.
        [Fact]
        public void WritesStampedLinesAndReplacesOldFileOnFirstEntryOnly()
        {
            string file = Path.Combine(_dir, "debug.log");
            File.WriteAllText(file, "from an earlier session" + Environment.NewLine);
            LoggingFunctions log = new LoggingFunctions("app", file, false)
            {
                LoggingType = LoggingType.File,
                PrependLogEntriesWithDateTimeStamp = true,
                DeleteExistingLogFileOnFirstLogEntry = true,
                AppendNewlineToLogEntries = true
            };

            log.AddToLog("first", false);
            log.AddToLog("second");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} first$"), lines[0]);
            Assert.EndsWith(" second", lines[1]);
        }

        [Fact]
        public void KeepsOldFileAndAddsNoStampOrNewlineUnlessAsked()
        {
            string file = Path.Combine(_dir, "plain.log");
            File.WriteAllText(file, "old;");
            LoggingFunctions log = new LoggingFunctions("app", LoggingType.ToFile, false) { LogFileName = file };

            log.AddToLog("a;");
            log.AddToLog("b;");

            Assert.Equal("old;a;b;", File.ReadAllText(file));
        }

        // The OS refuses to open the log path for writing (here: the path is a folder, which
        // is refused as "access denied" even to root).
        [Fact]
        public void FallsBackToUserTempFolderOnPermissionsError()
        {
            string refused = Path.Combine(_dir, "Revit_" + Guid.NewGuid().ToString("N") + ".log");
            Directory.CreateDirectory(refused);
            string fallback = Path.Combine(Path.GetTempPath(), Path.GetFileName(refused));
            LoggingFunctions log = new LoggingFunctions("app", refused, true)
            {
                OnPermissionsErrorWriteLogFileToUserTempFolder = true,
                AppendNewlineToLogEntries = true
            };
            try
            {
                log.AddToLog("entry");
                log.AddToLog("next");

                Assert.Equal(fallback, log.LogFileName);
                Assert.Equal(new[] { "entry", "next" }, File.ReadAllLines(fallback));
            }
            finally
            {
                File.Delete(fallback);
            }
        }

        [Fact]
        public void WithoutFallbackAFailedWriteThrowsOnlyWhenExceptionsAreAllowed()
        {
            string refused = Path.Combine(_dir, "refused.log");
            Directory.CreateDirectory(refused);

            new LoggingFunctions("app", refused, false).AddToLog("lost");
            Assert.Throws<UnauthorizedAccessException>(() => new LoggingFunctions("app", refused, true).AddToLog("lost"));
            Assert.Throws<UnauthorizedAccessException>(() => new LoggingFunctions("app", refused, false).AddToLog("lost", true));
        }
    }
}
