/*
 * Reads the project numbers of one company from the database and returns them as lists of
 * QryProjectNumber. Each method opens its own context from the given connection string and runs
 * one query keyed on the company ID: a SELECT DISTINCT on tblProject in the first, a stored
 * procedure in the second. The context is disposed before the method returns. Any failure is
 * rethrown as a new Exception whose message comes from the inherited HandleException, with the
 * original kept as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    public class QryProjectNumberRepository : GenericDataRepository<QryProjectNumber>, IQryProjectNumberRepository
    {
        /// <param name="connectionString">The database connection</param>
        public async Task<IList<QryProjectNumber>> GetProjectNumbersAsync(string connectionString, int companyID)
        {
            var projectNumber = new List<QryProjectNumber>();

            try
            {
                using (MyDbContext uow = new MyDbContext(connectionString))
                {
                    // DISTINCT returns each project number once even when several project rows
                    // share it, and NOLOCK reads without shared locks, so rows from uncommitted
                    // transactions can show up.
                    string SQL = @"SELECT DISTINCT(ProjectNumber)
	                    FROM tblProject WITH(NOLOCK)
	                    WHERE CompanyID = @CompanyID";

                    // The company ID is sent as a typed Int parameter rather than being written
                    // into the SQL text.
                    SqlParameter[] param = new SqlParameter[1];
                    param[0] = new SqlParameter("@CompanyID", SqlDbType.Int);
                    param[0].Value = companyID;

                    var nRecords = await uow.Database.SqlQuery<QryProjectNumber>(SQL, param).ToListAsync();
                    if (!DBNull.Value.Equals(nRecords)) projectNumber = nRecords.ToList();
                }
            }
            catch (Exception e)
            {
                throw new Exception(HandleException("QryProjectNumberRepository", "GetProjectNumbersAsync", "Data Access Layer", e), e);
            }

            return projectNumber;
        }

        /// <param name="companyID">The companyID for the specific company</param>
        public async Task<IList<QryProjectNumber>> GetProjectNumberAndNameAsync(string connectionString, int companyID)
        {
            var projectNumber = new List<QryProjectNumber>();

            try
            {
                using (MyDbContext uow = new MyDbContext(connectionString))
                {
                    // Change detection is switched off for this short-lived context, which only
                    // reads.
                    uow.Configuration.AutoDetectChangesEnabled = false;

                    SqlParameter[] param = new SqlParameter[1];
                    param[0] = new SqlParameter("@CompanyID", SqlDbType.Int);
                    param[0].Value = companyID;

                    var nRecords = await uow.Database.SqlQuery<QryProjectNumber>(
                        "exec sptblProject_SelectSingle @CompanyID",
                        param
                    ).ToListAsync();

                    if (!DBNull.Value.Equals(nRecords)) projectNumber = nRecords.ToList();
                }
            }
            catch (Exception e)
            {
                throw new Exception(HandleException("QryProjectNumberRepository", "GetProjectNumberAndNameAsync", "Data Access Layer", e), e);
            }

            return projectNumber;
        }
    }
}
