/*
 * Loads the distinct path records for one company by executing a stored procedure through a
 * MyDbContext. The result columns are materialized into DistinctPath objects and returned as a
 * list. Any failure is rethrown as a new Exception whose message comes from HandleException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;

using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    public class DistinctPathRepository : GenericDataRepository<DistinctPath>, IDistinctPathRepository
    {   
        /// <summary>
        /// Obtains all distinct path records matching company ID.
        /// </summary>
        /// <returns></returns>
        public async Task<IList<DistinctPath>> GetAllAsync(string connectionString, int companyID)
        {
            List<DistinctPath> list = new List<DistinctPath>();

            try
            {
                using (var ctx = new MyDbContext(connectionString))
                {
                    ctx.Configuration.AutoDetectChangesEnabled = false;

                    SqlParameter[] parameterList = new SqlParameter[1];
                    parameterList[0] = new SqlParameter("@companyID", SqlDbType.Int) { Value = companyID };
                    // The company ID is bound as an Int parameter, and the rows are read
                    // asynchronously into a list.
                    var query = await ctx.Database.SqlQuery<DistinctPath>(@"EXECUTE dbo.PAL_GetDistinctPaths @companyID", parameterList).ToListAsync();

                    if (!System.DBNull.Value.Equals(query))
                    {
                        list = query.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                string dbStr = "PALService/DataLayer-DISTINCT PATH";
                string dbMsg = "Error encountered retrieving list of unique paths.";
                // The third argument here is Common.MSGNUM_DEFAULT rather than a method name.
                throw new Exception(HandleException(dbStr, dbMsg, Common.MSGNUM_DEFAULT, ex), ex);

            }

            return list;

        }



    }
}
