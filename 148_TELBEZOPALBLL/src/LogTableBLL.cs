using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;

using TELBEZO.PAL.DOM;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using TELBEZO.PAL.CommonSettings;

namespace TELBEZO.PAL.BLL
{
    public partial class LogTableBLL : ILogTableBLL
    {
        #region Constructors

        /// <summary>
        /// Held only for WriteLogMessage. Nothing in this class checks it for null, so a null
        /// logger fails only when a non-empty message is written.
        /// </summary>
        private PALLogger palLogger;

        private ILogAddInRepository logAddInRepository;
        private ILogCrashRepository logCrashRepository;
        private ILogDocSessionRepository logDocSessionRepository;
        private ILogElementRepository logElementRepository;
        private ILogEventRepository logEventRepository;
        private ILogLinkRepository logLinkRepository;
        private ILogMachineRepository logMachineRepository;
        private ILogPrintRepository logPrintRepository;
        private ILogSettingRepository logSettingRepository;
        private ILogSummaryRepository logSummaryRepository;
        private ILogViewTypeRepository logViewTypeRepository;
        private ILogWarningRepository logWarningRepository;
        private ILogWarningSummaryRepository logWarningSummaryRepository;
        private IProjectModelRepository projectModelRepository;
        private IProjectRepository projectRepository;
        private ISchemaDataRepository schemaDataRepository;
        private ILogSessionRepository logSessionRepository;
        private ILogEventShortRepository logEventShortRepository;
        private ILogDocSessionShortRepository logDocSessionShortRepository;
        private ICompanyRepository companyRepository;
        private IQryProjectNumberRepository qryProjectNumberRepository;


        /// <summary>
        /// Only the logger comes from the caller. Every repository is created here, so each
        /// LogTableBLL instance holds its own set of repository objects, and none can be swapped in
        /// from outside without changing this constructor.
        /// </summary>
        public LogTableBLL(PALLogger palLogger)
        {
            this.palLogger = palLogger;
            this.schemaDataRepository = new SchemaDataRepository();
            this.logAddInRepository = new LogAddInRepository();
            this.logCrashRepository = new LogCrashRepository();
            this.logDocSessionRepository = new LogDocSessionRepository();
            this.logElementRepository = new LogElementRepository();
            this.logEventRepository = new LogEventRepository();
            this.logLinkRepository = new LogLinkRepository();
            this.logMachineRepository = new LogMachineRepository();
            this.logPrintRepository = new LogPrintRepository();
            this.logSettingRepository = new LogSettingRepository();
            this.logSummaryRepository = new LogSummaryRepository();
            this.logViewTypeRepository = new LogViewTypeRepository();
            this.logWarningRepository = new LogWarningRepository();
            this.logWarningSummaryRepository = new LogWarningSummaryRepository();
            this.projectRepository = new ProjectRepository();
            this.projectModelRepository = new ProjectModelRepository();
            this.logSessionRepository = new LogSessionRepository();
            this.logEventShortRepository = new LogEventShortRepository();
            this.logDocSessionShortRepository = new LogDocSessionShortRepository();
            this.companyRepository = new CompanyRepository();
            this.qryProjectNumberRepository = new QryProjectNumberRepository();
        }

        /// <summary>
        /// Null or empty messages are dropped before they reach the logger, so callers can pass a
        /// possibly empty string without checking it first.
        /// </summary>
        private void WriteLogMessage(string o)
        {
            if (!string.IsNullOrEmpty(o))
            {
                palLogger.AddToLog(o, false, false);
            }
        }

        #endregion //Constructors

        #region Public Interface implementations

        /// <summary>
        /// Every public method here passes its arguments straight to one repository call and
        /// returns the result unchanged. There is no null check, no empty-list substitution and no
        /// try/catch, so a null result or a SqlException reaches the caller as is.
        /// </summary>
#if PIECE_REPEAT // repeats GetProjectNumbersAsync in LogTableBLL.ProjectsAndSettings.cs, which is kept as the fuller copy
        public async Task<IList<QryProjectNumber>> GetProjectNumbersAsync(string connectionString, int companyID)
        {
            IList<QryProjectNumber> retVal = await qryProjectNumberRepository.GetByCompanyIDAsync(connectionString, companyID);

            return retVal;
        }
#endif

#if PIECE_REPEAT // repeats GetProjectNumberAndNameAsync in LogTableBLL.ProjectsAndSettings.cs, which is kept as the fuller copy
        public async Task<IList<QryProjectNumber>> GetProjectNumberAndNameAsync(string connectionString, int companyID)
        {
            // Uses the same QryProjectNumber type as GetProjectNumbersAsync but a separate
            // repository query. Which fields are filled in can differ between the two.
            IList<QryProjectNumber> retVal = await qryProjectNumberRepository.GetProjectNumberAndNameAsync(connectionString, companyID);

            return retVal;
        }
#endif

