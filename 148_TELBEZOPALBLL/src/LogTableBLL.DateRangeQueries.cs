/*
 * Reads log records of several kinds (elements, links, machines, prints, sessions) for a company,
 * either by a date-range string or by a document session ID, by passing the connection string,
 * company ID and filter straight to the matching repository. Every method follows the same
 * pattern: it starts with an empty list, replaces it with the repository result, and catches any
 * exception so that only its message is written through WriteLogMessage and no exception reaches
 * the caller. A finally block then pads a list that holds fewer than two items with placeholder
 * records that carry only a fresh Guid. The GetItemsToSync variants differ only in calling the
 * repository's GetLastByDateRangeAsync instead of GetByDateRangeAsync.
 */
using AutoMapper;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Utils;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class LogTableBLL : ILogTableBLL
    {
        /// <summary>
        /// Passes the date-range string to the repository without parsing or checking it. A
        /// repository result of three elements comes back unchanged, one element comes back with
        /// one placeholder appended, and a failed query comes back as two placeholders.
        /// </summary>
        public async Task<IList<LogElement>> GetLogElementByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            // Holds the caught message so it can be logged after the finally block has run; it
            // stays empty when the query succeeds.
            var exceptionMessage = string.Empty;
            // Starts as an empty list so that the padding in finally has a list to count and fill
            // when the repository call throws before assigning.
            IList<LogElement> result = new List<LogElement>();
            try
            {
                result = await this.logElementRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                exceptionMessage = e.Message;
            }
            finally
            {
                // Runs whether or not the query failed, so a caller cannot tell a failure from an
                // empty range by the item count. Placeholders can be recognised only because their
                // IDs match no stored record.
                if (result.Count == 0)
                {
                    // Each placeholder gets its own Guid.NewGuid(), so the two padding items never
                    // share an ID.
                    result.Add(new LogElement() { ID = Guid.NewGuid() });
                    result.Add(new LogElement() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogElement() { ID = Guid.NewGuid() });
                }
            }

            // Logging happens after padding, which means the message is written once whether the
            // try block succeeded or failed.
            this.WriteLogMessage(exceptionMessage);
            return result;
        }

        /// <summary>
        /// Works like the date-range lookup but filters by document session ID. Its placeholders
        /// also carry that ID, so every returned item, real or padded, reports the session that was
        /// asked for.
        /// </summary>
        public async Task<IList<LogElement>> GetLogElementByDocSessionIDAsync(string connectionString, int companyID, Guid id)
        {
            var exceptionMessage = string.Empty;
            IList<LogElement> result = new List<LogElement>();
            try
            {
                result = await this.logElementRepository.GetByDocSessionIDAsync(connectionString, companyID, id);
            }
            catch (Exception e)
            {
                exceptionMessage = e.Message;
            }
            finally
            {
                if (result.Count == 0)
                {
                    // Copies the requested id into DocSessionID so the padded items still match
                    // the filter that the caller passed in.
                    result.Add(new LogElement() { ID = Guid.NewGuid(), DocSessionID = id });
                    result.Add(new LogElement() { ID = Guid.NewGuid(), DocSessionID = id });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogElement() { ID = Guid.NewGuid(), DocSessionID = id });
                }
            }

            this.WriteLogMessage(exceptionMessage);
            return result;
        }

        /// <summary>
        /// Unlike the element lookups, this method writes the exception message inside the catch
        /// block, so nothing is logged when the repository call succeeds.
        /// </summary>
        public async Task<IList<LogLink>> GetLogLinkByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogLink> result = new List<LogLink>();
            try
            {
                result = await this.logLinkRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                // The message is logged before the padding in finally runs, and the method still
                // returns normally with two placeholder links.
                this.WriteLogMessage(e.Message);
            }
            finally
            {
                if (result.Count == 0)
                {
                    result.Add(new LogLink() { ID = Guid.NewGuid() });
                    result.Add(new LogLink() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogLink() { ID = Guid.NewGuid() });
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the repository's GetLastByDateRangeAsync, so the records returned are whatever that
        /// query selects rather than the full date-range set. The padding to at least two items is
        /// the same as in the other lookups.
        /// </summary>
        public async Task<IList<LogLink>> GetItemsToSyncLogLinkByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogLink> result = new List<LogLink>();
            try
            {
                // The repository result is assigned directly to result, so padding in finally
                // appends to the list that the repository returned.
                result = await this.logLinkRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                this.WriteLogMessage(e.Message);
            }
            finally
            {
                if (result.Count == 0)
                {
                    result.Add(new LogLink() { ID = Guid.NewGuid() });
                    result.Add(new LogLink() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogLink() { ID = Guid.NewGuid() });
                }
            }

            return result;
        }

        /// <summary>
        /// Machine records by date range, handled the same way: a caught exception is logged right
        /// away and the caller receives two placeholder machines.
        /// </summary>
        public async Task<IList<LogMachine>> GetLogMachineByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogMachine> result = new List<LogMachine>();
            try
            {
                result = await this.logMachineRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                this.WriteLogMessage(e.Message);
            }
            finally
            {
                if (result.Count == 0)
                {
                    result.Add(new LogMachine() { ID = Guid.NewGuid() });
                    result.Add(new LogMachine() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogMachine() { ID = Guid.NewGuid() });
                }
            }

            return result;
        }

        /// <summary>
        /// Machine counterpart of the link sync query; it calls GetLastByDateRangeAsync and pads
        /// the result the same way.
        /// </summary>
        public async Task<IList<LogMachine>> GetItemsToSyncLogMachineByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogMachine> result = new List<LogMachine>();
            try
            {
                result = await this.logMachineRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                this.WriteLogMessage(e.Message);
            }
            finally
            {
                if (result.Count == 0)
                {
                    result.Add(new LogMachine() { ID = Guid.NewGuid() });
                    result.Add(new LogMachine() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogMachine() { ID = Guid.NewGuid() });
                }
            }

            return result;
        }

        /// <summary>
        /// Print records by date range. A single returned print comes back as two items: the real
        /// print first, then a placeholder with a new Guid.
        /// </summary>
        public async Task<IList<LogPrint>> GetLogPrintByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogPrint> result = new List<LogPrint>();
            try
            {
                result = await this.logPrintRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                this.WriteLogMessage(e.Message);
            }
            finally
            {
                if (result.Count == 0)
                {
                    result.Add(new LogPrint() { ID = Guid.NewGuid() });
                    result.Add(new LogPrint() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogPrint() { ID = Guid.NewGuid() });
                }
            }

            return result;
        }

        /// <summary>
        /// Session records by date range, following the same pattern in which exceptions are logged
        /// inside catch and the list is padded to at least two items.
        /// </summary>
        public async Task<IList<LogSession>> GetLogSessionByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogSession> result = new List<LogSession>();
            try
            {
                result = await this.logSessionRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                this.WriteLogMessage(e.Message);
            }
            finally
            {
                if (result.Count == 0)
                {
                    result.Add(new LogSession() { ID = Guid.NewGuid() });
                    result.Add(new LogSession() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogSession() { ID = Guid.NewGuid() });
                }
            }

            return result;
        }

        /// <summary>
        /// Session counterpart of the sync queries. It logs a caught exception inside catch and
        /// also calls WriteLogMessage after the finally block.
        /// </summary>
        public async Task<IList<LogSession>> GetItemsToSyncLogSessionByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            var exceptionMessage = string.Empty;
            IList<LogSession> result = new List<LogSession>();
            try
            {
                result = await this.logSessionRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception e)
            {
                this.WriteLogMessage(e.Message);
            }
            finally
            {
                if (result.Count == 0)
                {
                    result.Add(new LogSession() { ID = Guid.NewGuid() });
                    result.Add(new LogSession() { ID = Guid.NewGuid() });
                }
                else if (result.Count == 1)
                {
                    result.Add(new LogSession() { ID = Guid.NewGuid() });
                }
            }

            this.WriteLogMessage(exceptionMessage);
            return result;
        }
    }
}
