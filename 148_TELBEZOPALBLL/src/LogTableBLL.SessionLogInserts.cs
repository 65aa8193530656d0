/*
 * Writes per-session log data through the class's repository fields: single records (setting,
 * crash, event, machine, print, summary), batches (add-ins, elements, links) and the session row
 * itself. Most methods treat an empty list or an empty session Guid as nothing to do and report
 * success. They also turn repository exceptions into a false or zero result, so callers check a
 * return value instead of catching. AddSessionToLogAsync also resolves which project the session
 * belongs to before inserting it, and returns an int code rather than a bool.
 */
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SqlClient;
using TELBEZO.PAL.Utils;
using TELBEZO.PAL.Models;

namespace TELBEZO.PAL.BLL
{
    public partial class LogTableBLL : ILogTableBLL
    {
        #region Session
        /// <summary>
        /// The passed setting is changed in place, with its CompanyID overwritten by companyID, so
        /// the caller's object changes too; unlike its siblings, this method lets repository
        /// exceptions propagate.
        /// </summary>
        public async Task<bool> AddSessionLogRecordAsync(string connectionString, TELBEZO.PAL.DOM.LogSetting setting, int companyID)
        {
            setting.CompanyID = companyID;
            return await this.logSettingRepository.AddRecordAsync(connectionString, setting);
        }

        public async Task<bool> AddSessionLogRecordsAsync(string connectionString, List<LogAddIn> list)
        {
            // An empty batch counts as success without a database call; this check sits outside
            // the try, so a null list throws to the caller.
            if (list.Count == 0)
                return true;
            try
            {
                return await this.logAddInRepository.AddRecordsAsync(connectionString, list);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs two independent steps: flag the session as closed, then insert the crash row. A
        /// failure in the first is only logged so the crash row is still attempted, and only the
        /// second step decides the result.
        /// </summary>
        public async Task<bool> UpdateSessionLogRecordAsync(string connectionString, TELBEZO.PAL.DOM.LogCrash item)
        {
            // Without a session ID there is no session to flag or link the crash to, so the crash
            // is skipped and reported as success.
            if (item.DocSessionID == Guid.Empty)
            {
                return true;
            }
            try
            {
                await this.logDocSessionRepository.UpdateHasClosed_ByIDAsync(connectionString, item.DocSessionID);
            }
            catch (Exception exception)
            {
                this.palLogger.AddToLog("CrashLogTableBLL.AddRecordAsync, HasCrashed failed: " + exception.ToString(), false, false);
            }
            try
            {
                return await this.logCrashRepository.AddRecordAsync(connectionString, item);
            }
            catch (Exception ex)
            {
                this.palLogger.AddToLog("CrashLogTableBLL.AddRecordAsync, failed: " + ex.ToString(), false, false);
                return false;
            }
        }

        /// <summary>
        /// Sets Status to true before inserting. Returns the repository's insert result, -1 when
        /// the failure text mentions an already open data reader, or 0 for any other exception.
        /// </summary>
        public async Task<int> AddSessionToLogAsync(string connectionString, TELBEZO.PAL.DOM.LogDocSession document)
        {
            int projectID;
            int num;
            int num1;
            int? existingProjectID = document.ProjectID;
            document.Status = true;
            try
            {
                // A positive ProjectID already on the document is kept; null, zero or a negative
                // value sends the code to look the project up by CompanyID and CentralFileName.
                if (existingProjectID.HasValue && existingProjectID.Value > 0)
                {
                    document.ProjectID = new int?(existingProjectID.Value);
                    num = await this.logDocSessionRepository.AddRecordAsync(connectionString, document);
                }
                else
                {
                    try
                    {
                        projectID = await this.projectModelRepository.GetProjectID_ByProjectPathAsync(connectionString, document.CompanyID, document.CentralFileName);
                    }
                    catch
                    {
                        // Runs only if the first lookup throws; if this one throws too, the outer
                        // catch turns the call into a result of 0 or -1.
                        projectID = await this.projectModelRepository.GetProjectId_ByProjectPathAsync(connectionString, document.CompanyID, document.CentralFileName);
                    }
                    // A lookup result of 0 or less is stored as no project, so for example -1
                    // becomes ProjectID = null rather than -1.
                    if (projectID <= 0)
                    {
                        document.ProjectID = null;
                        num = await this.logDocSessionRepository.AddRecordAsync(connectionString, document);
                    }
                    else
                    {
                        document.ProjectID = new int?(projectID);
                        num = await this.logDocSessionRepository.AddRecordAsync(connectionString, document);
                    }
                }
                num1 = num;
            }
            catch (Exception exception)
            {
                // The test is case-insensitive and runs on the whole exception text, which
                // includes inner exceptions, so a wrapped reader error still maps to -1.
                if (exception.ToString().ToLower().Contains("there is already an open datareader"))
                {
                    num1 = -1;
                }
                else
                {
                    num1 = 0;
                }
            }
            return num1;
        }

        public async Task<bool> AddSessionToLogElementRecordsAsync(string connectionString, List<LogElement> list)
        {
            if (list.Count == 0)
                return true;
            try
            {
                return await this.logElementRepository.AddRecordsAsync(connectionString, list);
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> AddSessionToLogEventAsync(string connectionString, TELBEZO.PAL.DOM.LogEvent item)
        {
            // Same empty-session rule as the crash method: nothing is written and true is
            // returned.
            if (item.DocSessionID == Guid.Empty)
            {
                return true;
            }
            try
            {
                return await this.logEventRepository.AddRecordAsync(connectionString, item);
            }
            catch (Exception exception)
            {
                // Logs only the message, not the stack trace, and passes true as the second logger
                // argument where the crash method passes false.
                this.palLogger.AddToLog("DocSessionTableToLogEvents, failed: " + exception.Message, true, false);
                return false;
            }
        }

        public async Task<bool> AddSessionToLogLinkRecordsAsync(string connectionString, List<LogLink> list)
        {
            if (list.Count == 0)
                return true;
            try
            {
                return await this.logLinkRepository.AddRecordsAsync(connectionString, list);
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> AddSessionToLogMachineAsync(string connectionString, LogMachine item)
        {
            // Skipped as success when there is no session; any repository exception becomes false
            // without being logged.
            if (item.DocSessionID == Guid.Empty)
            {
                return true;
            }
            try
            {
                return await this.logMachineRepository.AddRecordAsync(connectionString, item);
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> AddSessionToLogPrintAsync(string connectionString, LogPrint item)
        {
            if (item.DocSessionID == Guid.Empty)
            {
                return true;
            }
            try
            {
                return await this.logPrintRepository.AddRecordAsync(connectionString, item);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Follows the machine and print pattern: an empty session ID returns true, and any
        /// exception returns false without being logged.
        /// </summary>
        public async Task<bool> AddSessionToLogSummaryAsync(string connectionString, LogSummary item)
        {
            if (item.DocSessionID == Guid.Empty)
            {
                return true;
            }
            try
            {
                return await this.logSummaryRepository.AddRecordAsync(connectionString, item);
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
