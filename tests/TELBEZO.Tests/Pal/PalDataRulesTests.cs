using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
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
        private static object CallCommon(string name, params object[] args)
        {
            MethodInfo method = typeof(DbConnection).Assembly.GetType("TELBEZO.PAL.DAL.Common")
                .GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static DateTime DateRange(string range, out DateTime end)
        {
            object[] args = { range, null };
            var start = (DateTime)CallCommon("GetDateRange", args);
            end = (DateTime)args[1];
            return start;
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
        public void TodayThisWeekAndThisMonthStartAtTheirOwnStart_InBothHelpers()
        {
            DateTime utc = DateTime.UtcNow.Date;
            DateTime weekStart = utc.AddDays(-(int)utc.DayOfWeek), monthStart = utc.AddDays(1 - utc.Day);

            Assert.Equal(DateTime.Today, DateRange("today", out _));
            Assert.Equal(weekStart, DateRange("thisweek", out _));
            Assert.Equal(monthStart, DateRange("thismonth", out DateTime monthEnd));
            Assert.Equal(monthStart.AddMonths(1).AddDays(-1), monthEnd);
            Assert.Equal(DateTime.Today, CallCommon("GetStartDate", "today"));
            Assert.Equal(weekStart, CallCommon("GetStartDate", "ThisWeek"));
            Assert.Equal(monthStart, CallCommon("GetStartDate", "thismonth"));
        }

        [Fact]
        public void EndOfMonthIsTheMonthsLastDay_FromAnyDayOfIt()
        {
            Assert.Equal(new DateTime(2024, 3, 31), CallCommon("EndOfMonth", new DateTime(2024, 3, 15, 9, 30, 0)));
            Assert.Equal(new DateTime(2024, 2, 29), CallCommon("EndOfMonth", new DateTime(2024, 2, 1)));
        }

        [Fact]
        public void AllTimeStartsAt2016_AndAnUnknownRangeQueriesNothing()
        {
            Assert.Equal(new DateTime(2016, 1, 1), DateRange("alltime", out _));
            Assert.Throws<NullReferenceException>(() => DateRange(null, out _));

            // An unknown range comes back empty before the database is asked; a known one goes on to it.
            const string noDatabase = "this is no connection string";
            Assert.Empty(new LogSessionRepository().GetLastByDateRangeAsync(noDatabase, 1, "fortnight").Result);
            Assert.Empty(new LogSessionRepository().GetByDateRangeAsync(noDatabase, 1, "fortnight").Result);
            Assert.ThrowsAny<Exception>(() => new LogSessionRepository().GetLastByDateRangeAsync(noDatabase, 1, "today").Result);
            Assert.ThrowsAny<Exception>(() => new LogSessionRepository().GetByDateRangeAsync(noDatabase, 1, "today").Result);
        }

        [Fact]
        public void SchemaVersionFailureReportsClassMethodAndProcedure()
        {
            Exception failed = Assert.ThrowsAny<Exception>(() => new SchemaDataRepository().GetSchemaVersionAsync("this is no connection string").GetAwaiter().GetResult());

            Assert.StartsWith("Class:DataRepository, Method:GetSchemaVersionAsync, Parameters:SchemaGet, Exception:", failed.Message);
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
        public void CompanyFieldsAreMappedNewEventsGetOwnKeysAndANullUserNameClearsTheFilter()
        {
            var builder = new System.Data.Entity.DbModelBuilder();
            builder.Entity<Company>();
            var company = builder.Build(new System.Data.Entity.Infrastructure.DbProviderInfo("System.Data.SqlClient", "2008"))
                .StoreModel.EntityTypes.Single(e => e.Name == "Company");
            Assert.Contains(company.Properties, p => p.Name == "Name");
            Assert.Contains(company.Properties, p => p.Name == "Email");

            Assert.NotEqual(new LogEvent().ID, new LogEvent().ID);
            Assert.Null(new LogQueryParams { UserName = null }.UserName);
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
        public void LoggerFallsBackToItsDefaultFolderWhenTheGivenOneCannotBeMade()
        {
            string file = Path.GetTempFileName();
            try
            {
                var logger = new TELBEZO.PAL.CommonSettings.PALLogger("key", Path.Combine(file, "logs"), 14, true);
                Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PAL_AMI"), logger.ActualPath);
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

        // Stands in for the database: the sessions query answers the given number of rows.
        private class FetchedSessions : LogDocSessionRepository, ILogDocSessionRepository
        {
            public int Rows;

            public new Task<IList<LogDocSession>> GetByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to)
            {
                return Task.FromResult<IList<LogDocSession>>(Enumerable.Range(0, Rows).Select(i => new LogDocSession { ID = Guid.NewGuid() }).ToList());
            }
        }

        [Theory]
        [InlineData(3, 3)]
        [InlineData(1, 2)]
        public void SessionsByDatesAreReturnedAsFetched_PaddedOnlyUpToTwo(int rows, int expected)
        {
            var bll = new LogTableBLL(null);
            typeof(LogTableBLL).GetField("logDocSessionRepository", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bll, new FetchedSessions { Rows = rows });

            IList<LogDocSession> sessions = bll.GetLogByDates("db", 4, new DateTime(2024, 3, 1), new DateTime(2024, 3, 8)).Result;

            Assert.Equal(expected, sessions.Count);
            Assert.DoesNotContain(sessions, s => s.ID == Guid.Empty);
        }
    }
}