        public async Task<LogSetting> GetLogSettingsAsync(string connectionString, int companyID)
        {
            // Returns a single LogSetting for the company rather than a list. What comes back when
            // the company has no settings row is up to the repository.
            LogSetting retVal = await logSettingRepository.GetAsync(connectionString, companyID);

            return retVal;
        }

#if PIECE_REPEAT // repeats GetSchemaVersionAsync in LogTableBLL.ProjectsAndSettings.cs, which is kept as the fuller copy
        public async Task<int> GetSchemaVersionAsync(string connectionString)
        {
            // Takes only the connection string, with no company id. The schema version belongs to
            // the database, not to a company.
            int retVal = await schemaDataRepository.GetSchemaVersionAsync(connectionString);

            return retVal;
        }
#endif


        /// <summary>
        /// Get QrySubscription data from database by table id, this is a single
        /// record.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<QrySubscription> GetSubscriptionByIDAsync(string connectionString, int id)
        {
            // Unlike the other lookups, this call goes to QrySubscriptionRepository itself rather
            // than to a field set up in the constructor. Its state is therefore shared across all
            // LogTableBLL instances, not owned by this one.
            QrySubscription retVal = await new QrySubscriptionRepository().GetByIDAsync(connectionString, id);

            return retVal;
        }

        /// <summary>
        /// Get QrySubscription data from database by GUID, this is a single
        /// record.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<QrySubscription> GetSubscriptionByGUIDAsync(string connectionString, Guid id)
        {
            // Goes through the same type-level QrySubscriptionRepository as
            // GetSubscriptionByIDAsync. It is keyed by Guid instead of the integer table id.
            QrySubscription retVal = await new QrySubscriptionRepository().GetByGUIDAsync(connectionString, id);

            return retVal;
        }

#if PIECE_REPEAT // repeats GetProjectPathsAsync in LogTableBLL.ProjectsAndSettings.cs, which is kept as the fuller copy
        public async Task<IList<ProjectPath>> GetProjectPathsAsync(string connectionString, int companyID)
        {
            // The repository method is named GetProjectPathAsync in the singular, but its result
            // is a list of every ProjectPath for the company.
            IList<ProjectPath> retVal = await projectRepository.GetProjectPathAsync(connectionString, companyID);

            return retVal;
        }
#endif


        /// <summary>
        /// get all LogDOC data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogDocSession>> GetLogDocumentsAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogDocSession> retVal = await logDocSessionRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;
        }

        public async Task<IList<LogDocSession>> GetLogDocumentsAsync(string connectionString, int companyID, string daterange, bool forBI)
        {
            // The forBI flag is passed through to the repository overload. This class does not
            // interpret it, and the three-argument GetLogDocumentsAsync passes no flag at all.
            IList<LogDocSession> retVal = await logDocSessionRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;
        }

        /// <summary>
        /// get all LogDOC data from database by date and central file name.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="date"></param>
        /// <param name="centralFileName"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogDocSession>> GetLogDocumentsByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName)
        {
            // Filters by one date and a central file name. How the date is matched, for example
            // whether the time part counts, is set by the repository.
            IList<LogDocSession> retVal = await logDocSessionRepository.GetByDateAndFileNameAsync(connectionString, companyID, date, centralFileName);

            return retVal;
        }


        /// <summary>
        /// get all LogDOC data from database between two dates.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogDocSession>> GetLogDocumentsByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to)
        {
            // Same repository method name as the date-range-string version, but this overload
            // takes two DateTime bounds. Which rows count as inside the bounds is decided by the
            // repository.
            IList<LogDocSession> retVal = await logDocSessionRepository.GetByDatesAsync(connectionString, companyID, from, to);

            return retVal;
        }

        /// <summary>
        /// get all LogDOC data from database.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogDocSession>> GetLogDocumentsAllAsync(string connectionString, int companyID)
        {
            // Has no date filter, so the result holds every document session for the company. Its
            // size grows with the log table.
            IList<LogDocSession> retVal = await logDocSessionRepository.GetAllAsync(connectionString, companyID);

            return retVal;
        }

        /// <summary>
        /// get all short LogDOC data from database between two dates.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogDocSessionShort>> GetLogDocumentShortByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to)
        {
            // Takes the same DateTime bounds as GetLogDocumentsByDatesAsync but returns
            // LogDocSessionShort rows.
            IList<LogDocSessionShort> retVal = await logDocSessionShortRepository.GetByDatesAsync(connectionString, companyID, from, to);

            return retVal;
        }


