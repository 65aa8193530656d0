/*
 * Wraps the repository lookups for document-session logs, their short form and add-in logs so that
 * a failing query never reaches the caller. Each method starts with an empty list or a new object,
 * replaces it with the repository result, and passes any exception to WriteLogMessage. The
 * date-based and "last" list lookups then pad their result in a finally block to at least two
 * items, using placeholder entries with new Guids. GetLog and the single-record lookup return what
 * they have without padding.
 */
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class LogTableBLL : ILogTableBLL
    {
        #region Log
        /// <summary>
        /// Asks the repository for the company's sessions between from and to. If the call throws,
        /// resutls is still the empty list created above, so the finally block turns it into two
        /// placeholders.
        /// </summary>
        public async Task<IList<LogDocSession>> GetLogByDates(string connectionString, int companyID, DateTime from, DateTime to)
        {
            string msg = string.Empty;

            IList<LogDocSession> resutls = new List<LogDocSession>();
            
            try
            {
                resutls = await logDocSessionRepository.GetByDatesAsync(connectionString, companyID, from, to);
            }
            catch (Exception ex)
            {
                WriteLogMessage(ex.Message);
            }
            finally
            {
                // The list is padded to at least two entries, like the other lookups: 0 rows
                // give 2 placeholders, 1 row gives 1 more, and 2 or more are returned unchanged.
                if (resutls.Count == 0)
                {
                    // A placeholder carries a new ID, the requested company and the range start.
                    // For example, company 5 with no matches yields two entries with CompanyID 5,
                    // DocDateTime equal to from and two distinct IDs.
                    resutls.Add(new LogDocSession { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = from });
                    resutls.Add(new LogDocSession { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = from });
                }
                else if (resutls.Count == 1)
                    resutls.Add(new LogDocSession { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = from });
            }
            return resutls;
        }

        /// <summary>
        /// Returns every session for the company with no padding, so an empty or failed query gives
        /// the caller an empty list.
        /// </summary>
        public async Task<IList<LogDocSession>> GetLog(string connectionString, int companyID)
        {
            IList<LogDocSession> results = new List<LogDocSession>();

            try
            {
                results = await logDocSessionRepository.GetAllAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                WriteLogMessage(ex.Message);
            }
            return results;
        }
        #endregion        
               

        #region LogShort
        /// <summary>
        /// Follows the same steps as GetLogByDates but uses the short-form repository. A failed or
        /// empty query therefore also yields two placeholders dated from.
        /// </summary>
        public async Task<IList<LogDocSessionShort>> GetLogShortByDates(string connectionString, int companyID, DateTime from, DateTime to)
        {
            IList<LogDocSessionShort> resutls = new List<LogDocSessionShort>();

            try
            {
                resutls = await logDocSessionShortRepository.GetByDatesAsync(connectionString, companyID, from, to);
            }
            catch (Exception ex)
            {
                WriteLogMessage(ex.Message);
            }
            finally
            {
                if (resutls.Count == 0)
                {
                    resutls.Add(new LogDocSessionShort { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = from });
                    resutls.Add(new LogDocSessionShort { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = from });
                }
                else if (resutls.Count == 1)
                {
                    resutls.Add(new LogDocSessionShort { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = from });
                }
            }
            return resutls;
        }

        /// <summary>
        /// Filters short sessions by one date and a file name. The exception text is kept in msg
        /// rather than logged at once, so WriteLogMessage runs exactly once per call, after
        /// padding, whether or not the query failed.
        /// </summary>
        public async Task<IList<LogDocSessionShort>> GetLogShortByDate(string connectionString, int companyID, DateTime date, string centralFileName)
        {
            string msg = string.Empty;

            IList<LogDocSessionShort> resutls = new List<LogDocSessionShort>();

            try
            {
                resutls = await logDocSessionShortRepository.GetByDateAndFileNameAsync(connectionString, companyID, date, centralFileName);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            finally
            {
                if (resutls.Count == 0)
                {
                    // Placeholders take the single requested date, because this lookup has no
                    // range start.
                    resutls.Add(new LogDocSessionShort { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = date });
                    resutls.Add(new LogDocSessionShort { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = date });
                }
                else if (resutls.Count == 1)
                {
                    resutls.Add(new LogDocSessionShort { ID = Guid.NewGuid(), CompanyID = companyID, DocDateTime = date });
                }
            }

            WriteLogMessage(msg);
            return resutls;
        }

        /// <summary>
        /// Reads one full LogDocSession through the document-ID lookup. On any exception the
        /// default-constructed object from above is returned.
        /// </summary>
        public async Task<LogDocSession> GetLogShortByID(string connectionString, Guid id)
        {
            string msg = string.Empty;

            LogDocSession resutl = new LogDocSession();

            try
            {
                resutl = await logDocSessionRepository.Get_ByDocIDAsync(connectionString, id);
            }
            catch
            {
                // The catch has no exception variable, so the fixed database-communication text is
                // logged instead of the exception's own message.
                msg = ApplicationMessage.ErrorInDatabaseCommunications;
            }
            WriteLogMessage(msg);
            return resutl;
        }

        #endregion        

        #region Get server log and short last time
        /// <summary>
        /// The daterange string is passed to the repository unchanged. Padding still guarantees at
        /// least two entries.
        /// </summary>
        public async Task<IList<LogDocSession>> GetLogLast(string connectionString, int companyID, string daterange)
        {
            IList<LogDocSession> results = new List<LogDocSession>();

            try
            {
                results = await logDocSessionRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception ex)
            {
                WriteLogMessage(ex.Message);
            }
            finally
            {
                if (results.Count == 0)
                {
                    // These placeholders set only a new ID; no company or date is filled in,
                    // unlike the date-based lookups.
                    results.Add(new LogDocSession { ID = Guid.NewGuid() });
                    results.Add(new LogDocSession { ID = Guid.NewGuid() });
                }
                else if (results.Count == 1)
                {
                    results.Add(new LogDocSession { ID = Guid.NewGuid() });
                }
            }
            return results;
        }

        /// <summary>
        /// Mirrors GetLogLast for the short form: same repository call shape, same padding to two
        /// ID-only placeholders.
        /// </summary>
        public async Task<IList<LogDocSessionShort>> GetLogShortLast(string connectionString, int companyID, string daterange)
        {
            IList<LogDocSessionShort> results = new List<LogDocSessionShort>();

            try
            {
                results = await logDocSessionShortRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception ex)
            {
                WriteLogMessage(ex.Message);
            }
            finally
            {
                if (results.Count == 0)
                {
                    results.Add(new LogDocSessionShort { ID = Guid.NewGuid() });
                    results.Add(new LogDocSessionShort { ID = Guid.NewGuid() });
                }
                else if (results.Count == 1)
                {
                    results.Add(new LogDocSessionShort { ID = Guid.NewGuid() });
                }
            }
            return results;
        }
        #endregion

        #region AddIn
        /// <summary>
        /// Returns the latest add-in log entries for the company and date range. As in
        /// GetLogShortByDate, the exception message is held until after padding and written in one
        /// WriteLogMessage call.
        /// </summary>
        public async Task<IList<LogAddIn>> GetAddinLast(string connectionString, int companyID, string daterange)
        {
            string msg = string.Empty;

            IList<LogAddIn> results = new List<LogAddIn>();

            try
            {                
                results = await logAddInRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception ex)
            {                
                msg = ex.Message;
            }
            finally
            {
                // Reaching this check after a failure means results is the initial empty list, so
                // the caller receives two generated entries.
                if (results.Count == 0)
                {
                    results.Add(new LogAddIn { ID = Guid.NewGuid() });
                    results.Add(new LogAddIn { ID = Guid.NewGuid() });
                }
                else if (results.Count == 1)
                {
                    results.Add(new LogAddIn());
                }
            }

            WriteLogMessage(msg);
            return results;
        }
        #endregion
    }
}
