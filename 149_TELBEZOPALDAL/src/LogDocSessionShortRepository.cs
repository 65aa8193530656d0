/*
 * Reads short document-session records for one company, either through the inherited
 * stored-procedure date-range helper or through raw SQL built from a shared base select. The raw
 * queries start from the company-filtered select, append date conditions on Start and order newest
 * first. They run through an Entity Framework context with change detection turned off. Failures
 * are rethrown with a message built by HandleException and the original exception as inner.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;
using System.Data.Entity;

namespace TELBEZO.PAL.DAL
{
    public class LogDocSessionShortRepository : GenericDataRepository<LogDocSessionShort>, ILogDocSessionShortRepository
    {

        /// <summary>
        /// Same shape as the crash-log read, but names the last-session stored procedure from
        /// StringConstants.
        /// </summary>
        public async Task<IList<LogDocSessionShort>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogDocSessionShort> returnCollection = new List<LogDocSessionShort>();
            returnCollection = await GetByDateRangeSpAsync(connectionString, companyID, daterange, StringConstants.USP_SELECT_LOGDOCSESSIONLAST);
            return returnCollection;
        }

        /// <summary>
        /// Callers append filters beginning with " and", so the clause must end in a space;
        /// companyID 42 gives "... where registrationID = '42' ".
        /// </summary>
        private string GetBaseGetByCompanyID(int companyID)
        {
            return "select ID from SRV_Manage where registrationID = '" + string.Format("{0}", companyID) + "' ";
        }

        public async Task<IList<LogDocSessionShort>> GetByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName)
        {
            IList<LogDocSessionShort> returnCollection = new List<LogDocSessionShort>();

            string strBase = GetBaseGetByCompanyID(companyID);
            // Only the day is kept, and the filter casts Start to DATE, so a session at any time
            // on that day matches.
            string datecondition = date.ToString("yyyy-MM-dd");

            String strfilter = String.Format(" and CAST(Start as DATE) = '{0}' ", datecondition);
            // The file name is bound as a parameter with "%" prepended, so it matches names ending
            // in the given value, e.g. "Model.dat" matches "C:\\proj\\Model.dat".
            strfilter += " and centralFileName like @centralFileName ";

            String strOrder = "order by start desc";

            try
            {
                using (var db = new MyDbContext(connectionString))
                {
                    // Results are only read, so skipping change detection avoids tracking work.
                    db.Configuration.AutoDetectChangesEnabled = false;
                    var result = await db.Database.SqlQuery<LogDocSessionShort>(strBase + strfilter + strOrder, new SqlParameter("@centralFileName", "%" + centralFileName)).ToListAsync();

                    if (!System.DBNull.Value.Equals(result)) returnCollection = result.ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("Error on Get by date range", "LogDocSessionShortRepository", "default constructor", ex), ex);
            }
            return returnCollection;
        }

        public async Task<IList<LogDocSessionShort>> GetByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to)
        {
            IList<LogDocSessionShort> returnCollection = new List<LogDocSessionShort>();

            string strBase = GetBaseGetByCompanyID(companyID);
            string strdateFrom = from.ToString("yyyy-MM-dd");
            string strdateTo = to.ToString("yyyy-MM-dd");

            // Both bounds are inclusive at day granularity; a session starting late on the "to"
            // day still matches because its time part is dropped.
            String strfilter = String.Format(" and CAST(Start as DATE) >= '{0}' ", strdateFrom);
            strfilter += String.Format(" and CAST(Start as DATE) <= '{0}' ", strdateTo);
            String strOrder = "order by start desc";

            try
            {
                using (var db = new MyDbContext(connectionString))
                {
                    db.Configuration.AutoDetectChangesEnabled = false;
                    var result = await db.Database.SqlQuery<LogDocSessionShort>(strBase + strfilter + strOrder).ToListAsync();

                    if (!System.DBNull.Value.Equals(result)) returnCollection = result.ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("Error on Get by date range", "LogDocSessionShortRepository", "default constructor", ex), ex);
            }
            return returnCollection;
        }
    }
}