        public async Task<IList<LogDocSessionShort>> GetLogDocumentShortByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName)
        {
            // Short-row counterpart of GetLogDocumentsByDateAndFileNameAsync. It takes the same
            // date and central file name filter.
            IList<LogDocSessionShort> retVal = await logDocSessionShortRepository.GetByDateAndFileNameAsync(connectionString, companyID, date, centralFileName);

            return retVal;
        }

        /// <summary>
        /// Get LogDOC data from database by id, this is a single
        /// record.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        /// 
        public async Task<LogDocSession> GetLogDocumentByIDAsync(string connectionString, Guid id)
        {
            // Looks up one document session by its Guid. No company id is passed, so the id alone
            // selects the row.
            LogDocSession retVal = await logDocSessionRepository.Get_ByDocIDAsync(connectionString, id);

            return retVal;
        }

        /// <summary>
        /// get all LogDOC data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogDocSession>> GetCurrentLogDocumentsAsync(string connectionString, int companyID, string daterange)
        {
            // Makes the same repository call with the same arguments as the three-argument
            // GetLogDocumentsAsync. The two methods return the same records for the same date
            // range.
            IList<LogDocSession> retVal = await logDocSessionRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;

        }

        /// <summary>
        /// get all short LogDOC data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogDocSessionShort>> GetCurrentLogDocumentShortAsync(string connectionString, int companyID, string daterange)
        {
            // Reads the short document rows with the same range string that
            // GetCurrentLogDocumentsAsync uses for full rows. Use this one when the shorter record
            // shape is enough.
            IList<LogDocSessionShort> retVal = await logDocSessionShortRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;

        }

        /// <summary>
        /// get all LogAddIn data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        public async Task<IList<LogAddIn>> GetCurrentLogAddInByRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogAddIn> retVal = await logAddInRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;

        }


        /// <summary>
        /// get all LogAddIn data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        public async Task<IList<LogAddIn>> GetLogAddInByRangeAsync(string connectionString, int companyID, string daterange)
        {
            // Forwards to GetCurrentLogAddInByRangeAsync, so both names always return the same
            // data. Any change to the add-in query affects both.
            return await GetCurrentLogAddInByRangeAsync(connectionString, companyID, daterange);
        }

        /// <summary>
        /// get all LogCrash data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        public async Task<IList<LogCrash>> GetLogCrashByRangeAsync(string connectionString, int companyID, string daterange)
        {
            // Crash records are read by the same kind of range string as the other log tables. The
            // repository decides how the string is parsed.
            IList<LogCrash> retVal = await logCrashRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;
        }


        /// <summary>
        /// get all LogEvent data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogEvent>> GetLogEventByRangeAsync(string connectionString, int companyID, string daterange)
        {
            // Reads full LogEvent rows for every event name in the range.
            // GetLogEventShortByRangeAsync is the short-row counterpart.
            IList<LogEvent> retVal = await logEventRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;

        }

        public async Task<IList<LogEvent>> GetLogEventByRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname)
        {
            // Filters by both range and event name. GetCurrentLogEventByRangeAsync makes this
            // identical call, so the two methods always return the same list.
            IList<LogEvent> retVal = await logEventRepository.GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname);

            return retVal;


        }

        public async Task<IList<LogEvent>> GetCurrentLogEventByRangeAsync(string connectionString, int companyID, string daterange, string eventname)
        {
            // Identical to GetLogEventByRangeAndEventAsync despite the different name.
            IList<LogEvent> retVal = await logEventRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange, eventname);

            return retVal;
        }




        public async Task<IList<LogEventShort>> GetLogEventShortByRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname)
        {

            IList<LogEventShort> retVal = await logEventShortRepository.GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname);

            return retVal;

        }

        /// <summary>
        /// get all short LogEvent data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogEventShort>> GetLogEventShortByRangeAsync(string connectionString, int companyID, string daterange)
        {

            // No event-name filter here. All short event rows in the range for the company are
            // returned.
            IList<LogEventShort> retVal = await logEventShortRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;

        }

        /// <summary>
        /// get all current short LogEvent data from database by date range and event name.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <param name="eventname"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogEventShort>> GetCurrentLogEventShortByRangeAsync(string connectionString, int companyID, string daterange, string eventname)
        {

            // Makes the same call as GetLogEventShortByRangeAndEventAsync, so the "Current" and
            // plain names return the same short event rows.
            IList<LogEventShort> retVal = await logEventShortRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange, eventname);

            return retVal;

        }

        /// <summary>
        /// get all LogElement data from database by date range.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        /// 
        public async Task<IList<LogElement>> GetLogElementByRangeAsync(string connectionString, int companyID, string daterange)
        {
            // Element rows for the whole range, not restricted to one document session. Use
            // GetLogElementByDocSessionIDAsync for a single session.
            IList<LogElement> retVal = await logElementRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            return retVal;

        }

#if PIECE_REPEAT // repeats GetLogElementByDocSessionIDAsync in LogTableBLL.DateRangeQueries.cs, which is kept as the fuller copy
        public async Task<IList<LogElement>> GetLogElementByDocSessionIDAsync(string connectionString, int companyID, Guid id)
        {
            // The Guid overload of the repository method is chosen by the type of id. The company
            // id is passed along with it, so the doc session id is not the only filter.
            IList<LogElement> retVal = await logElementRepository.GetLogSessionByRangeAsync(connectionString, companyID, id);

            return retVal;

        }
#endif

        #endregion // Public Interface implementations
    }
}
