/*
 * Implements ILogTableBLL by forwarding each interface method to another LogTableBLL method with a
 * different name, awaiting it and returning its result unchanged. Read methods pass the connection
 * string, company ID and date-range string through in the same order. The "Current" variants route
 * to the ItemsToSync or FromLastRange queries rather than to the plain range queries. Write
 * methods pass the connection string and the entity or list. No state is held in this code, so it
 * imposes no call order of its own.
 */
using AutoMapper;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class LogTableBLL : ILogTableBLL
    {
        /// <summary>
        /// The date-range string is handed over as is, with no parsing here, so its accepted format
        /// is whatever GetLogLinkByDateRangeAsync accepts. Any exception from that call surfaces
        /// through the awaited task.
        /// </summary>
        public async Task<IList<LogLink>> GetLogLinkByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetLogLinkByDateRangeAsync(connectionString, companyID, daterange);
        }

        /// <summary>
        /// This "Current" variant takes the same arguments as the plain range read but routes to
        /// the ItemsToSync query for links.
        /// </summary>
        public async Task<IList<LogLink>> GetCurrentLogLinkByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetItemsToSyncLogLinkByDateRangeAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogMachine>> GetLogMachineByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetLogMachineByDateRangeAsync(connectionString, companyID, daterange);
        }

        /// <summary>
        /// As with links, the current machine read swaps the plain date-range query for the
        /// ItemsToSync one and keeps the argument order.
        /// </summary>
        public async Task<IList<LogMachine>> GetCurrentLogMachineByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetItemsToSyncLogMachineByDateRangeAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogPrint>> GetLogPrintByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetLogPrintByDateRangeAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogSession>> GetLogSessionByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetLogSessionByDateRangeAsync(connectionString, companyID, daterange);
        }

        /// <summary>
        /// Sessions follow the same split: the plain read goes to GetLogSessionByDateRangeAsync and
        /// the current read goes to the ItemsToSync query.
        /// </summary>
        public async Task<IList<LogSession>> GetCurrentLogSessionByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetItemsToSyncLogSessionByDateRangeAsync(connectionString, companyID, daterange);
        }

        /// <summary>
        /// Summaries use GetAllSummariesAsync, whose name breaks the ByDateRange pattern, yet it
        /// receives the same three arguments in the same order.
        /// </summary>
        public async Task<IList<LogSummary>> GetLogSummaryByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetAllSummariesAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogViewType>> GetLogViewTypeByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetAllTypesAsync(connectionString, companyID, daterange);
        }

        /// <summary>
        /// For view types, warnings and warning summaries, the current variants route to the
        /// FromLastRange queries instead of ItemsToSync.
        /// </summary>
        public async Task<IList<LogViewType>> GetCurrentLogViewTypeByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetAllTypesFromLastRangeAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogWarning>> GetLogWarningByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetAllWarningsAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogWarning>> GetCurrentLogWarningByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetAllWarningsFromLastRangeAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogWarningSummary>> GetLogWarningSummaryByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetAllWarningSummariesAsync(connectionString, companyID, daterange);
        }

        public async Task<IList<LogWarningSummary>> GetCurrentLogWarningSummaryByRangeAsync(string connectionString, int companyID, string daterange)
        {
            return await GetAllWarningSummariesFromLastRangeAsync(connectionString, companyID, daterange);
        }

        /// <summary>
        /// Returns the integer produced by GetIDByGUID for the given GUID without change.
        /// </summary>
        public async Task<int> GetCompanyIDAsync(string connectionString, Guid guid)
        {
            return await GetIDByGUID(connectionString, guid);
        }

        public async Task<bool> AddLogSettingAsync(string connectionString, LogSetting setting, int companyID)
        {
            return await AddSessionLogRecordAsync(connectionString, setting, companyID);
        }

        public async Task<bool> AddLogAddInsAsync(string connectionString, List<LogAddIn> list, Guid docGuid)
        {
            return await AddSessionLogRecordsAsync(connectionString, list);
        }

        public async Task<bool> AddLogCrashAsync(string connectionString, LogCrash item, Guid docGuid)
        {
            return await UpdateSessionLogRecordAsync(connectionString, item);
        }

        /// <summary>
        /// This is the only add method that returns an int instead of a bool, and the value comes
        /// straight from AddSessionToLogAsync.
        /// </summary>
        public async Task<int> AddLogDocumentAndReturnIDAsync(string connectionString, LogDocSession document)
        {
            return await AddSessionToLogAsync(connectionString, document);
        }

        public async Task<bool> AddLogElementsAsync(string connectionString, List<LogElement> list, Guid docGuid)
        {
            return await AddSessionToLogElementRecordsAsync(connectionString, list);
        }

        public async Task<bool> AddLogEventAsync(string connectionString, LogEvent item, Guid docGuid)
        {
            return await AddSessionToLogEventAsync(connectionString, item);
        }

        public async Task<bool> AddLogLinksAsync(string connectionString, List<LogLink> list, Guid docGuid)
        {
            return await AddSessionToLogLinkRecordsAsync(connectionString, list);
        }

        public async Task<bool> AddLogMachineAsync(string connectionString, LogMachine item, Guid docGuid)
        {
            return await AddSessionToLogMachineAsync(connectionString, item);
        }

        public async Task<bool> AddLogPrintsAsync(string connectionString, LogPrint item, Guid docGuid)
        {
            return await AddSessionToLogPrintAsync(connectionString, item);
        }

        public async Task<bool> AddLogSummaryAsync(string connectionString, LogSummary item, Guid docGuid)
        {
            return await AddSessionToLogSummaryAsync(connectionString, item);
        }

        public async Task<bool> AddLogSessionAsync(string connectionString, LogSession item)
        {
            return await AddRecordAsync(connectionString, item);
        }

        /// <summary>
        /// AddRecordsAsync is shared by this method and the next two. The compiler picks the
        /// overload from the list's element type (LogViewType, LogWarning or LogWarningSummary), so
        /// each call binds to whatever overload matches that type.
        /// </summary>
        public async Task<bool> AddLogViewsAsync(string connectionString, List<LogViewType> list, Guid docGuid)
        {
            return await AddRecordsAsync(connectionString, list);
        }

        public async Task<bool> AddLogWarningsAsync(string connectionString, List<LogWarning> list, Guid docGuid)
        {
            return await AddRecordsAsync(connectionString, list);
        }

        public async Task<bool> AddLogWarningSummariesAsync(string connectionString, List<LogWarningSummary> list, Guid docGuid)
        {
            return await AddRecordsAsync(connectionString, list);
        }

        public async Task<bool> RemoveLogDocument_ByIdAsync(string connectionString, Guid id)
        {
            return await RemoveByIDAsync(connectionString, id);
        }

        /// <summary>
        /// Returns a list of GUIDs rather than a bool, taken unchanged from RemoveByIDsAsync.
        /// </summary>
        public async Task<IList<Guid>> RemoveLogDocument_ByIdListAsync(string connectionString, IList<Guid> ids)
        {
            return await RemoveByIDsAsync(connectionString, ids);
        }

        /// <summary>
        /// UpdateRecordAsync is likewise overloaded. This call binds by LogDocSession, the session
        /// update below binds by LogSession, and the setting update binds by the (LogSetting, int)
        /// pair.
        /// </summary>
        public async Task<bool> UpdateLogDocumentAsync(string connectionString, LogDocSession document)
        {
            return await UpdateRecordAsync(connectionString, document);
        }

        /// <summary>
        /// Both HasClosed updates return the int from their helper untouched. The company ID, user
        /// name and machine name are passed in the order received.
        /// </summary>
        public async Task<int> UpdateLogDocument_HasClosed_ByUserAndMachineNameAsync(string connectionString, int companyID, string username, string machinename)
        {
            return await UpdateHasClosed_ByUserAndMachineNameAsync(connectionString, companyID, username, machinename);
        }

        public async Task<int> UpdateLogDocument_HasClosed_ByGUIDAsync(string connectionString, Guid guid)
        {
            return await UpdateHasClosed_ByGUIDAsync(connectionString, guid);
        }

        /// <summary>
        /// There are two UpdateLogSessionAsync overloads. This one takes an ID and a date and calls
        /// UpdateSessionAsync. The other takes a whole LogSession and calls UpdateRecordAsync.
        /// </summary>
        public async Task<bool> UpdateLogSessionAsync(string connectionString, Guid ID, DateTime date)
        {
            return await UpdateSessionAsync(connectionString, ID, date);
        }

        public async Task<bool> UpdateLogSessionAsync(string connectionString, LogSession item)
        {
            return await UpdateRecordAsync(connectionString, item);
        }

        /// <summary>
        /// The int parameter, named ID here, becomes the third argument to UpdateRecordAsync, which
        /// selects the (LogSetting, int) overload.
        /// </summary>
        public async Task<bool> UpdateLogSettingAsync(string connectionString, LogSetting log, int ID)
        {
            return await UpdateRecordAsync(connectionString, log, ID);
        }
    }
}
