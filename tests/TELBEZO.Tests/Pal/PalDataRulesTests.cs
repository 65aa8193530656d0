using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using AutoMapper;
using TELBEZO.PAL.BLL;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Models;
using Xunit;

namespace TELBEZO.Tests.Pal
{
    public class PalDataRulesTests
    {
        // The data layer's date helpers are internal; the repositories call them before any query.
        private static DateTime DateRange(string range, out DateTime end)
        {
            MethodInfo method = typeof(DbConnection).Assembly.GetType("TELBEZO.PAL.DAL.Common")
                .GetMethod("GetDateRange", BindingFlags.Static | BindingFlags.NonPublic);
            object[] args = { range, null };
            try
            {
                var start = (DateTime)method.Invoke(null, args);
                end = (DateTime)args[1];
                return start;
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        [Theory]
        [InlineData("last30", -30)]
        [InlineData("LAST90", -90)]
        [InlineData("last180", -180)]
        public void DaysBackRangesEndJustAfterNow(string range, int days)
        {
            DateTime start = DateRange(range, out DateTime end);

            Assert.Equal(DateTime.Today.AddDays(days), start);
            Assert.InRange((end - DateTime.UtcNow).TotalSeconds, 100, 121);
        }

        [Fact]
        public void AllTimeStartsAt2016AndUnknownRangesAreAFourMinuteWindow()
        {
            Assert.Equal(new DateTime(2016, 1, 1), DateRange("alltime", out _));

            DateTime start = DateRange("fortnight", out DateTime end);
            Assert.Equal(240, (end - start).TotalSeconds, 0);
            Assert.InRange((DateTime.UtcNow - start).TotalSeconds, 100, 121);

            Assert.Throws<NullReferenceException>(() => DateRange(null, out _));
        }

        [Fact]
        public void ProcedureTextNamesTheParametersAndEscapesTheName()
        {
            var parameters = new[] { new SqlParameter("@CompanyID", SqlDbType.Int), new SqlParameter("@DateRange", SqlDbType.DateTime) };

            Assert.Equal("EXEC [telbezo_portal].[dbo].[spGet] @CompanyID, @DateRange",
                GenericDataRepository<LogEvent>.GenerateCommandText("spGet", parameters));
            Assert.Equal("EXEC [telbezo_portal].[dbo].[a]]; DROP TABLE x] ",
                GenericDataRepository<LogEvent>.GenerateCommandText("a]; DROP TABLE x", new SqlParameter[0]));
        }

        [Fact]
        public void MapperProfileCarriesSessionsAndSettingsBothWays()
        {
            IMapper mapper = new MapperConfiguration(cfg => cfg.AddProfile<PALMapperProfile>()).CreateMapper();
            var session = new LogDocSession { ID = Guid.NewGuid(), CompanyID = 4, UserName = "jdoe", CentralFileName = "model.rvt", WorksetCt = 6, UnPlacedSpaceCt = 2, HasClosed = false };

            LogDocSessionDTO dto = mapper.Map<LogDocSessionDTO>(session);
            LogDocSession back = mapper.Map<LogDocSession>(dto);

            Assert.Equal(session.ID, dto.ID);
            Assert.Equal("jdoe", dto.UserName);
            Assert.Equal(6, dto.WorksetCt);
            Assert.False(dto.HasClosed);
            Assert.Equal(session.ID, back.ID);
            Assert.Equal(2, back.UnPlacedSpaceCt);

            var setting = mapper.Map<LogSetting>(new LogSettingDTO { CompanyID = 9, LogAddIns = true, LogPrinting = false });
            Assert.Equal(9, setting.CompanyID);
            Assert.True(setting.LogAddIns);
            Assert.False(setting.LogPrinting);
        }

        [Fact]
        public void ServiceSettingsRoundTripThroughTheirFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "_" + PALDataServiceSettings.SERVICE_SETTINGS_SHORT_FILENAME);
            try
            {
                PALDataServiceSettings defaults = PALDataServiceSettings.Load(file);
                Assert.Equal(14, defaults.DeleteLogFilesOlderThanDays);
                Assert.True(defaults.LogErrorsOnly);

                var settings = new PALDataServiceSettings { MSSQLDatabaseConnectionString = "Server=127.0.0.1,1;Database=Pal", LogErrorsOnly = false, DeleteLogFilesOlderThanDays = 3 };
                settings.Save(file);
                PALDataServiceSettings read = PALDataServiceSettings.Load(file);

                Assert.Equal("Server=127.0.0.1,1;Database=Pal", read.MSSQLDatabaseConnectionString);
                Assert.False(read.LogErrorsOnly);
                Assert.Equal(3, PALDataServiceSettings.FromXML(read.ToXML()).DeleteLogFilesOlderThanDays);
                Assert.Throws<ArgumentNullException>(() => PALDataServiceSettings.FromXML(" "));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ConnectionTestReportsWhyItFailed()
        {
            var connection = new ConnectionBLL();

            Assert.StartsWith("Unable to connect: ", connection.TestConnection("this is no connection string"));
            Assert.StartsWith("Database connection error (", connection.TestConnection("Server=127.0.0.1,1;Database=Pal;Connect Timeout=1"));
            Assert.Equal(3, connection.GetRequiredSchemaVersion());
        }
    }
}
