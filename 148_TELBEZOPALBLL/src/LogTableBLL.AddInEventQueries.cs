/*
 * Fetches log records of several kinds (add-in, crash, event, short event, element) for one
 * company and date range by delegating each query to a matching repository, then hands the list
 * back to the caller. Every method follows the same pattern: start from an empty list, await the
 * repository call, catch any exception and pass its message to WriteLogMessage, then, in a finally
 * block, pad a result of zero or one entries up to two. The padding entries are new objects with
 * only a fresh Guid ID set. Because exceptions are caught, a failed query returns two placeholder
 * entries instead of throwing.
 */
using System;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;
using System.Collections.Generic;

namespace TELBEZO.PAL.BLL
{
    public partial class LogTableBLL : ILogTableBLL
    {
        public async Task<IList<LogAddIn>> GetLogAddInByRange(string connectionString, int companyID, string daterange)
        {
            // Holds the caught exception's message; it stays empty when the query succeeds, yet it
            // is still passed to WriteLogMessage after the finally block.
            string ex = string.Empty;
            // Initialised to an empty list so the finally block has a non-null list to pad when
            // the repository call throws before assigning.
            IList<LogAddIn> content = new List<LogAddIn>();

            try
            {
                content = await logAddInRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            }
            catch (Exception exx)
            {
                ex = exx.Message;
            }
            finally
            {
                // Padding runs whether or not an exception occurred. Example: zero rows gives two
                // placeholders, one row gives the row plus one placeholder, and three rows are
                // returned unchanged.
                if (content.Count == 0)
                {
                    // Placeholders carry only a new Guid, so they are distinct from each other and
                    // from real rows by ID; their other properties keep their default values.
                    content.Add(new LogAddIn() { ID = Guid.NewGuid() });
                    content.Add(new LogAddIn() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogAddIn() { ID = Guid.NewGuid() });
                }
            }
            // Called on every path, so a successful query also reaches WriteLogMessage, with an
            // empty message.
            WriteLogMessage(ex);

            return content;

        }

        /// <summary>
        /// Same query-and-pad pattern for crash logs, but the message is logged only from the catch
        /// block.
        /// </summary>
        public async Task<IList<LogCrash>> GetLogCrashByRange(string connectionString, int companyID, string daterange)
        {
            string ex = string.Empty;
            IList<LogCrash> content = new List<LogCrash>();

            try
            {
                content = await logCrashRepository.GetByDateRangeAsync(connectionString, companyID, daterange);

            }
            catch (Exception exx)
            {
                ex = exx.Message;
                // Logging here, not after the finally block, means WriteLogMessage runs only when
                // the repository call failed.
                WriteLogMessage(ex);

            }
            finally
            {
                if (content.Count == 0)
                {
                    content.Add(new LogCrash() { ID = Guid.NewGuid() });
                    content.Add(new LogCrash() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogCrash() { ID = Guid.NewGuid() });
                }
            }
            return content;

        }

        /// <summary>
        /// Same pattern for full event logs over a date range, without filtering by event name.
        /// </summary>
        public async Task<IList<LogEvent>> GetLogEventByRange(string connectionString, int companyID, string daterange)
        {
            IList<LogEvent> content = new List<LogEvent>();

            try
            {
                content = await logEventRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller receives the two padded
                // placeholders rather than an error.
                WriteLogMessage(ex.Message);
            }
            finally
            {
                if (content.Count == 0)
                {
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                }
            }
            return content;

        }

        /// <summary>
        /// Like GetLogEventByRange but narrows the query to one event name through the repository's
        /// date-range-and-event lookup.
        /// </summary>
        public async Task<IList<LogEvent>> GetLogEventByRangeAndEvent(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEvent> content = new List<LogEvent>();

            try
            {
                content = await logEventRepository.GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname);
            }
            catch (Exception exx)
            {
                WriteLogMessage(exx.Message);
            }
            finally
            {
                if (content.Count == 0)
                {
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                }
            }
            return content;

        }

        /// <summary>
        /// Uses the repository's GetLastByDateRangeAsync with an event name; whatever count it
        /// returns, a result with fewer than two entries is still padded to two.
        /// </summary>
        public async Task<IList<LogEvent>> GetCurrentLogEventByRange(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEvent> content = new List<LogEvent>();

            try
            {
                content = await logEventRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange, eventname);
            }
            catch (Exception exx)
            {
                WriteLogMessage(exx.Message);
            }
            finally
            {
                if (content.Count == 0)
                {
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogEvent() { ID = Guid.NewGuid() });
                }
            }
            return content;

        }

        /// <summary>
        /// Short-event counterpart of GetLogEventByRangeAndEvent, reading through the short-event
        /// repository and returning LogEventShort items.
        /// </summary>
        public async Task<IList<LogEventShort>> GetLogEventShortByRangeAndEvent(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEventShort> content = new List<LogEventShort>();

            try
            {
                content = await logEventShortRepository.GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname);
            }
            catch (Exception exx)
            {
                WriteLogMessage(exx.Message);

            }
            finally
            {
                // The padding count is the same as for the other log types: fewer than two entries
                // is topped up to exactly two.
                if (content.Count == 0)
                {
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                }
            }
            return content;

        }

        /// <summary>
        /// Short-event counterpart of GetLogEventByRange, covering all events in the range for the
        /// company.
        /// </summary>
        public async Task<IList<LogEventShort>> GetLogEventShortByRange(string connectionString, int companyID, string daterange)
        {
            IList<LogEventShort> content = new List<LogEventShort>();

            try
            {
                content = await logEventShortRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception exx)
            {
                WriteLogMessage(exx.Message);

            }
            finally
            {
                if (content.Count == 0)
                {
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                }
            }
            return content;
        }

        /// <summary>
        /// Short-event counterpart of GetCurrentLogEventByRange, calling GetLastByDateRangeAsync on
        /// the short-event repository.
        /// </summary>
        public async Task<IList<LogEventShort>> GetCurrentLogEventShortByRange(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEventShort> content = new List<LogEventShort>();

            try
            {
                content = await logEventShortRepository.GetLastByDateRangeAsync(connectionString, companyID, daterange, eventname);
            }
            catch (Exception exx)
            {
                WriteLogMessage(exx.Message);

            }
            finally
            {
                if (content.Count == 0)
                {
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogEventShort() { ID = Guid.NewGuid() });
                }
            }
            return content;

        }

        /// <summary>
        /// Element-log query that follows the add-in method's shape: the message is collected in
        /// the catch block and logged once after padding.
        /// </summary>
        public async Task<IList<LogElement>> GetLogElementByRange(string connectionString, int companyID, string daterange)
        {
            // Stays empty unless the repository call throws, and is then passed to
            // WriteLogMessage.
            string ex = string.Empty;
            IList<LogElement> content = new List<LogElement>();

            try
            {
                content = await logElementRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
            }
            catch (Exception exx)
            {
                ex = exx.Message;

            }
            finally
            {
                // After a caught failure content is still the initial empty list, so this branch
                // adds two placeholders.
                if (content.Count == 0)
                {
                    content.Add(new LogElement() { ID = Guid.NewGuid() });
                    content.Add(new LogElement() { ID = Guid.NewGuid() });
                }
                else if (content.Count == 1)
                {
                    content.Add(new LogElement() { ID = Guid.NewGuid() });
                }
            }
            // Reached on both success and failure, after the finally block has already padded the
            // list.
            WriteLogMessage(ex);

            return content;

        }
    }
}
