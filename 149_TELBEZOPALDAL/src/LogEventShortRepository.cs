using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Data.SqlClient;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Read-only queries for short event records. Every query is company-scoped and goes through
    /// stored procedures.
    /// </summary>
    public class LogEventShortRepository : GenericDataRepository<LogEventShort>, ILogEventShortRepository
    {

        public async Task<IList<LogEventShort>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogEventShort> eventshorts = new List<LogEventShort>();

            eventshorts = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "spSelectLogEventShortByDateRange");
            // The ASPNET_StaffUser does not have Execute permission from sp_executesql 
            //  so SQL cannot be built inline - must use this patter "spSelectLogEventShortByDateRange"

            return eventshorts;
        }

        public async Task<IList<LogEventShort>> GetByDateRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEventShort> eventshorts = new List<LogEventShort>();

            eventshorts = await GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname, "spSelectLogEventShortByDateRangeAndEvent");
            // The ASPNET_StaffUser does not have Execute permission from sp_executesql 
            //  so SQL cannot be built inline - must use this patter "spSelectLogEventShortByDateRangeAndEvent"

            return eventshorts;
        }

        /// <summary>
        /// Uses the same procedure as GetByDateRangeAndEventAsync and applies no further filtering
        /// here, so the result matches that method for the same arguments.
        /// </summary>
        public async Task<IList<LogEventShort>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEventShort> eventshorts = new List<LogEventShort>();

            eventshorts = await GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname, "spSelectLogEventShortByDateRangeAndEvent");

            return eventshorts;
        }
    }
}
