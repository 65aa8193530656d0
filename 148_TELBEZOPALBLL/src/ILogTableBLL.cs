using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    /// <summary>
    /// Log storage and queries for one company. Every call takes the connection string explicitly,
    /// so one instance can serve several databases; companyID scopes reads, while GUID-keyed writes
    /// rely on the GUID alone.
    /// </summary>
    public interface ILogTableBLL
    {
        /// <summary>
        ///  IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        Task<int> AddLogDocumentAndReturnIDAsync(string connectionString, LogDocSession document);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="companyID"></param>
        /// <returns></returns>
        Task<bool> AddLogSettingAsync(string connectionString, LogSetting setting, int companyID);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="list"></param>
        /// <param name="docGuid"></param>
        /// <returns></returns>
        Task<bool> AddLogAddInsAsync(string connectionString, List<LogAddIn> list, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="item"></param>
        /// <param name="docGuid"></param>
        /// <returns></returns>
        Task<bool> AddLogCrashAsync(string connectionString, LogCrash item, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="list"></param>
        /// <param name="docGuid"></param>
        /// <returns></returns>
        Task<bool> AddLogElementsAsync(string connectionString, List<LogElement> list, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        Task<bool> AddLogEventAsync(string connectionString, LogEvent item, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="list"></param>
        /// <param name="docGuid"></param>
        /// <returns></returns>
        Task<bool> AddLogLinksAsync(string connectionString, List<LogLink> list, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="item"></param>
        /// <param name="docGuid"></param>
        /// <returns></returns>
        Task<bool> AddLogMachineAsync(string connectionString, LogMachine item, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="item"></param>
        /// <param name="docGuid"></param>
        /// <returns></returns>
        Task<bool> AddLogPrintsAsync(string connectionString, LogPrint item, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        Task<bool> AddLogSummaryAsync(string connectionString, LogSummary item, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        Task<bool> AddLogSessionAsync(string connectionString, LogSession item);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="viewTypes"></param>
        /// <param name="docGuid"></param>
        /// <returns></returns>
        Task<bool> AddLogViewsAsync(string connectionString, List<LogViewType> viewTypes, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <returns></returns>
        Task<bool> AddLogWarningsAsync(string connectionString, List<LogWarning> list, Guid docGuid);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <returns></returns>
        Task<bool> AddLogWarningSummariesAsync(string connectionString, List<LogWarningSummary> list, Guid docGuid);

        /// <summary>
        /// WORKER 
        /// </summary>
        /// <returns></returns>
        Task<bool> UpdateLogDocumentAsync(string connectionString, LogDocSession document);


        /// <summary>
        /// IMPORT - CLOSING
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="username"></param>
        /// <param name="machinename"></param>
        /// <returns></returns>
        Task<int> UpdateLogDocument_HasClosed_ByUserAndMachineNameAsync(string connectionString, int companyID, string username, string machinename);

        /// <summary>
        /// IMPORT - CLOSING
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        Task<int> UpdateLogDocument_HasClosed_ByGUIDAsync(string connectionString, Guid guid);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        Task<bool> UpdateLogSessionAsync(string connectionString, Guid ID, DateTime date);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<bool> RemoveLogDocument_ByIdAsync(string connectionString, Guid id);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        Task<IList<Guid>> RemoveLogDocument_ByIdListAsync(string connectionString, IList<Guid> ids);

        /// <summary>
        /// IMPORT - ADD LOGGING
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        Task<int> GetCompanyIDAsync(string connectionString, Guid guid);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogAddIn>> GetCurrentLogAddInByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogDocSession>> GetCurrentLogDocumentsAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogMachine>> GetCurrentLogMachineByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogLink>> GetCurrentLogLinkByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogSession>> GetCurrentLogSessionByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogViewType>> GetCurrentLogViewTypeByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogWarning>> GetCurrentLogWarningByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// WORKER
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogWarningSummary>> GetCurrentLogWarningSummaryByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Returns every document session of the company with no date filter, so the result size
        /// grows with the whole log history.
        /// </summary>
        Task<IList<LogDocSession>> GetLogDocumentsAllAsync(string connectionString, int companyID);

        /// <summary>
        /// Filters by the daterange string; the format of that string is defined by the
        /// implementation, not by this contract.
        /// </summary>
        Task<IList<LogDocSession>> GetLogDocumentsAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Same filter as the overload without forBI; the flag lets a caller request the variant
        /// meant for BI output instead of the default one.
        /// </summary>
        Task<IList<LogDocSession>> GetLogDocumentsAsync(string connectionString, int companyID, string daterange, bool forBI);

        /// <summary>
        /// Takes typed from and to dates instead of a daterange string; callers should not assume
        /// whether either bound is inclusive.
        /// </summary>
        Task<IList<LogDocSession>> GetLogDocumentsByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to);

        /// <summary>
        /// Narrows to a single central file name on one date, for looking up the sessions of one
        /// model.
        /// </summary>
        Task<IList<LogDocSession>> GetLogDocumentsByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName);

        /// <summary>
        /// Gets the LIGHT Version of Docs
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        Task<IList<LogDocSessionShort>> GetLogDocumentShortByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to);

        /// <summary>
        /// Gets the LIGHT Version of Docs
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="date"></param>
        /// <param name="centralFileName"></param>
        /// <returns></returns>
        Task<IList<LogDocSessionShort>> GetLogDocumentShortByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName);

        /// <summary>
        /// Not prefixed Current, unlike GetCurrentLogAddInByRangeAsync, so the two can return
        /// different sets for the same range.
        /// </summary>
        Task<IList<LogAddIn>> GetLogAddInByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Crashes are written one at a time through AddLogCrashAsync but read back here as a list
        /// per range.
        /// </summary>
        Task<IList<LogCrash>> GetLogCrashByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// The Current variant takes an event name, like GetLogEventByRangeAndEventAsync, but the
        /// two are kept as separate calls.
        /// </summary>
        Task<IList<LogEvent>> GetCurrentLogEventByRangeAsync(string connectionString, int companyID, string daterange, string eventname);

        /// <summary>
        /// Returns every event type in the range; use the AndEvent overload to restrict by
        /// eventname.
        /// </summary>
        Task<IList<LogEvent>> GetLogEventByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// eventname narrows the result to one event type within the range.
        /// </summary>
        Task<IList<LogEvent>> GetLogEventByRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname);

        /// <summary>
        /// Gets the light verion of LogEvents
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogEventShort>> GetCurrentLogEventShortByRangeAsync(string connectionString, int companyID, string daterange, string eventname);

        /// <summary>
        /// Gets the light verion of LogEvents
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogEventShort>> GetLogEventShortByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Short form of GetLogEventByRangeAndEventAsync, returning LogEventShort rows for one
        /// event name.
        /// </summary>
        Task<IList<LogEventShort>> GetLogEventShortByRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname);

        /// <summary>
        /// Elements are added as a list per document GUID and read back here per company and range.
        /// </summary>
        Task<IList<LogElement>> GetLogElementByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Looks up elements by document session GUID while still taking companyID, unlike
        /// GetLogDocumentByIDAsync, which uses the GUID alone.
        /// </summary>
        Task<IList<LogElement>> GetLogElementByDocSessionIDAsync(string connectionString, int companyID, Guid id);

        /// <summary>
        /// Links are read per company and range here, even though they are written per document
        /// GUID.
        /// </summary>
        Task<IList<LogLink>> GetLogLinkByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Prints are added one item per call via AddLogPrintsAsync but returned here as a list.
        /// </summary>
        Task<IList<LogPrint>> GetLogPrintByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Machine rows for the company within the daterange.
        /// </summary>
        Task<IList<LogMachine>> GetLogMachineByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Sessions are written without a document GUID, unlike most other log types.
        /// </summary>
        Task<IList<LogSession>> GetLogSessionByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Summaries are written one per call with a document GUID and listed here by range.
        /// </summary>
        Task<IList<LogSummary>> GetLogSummaryByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// View types are written as a list per document GUID.
        /// </summary>
        Task<IList<LogViewType>> GetLogViewTypeByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Individual warnings; aggregated counts come from GetLogWarningSummaryByRangeAsync.
        /// </summary>
        Task<IList<LogWarning>> GetLogWarningByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Summary rows are stored separately from the warnings themselves and are read by this
        /// call.
        /// </summary>
        Task<IList<LogWarningSummary>> GetLogWarningSummaryByRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Looks up a document by GUID only, with no company check.
        /// </summary>
        Task<LogDocSession> GetLogDocumentByIDAsync(string connectionString, Guid id);

        /// <summary>
        /// Returns the company's single settings object, as opposed to a list.
        /// </summary>
        Task<LogSetting> GetLogSettingsAsync(string connectionString, int companyID);

        /// <summary>
        /// Project path mappings of the company; the same data is also read through
        /// IProjectAdminBLL.GetProjectModel_ByCompanyIdAsync.
        /// </summary>
        Task<IList<ProjectPath>> GetProjectPathsAsync(string connectionString, int companyID);

        /// <summary>
        /// Async form of the schema version read; compare it with
        /// IConnectionBLL.GetRequiredSchemaVersion before relying on the layout.
        /// </summary>
        Task<int> GetSchemaVersionAsync(string connectionString);

        /// <summary>
        /// Unlike GetProjectNumberAndNameAsync, this call is not expected to fill in names.
        /// </summary>
        Task<IList<QryProjectNumber>> GetProjectNumbersAsync(string connectionString, int companyID);

        /// <summary>
        /// Same row type as GetProjectNumbersAsync, with both number and name filled in.
        /// </summary>
        Task<IList<QryProjectNumber>> GetProjectNumberAndNameAsync(string connectionString, int companyID);
    }
}
