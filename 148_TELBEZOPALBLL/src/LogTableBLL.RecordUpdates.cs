/*
 * Passes log-session, log-document, log-setting, warning, warning-summary and view-type writes
 * from the business layer to the matching repository, with the caller's connection string handed
 * through unchanged. Each repository call except one sits in a try/catch that turns any exception
 * into a failure value (false, 0 or an empty list) instead of rethrowing, so callers must check
 * return values. The three batch-add methods skip the repository for an empty list and report
 * success.
 */
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class LogTableBLL : ILogTableBLL
    {
        #region Logsession



        public async Task<bool> UpdateSessionAsync(string connectionString, Guid ID, DateTime date)
        {

            try
            {
                // The result is the repository's own bool, and any exception it throws becomes
                // false.
                return await logSessionRepository.UpdateSessionAsync(connectionString, ID, date);

            }
            catch (Exception ex)
            {
                return false;
            }


        }

        public async Task<bool> UpdateRecordAsync(string connectionString, LogSession item)
        {
            try
            {
                return await logSessionRepository.UpdateRecordAsync(connectionString, item);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public async Task<bool> AddRecordAsync(string connectionString, LogSession item)
        {
            try
            {
                return await logSessionRepository.AddRecordAsync(connectionString, item);
            }
            catch (Exception ex)
            {
                return false;
            }

        }


        #endregion


        #region LogDoc


        /// <summary>
        /// On an exception this returns 0, so a caller can't tell a failure from a zero the
        /// repository returned.
        /// </summary>
        public async Task<int> UpdateHasClosed_ByGUIDAsync(string connectionString, Guid guid)
        {

            try
            {
                return await logDocSessionRepository.UpdateHasClosed_ByGUIDAsync(connectionString, guid);
            }
            catch (Exception ex)
            {
                return 0;
            }


        }

        public async Task<int> UpdateHasClosed_ByUserAndMachineNameAsync(string connectionString, int companyID, string username, string machinename)
        {

            // Unlike its neighbours this has no try/catch, so repository exceptions reach the
            // caller.
            return await logDocSessionRepository.UpdateHasClosed_ByUserAndMachineNameAsync(connectionString, companyID, username, machinename);

        }


        public async Task<IList<Guid>> RemoveByIDsAsync(string connectionString, System.Collections.Generic.IList<Guid> ids)
        {
            // The list starts empty so that on an exception the caller gets an empty list rather
            // than null.
            IList<Guid> list = new List<Guid>();

            try
            {
                // The repository's result replaces the empty list and is returned.
                return list = await logDocSessionRepository.RemoveByIDsAsync(connectionString, ids);

            }
            catch (Exception ex)
            {
                return list;
            }

        }

        public async Task<bool> RemoveByIDAsync(string connectionString, Guid id)
        {
            try
            {
                return await logDocSessionRepository.RemoveByIDAsync(connectionString, id);
            }
            catch (Exception ex)
            {
                return false;
            }

        }



        /// <summary>
        /// This overload handles LogDocSession; the other UpdateRecordAsync overloads in this class
        /// take LogSession or LogSetting.
        /// </summary>
        public async Task<bool> UpdateRecordAsync(string connectionString, LogDocSession document)
        {
            try
            {
                // Status is set on the caller's object before the ID check, so the document is
                // marked even when no write happens.
                document.Status = true;

                // A document whose ID is Guid.Empty is not written and the method reports true; a
                // document with any other ID gets the repository's result.
                if (document.ID != Guid.Empty)
                {
                    return await logDocSessionRepository.UpdateRecordAsync(connectionString, document);
                }
                else
                {
                    return true;
                }


            }
            catch (Exception ex)
            {
                return false;
            }

        }

        #endregion


        #region LogSettings

        public async Task<bool> UpdateRecordAsync(string connectionString, LogSetting log, int ID)
        {
            try
            {
                // The ID travels separately from the LogSetting, and the repository receives both
                // unchanged.
                return await logSettingRepository.UpdateRecordAsync(connectionString, log, ID);

            }
            catch (Exception ex)
            {
                return false;
            }
        }


        #endregion

        #region LogWarning

        public async Task<bool> AddRecordsAsync(string connectionString, List<LogWarning> list)
        {
            // Count is read before the try, so the list must not be null; an empty list returns
            // true without calling the repository.
            if (list.Count == 0)
            {
                return true;
            }

            try
            {
                return await logWarningRepository.AddRecordsAsync(connectionString, list);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion


        #region LogWarningSummary

        public async Task<bool> AddRecordsAsync(string connectionString, List<LogWarningSummary> list)
        {
            // Same rule as the warning batch: list must be non-null, and an empty list succeeds
            // without a write.
            if (list.Count == 0)
            {
                return true;
            }

            try
            {
                return await logWarningSummaryRepository.AddRecordsAsync(connectionString, list);

            }
            catch (Exception ex)
            {
                return false;
            }
        }



        #endregion

        #region LogViewType


        public async Task<bool> AddRecordsAsync(string connectionString, List<LogViewType> list)
        {
            // Same rule again: list must be non-null, and an empty list returns true before any
            // repository call.
            if (list.Count == 0)
            {
                return true;
            }

            try
            {
                return await logViewTypeRepository.AddRecordsAsync(connectionString, list);

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion
    }
}
