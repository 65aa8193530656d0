using System;
using System.Collections.Generic;
using TELBEZO.PAL.Models;
using Xunit;

namespace TELBEZO.Tests.Pal
{
    public class PalUpgraderTests
    {
        // The old session's folder separator is a hidden string; its stand-in text is "0".
        [Theory]
        [InlineData("srv0proj0model.rvt", "srv0proj")]
        [InlineData("0model.rvt", "0model.rvt")]
        [InlineData("model.rvt", "model.rvt")]
        public void SessionUpgradeDerivesTheCentralFolder(string centralFileName, string expectedPath)
        {
            var old = new LogDocSessionOldDTO { CentralFileName = centralFileName, UnPlacedSpaceCt = 2, UnenclosedSpaceCt = 5, HasClosed = false };
            Guid guid = Guid.NewGuid();

            LogDocSessionDTO upgraded = LogDocSessionUpgrader.Upgrade(old, guid);

            Assert.Equal(expectedPath, upgraded.CentralFilePath);
            Assert.Equal(guid, upgraded.ID);
            Assert.Equal(2, upgraded.UnPlacedSpaceCt);
            Assert.Equal(5, upgraded.UnenclosedSpaceCt);
            Assert.True(upgraded.Status);
        }

        [Fact]
        public void SessionUpgradeWithoutFolderPartThrowsForNullName()
        {
            Assert.Throws<NullReferenceException>(() => LogDocSessionUpgrader.Upgrade(new LogDocSessionOldDTO { CentralFileName = null }, Guid.NewGuid()));
        }

        [Fact]
        public void ShortBackupSessionUpgradeFillsTheMissingFields()
        {
            Guid id = Guid.NewGuid();
            // A backslash sends the name to the folder split, which cuts at the stand-in separator "0".
            var old = new LogDocSessionSBDTO { Id = id, CentralFileName = @"srv\proj0model.rvt", UserName = "jdoe", WorksetCt = 4 };

            LogDocSessionDTO upgraded = LogDocSessionSBUpgrader.Upgrade(old, Guid.NewGuid());

            Assert.Equal(id, upgraded.ID);
            Assert.Equal(@"srv\proj", upgraded.CentralFilePath);
            Assert.Null(upgraded.ProjectID);
            Assert.Equal(1, upgraded.CompanyID);
            Assert.Equal(4, upgraded.WorksetCt);
            Assert.Equal(0, upgraded.WorksetEditCt);
        }

        [Fact]
        public void ListUpgradeKeepsOrderAndTiesEachToTheSession()
        {
            Guid guid = Guid.NewGuid();
            var old = new List<LogWarningOldDTO>
            {
                new LogWarningOldDTO { Description = "first" },
                new LogWarningOldDTO { Description = "second" },
                new LogWarningOldDTO { Description = "first" }
            };

            List<LogWarningDTO> upgraded = LogWarningUpgrader.Upgrade(old, guid);

            Assert.Equal(new[] { "first", "second", "first" }, upgraded.ConvertAll(w => w.Description));
            Assert.All(upgraded, w => Assert.Equal(guid, w.DocSessionID));
            Assert.Empty(LogWarningUpgrader.Upgrade(new List<LogWarningOldDTO>(), guid));
            Assert.Throws<NullReferenceException>(() => LogWarningUpgrader.Upgrade(null, guid));
        }

        [Fact]
        public void SharedSummaryUpgradeStampsTheSummaryTime()
        {
            var taken = new DateTime(2024, 3, 5, 14, 7, 9, DateTimeKind.Utc);
            Guid guid = Guid.NewGuid();
            var old = new TELBEZO.PAL.Shared.LogSummaryDTO { SummaryDateTime = taken, ViewCt = 12, WarningCt = 3 };

            var upgraded = TELBEZO.PAL.Shared.LogSummaryUpgrader.Upgrade(old, guid);

            Assert.Equal(guid, upgraded.DocSessionId);
            Assert.Equal(new DateTimeOffset(taken), upgraded.LogDate);
            Assert.Equal(12, upgraded.ViewCt);
            Assert.Equal(0, upgraded.WarningTypeCt);
        }
    }
}
