/*
 * Wraps several repositories' company- and date-range-scoped log queries so that each one returns
 * a list instead of throwing. Every list method passes connectionString, companyID and daterange
 * unchanged to one repository call. It logs the message of any exception through WriteLogMessage
 * instead of rethrowing. Its finally block then pads the result to at least two items, using
 * entries that carry only a fresh Guid ID. Paired methods differ only in calling
 * GetByDateRangeAsync or GetLastByDateRangeAsync on the same repository, and GetIDByGUID keeps the
 * catch-and-default shape for one integer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;

using TELBEZO.PAL.DOM;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.Utils;

namespace TELBEZO.PAL.BLL
{
    /// <summary>
    /// Represents the Log Table BLL class
    /// </summary>
    public partial class LogTableBLL : ILogTableBLL
    {
        /// <summary>
        /// Get a list of all the Log Sessions
        /// </summary>
        public async Task<IList<LogSession>> GetLastAllAsync(string connectionString, int companyID, string daterange)
        {
            // Starts as an empty list so the finally block still has a list to count and pad when
            // the repository call throws before assigning.
            IList<LogSession> arrLogSession = new List<LogSession>();

            try
            {
                // On success the repository's own list replaces the empty one, so the padding
                // below appends to that returned list itself.
                arrLogSession = await this.logSessionRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                // Only the message is logged and the method then returns normally, so callers see
                // a failed query the same way as an empty one: two placeholders.
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogSession.Count == 0)
                {
                    // Zero rows, which includes the case where the query threw, gets two
                    // placeholder sessions, each with a new Guid and all other properties at their
                    // defaults. Example: an exception gives [placeholder, placeholder], one real
                    // row gives [row, placeholder], and three rows come back untouched.
                    arrLogSession.Add(new LogSession { ID = Guid.NewGuid() });
                    arrLogSession.Add(new LogSession { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogSession.Count == 1)
                {
                    arrLogSession.Add(new LogSession { ID = Guid.NewGuid() });
                }
            }

            // The returned list always holds at least two items, and any item added here has only
            // its ID set.
            return arrLogSession;
        }

        /// <summary>
        /// Get a list of all the Log Summaries
        /// </summary>
        public async Task<IList<LogSummary>> GetAllSummariesAsync(string connectionString, int companyID, string daterange)
        {
            // Same sequence as GetLastAllAsync, but over log summaries fetched with
            // GetByDateRangeAsync rather than the Last variant.
            IList<LogSummary> arrLogSummary = new List<LogSummary>();

            try
            {
                arrLogSummary = await this.logSummaryRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogSummary.Count == 0)
                {
                    // Padding rule: 0 items become 2 placeholders, 1 item gains 1 placeholder, and
                    // 2 or more are left as they are.
                    arrLogSummary.Add(new LogSummary { ID = Guid.NewGuid() });
                    arrLogSummary.Add(new LogSummary { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogSummary.Count == 1)
                {
                    arrLogSummary.Add(new LogSummary { ID = Guid.NewGuid() });
                }
            }

            return arrLogSummary;
        }

        /// <summary>
        /// Get a list of all Type Views
        /// </summary>
        public async Task<IList<LogViewType>> GetAllTypesFromLastRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogViewType> arrLogViewType = new List<LogViewType>();

            try
            {
                // Calls GetLastByDateRangeAsync. GetAllTypesAsync below is identical except that
                // it calls GetByDateRangeAsync on the same repository with the same arguments.
                arrLogViewType = await this.logViewTypeRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogViewType.Count == 0)
                {
                    arrLogViewType.Add(new LogViewType { ID = Guid.NewGuid() });
                    arrLogViewType.Add(new LogViewType { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogViewType.Count == 1)
                {
                    arrLogViewType.Add(new LogViewType { ID = Guid.NewGuid() });
                }
            }

            return arrLogViewType;
        }

        /// <summary>
        /// Get a list of all Type Views
        /// </summary>
        public async Task<IList<LogViewType>> GetAllTypesAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogViewType> arrLogViewType = new List<LogViewType>();

            try
            {
                // Non-Last query on the view type repository; error handling and padding match the
                // method above.
                arrLogViewType = await this.logViewTypeRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogViewType.Count == 0)
                {
                    arrLogViewType.Add(new LogViewType { ID = Guid.NewGuid() });
                    arrLogViewType.Add(new LogViewType { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogViewType.Count == 1)
                {
                    arrLogViewType.Add(new LogViewType { ID = Guid.NewGuid() });
                }
            }

            return arrLogViewType;
        }

        /// <summary>
        /// Get a list of all the Log Warnings
        /// </summary>
        public async Task<IList<LogWarning>> GetAllWarningsAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogWarning> arrLogWarning = new List<LogWarning>();

            try
            {
                // Warnings from GetByDateRangeAsync; the FromLastRange variant below differs only
                // in the repository method it calls.
                arrLogWarning = await this.logWarningRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogWarning.Count == 0)
                {
                    // Each placeholder warning gets its own new Guid, so the two added entries
                    // never share an ID with each other.
                    arrLogWarning.Add(new LogWarning { ID = Guid.NewGuid() });
                    arrLogWarning.Add(new LogWarning { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogWarning.Count == 1)
                {
                    arrLogWarning.Add(new LogWarning { ID = Guid.NewGuid() });
                }
            }

            return arrLogWarning;
        }

        /// <summary>
        /// Get a list of all the Log Warnings
        /// </summary>
        public async Task<IList<LogWarning>> GetAllWarningsFromLastRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogWarning> arrLogWarning = new List<LogWarning>();

            try
            {
                arrLogWarning = await this.logWarningRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogWarning.Count == 0)
                {
                    arrLogWarning.Add(new LogWarning { ID = Guid.NewGuid() });
                    arrLogWarning.Add(new LogWarning { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogWarning.Count == 1)
                {
                    arrLogWarning.Add(new LogWarning { ID = Guid.NewGuid() });
                }
            }

            return arrLogWarning;
        }

        /// <summary>
        /// Get a list of all the Log Warning Summaries
        /// </summary>
        public async Task<IList<LogWarningSummary>> GetAllWarningSummariesAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogWarningSummary> arrLogWarningSummary = new List<LogWarningSummary>();

            try
            {
                // If this call throws, the empty list from the declaration survives, and the
                // finally block fills it with two placeholder summaries.
                arrLogWarningSummary = await this.logWarningSummaryRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogWarningSummary.Count == 0)
                {
                    arrLogWarningSummary.Add(new LogWarningSummary { ID = Guid.NewGuid() });
                    arrLogWarningSummary.Add(new LogWarningSummary { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogWarningSummary.Count == 1)
                {
                    arrLogWarningSummary.Add(new LogWarningSummary { ID = Guid.NewGuid() });
                }
            }

            return arrLogWarningSummary;
        }

        /// <summary>
        /// Get a list of all the Log Warning Summaries
        /// </summary>
        public async Task<IList<LogWarningSummary>> GetAllWarningSummariesFromLastRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogWarningSummary> arrLogWarningSummary = new List<LogWarningSummary>();

            try
            {
                // Last variant of the warning summary query; result handling is identical to
                // GetAllWarningSummariesAsync.
                arrLogWarningSummary = await this.logWarningSummaryRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception wException)
            {
                this.WriteLogMessage(wException.Message);
            }
            finally
            {
                // No data returned
                if (arrLogWarningSummary.Count == 0)
                {
                    arrLogWarningSummary.Add(new LogWarningSummary { ID = Guid.NewGuid() });
                    arrLogWarningSummary.Add(new LogWarningSummary { ID = Guid.NewGuid() });
                }
                // Only one item returned
                else if (arrLogWarningSummary.Count == 1)
                {
                    arrLogWarningSummary.Add(new LogWarningSummary { ID = Guid.NewGuid() });
                }
            }

            return arrLogWarningSummary;
        }
        
        /// <summary>
        /// Get ID by GUID
        /// </summary>
        public async Task<int> GetIDByGUID(string connectionString, Guid guid)
        {
            // 0 is returned when the lookup throws, so a 0 result covers both a failed lookup and
            // any 0 the repository itself returns.
            int iResult = 0;

            try
            {
                // Looks up the integer ID for the given Guid through companyRepository. Unlike the
                // list methods, this call takes no companyID or daterange and pads nothing.
                iResult = await this.companyRepository.GetID_ByGuidAsync(connectionString, guid);
            }
            catch { }

            // The empty catch above drops every exception without calling WriteLogMessage, so
            // nothing records why a lookup came back as 0.
            return iResult;
        }
    }
}
