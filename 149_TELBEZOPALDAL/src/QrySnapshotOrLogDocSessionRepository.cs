namespace TELBEZO.PAL.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Data;
    using System.Threading.Tasks;

    using TELBEZO.PAL.DOM;

    /// <summary>
    /// Data Repository class 
    /// </summary>
    public class QrySnapshotOrLogDocSessionRepository : GenericDataRepository<QrySnapshotOrLogDocSession>, IQrySnapshotOrLogDocSessionRepository
    {
        /// <summary>
        /// Reads the rows of one project (tblpfs for snapshots, tbldcs otherwise) whose staged time
        /// lies between dateFrom and dateTo, inclusive.
        /// </summary>
        public async Task<List<DOM.QrySnapshotOrLogDocSession>> ReadByDateAndProjectIDAsync(string connectionString, int projID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            // Starts empty, so a query that matches no rows returns an empty list rather than
            // null.
            List<QrySnapshotOrLogDocSession> _list = new List<QrySnapshotOrLogDocSession>();

            // Any failure while opening the context or running the query is logged through
            // HandleException and rethrown as a new Exception, with the original kept as its inner
            // exception.
            try
            {
                // This is the table suffix joined to "tbl" in the query text below. Changing it
                // changes which table every query in this method reads.
                string _whereClause = isSnapshot ? "pfs" : "dcs";

                // Instantiate context
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // Turn off AutoDetectChanges for better performance
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    { // Execute query
                        // Define parameters for query
                        SqlParameter[] _pars = new SqlParameter[4];
                        _pars[0] = new SqlParameter("@projID", SqlDbType.Int);       _pars[0].Value = projID;
                        // SqlDbType.DateTime only accepts values from the year 1753 onward. An
                        // earlier value, such as DateTime.MinValue, makes the query throw, and
                        // that error is then wrapped by the catch below.
                        _pars[1] = new SqlParameter("@dateFrom", SqlDbType.DateTime); _pars[1].Value = dateFrom;
                        _pars[2] = new SqlParameter("@dateTo", SqlDbType.DateTime);   _pars[2].Value = dateTo;
                        _pars[3] = new SqlParameter("@isSnapshot", SqlDbType.Bit);    _pars[3].Value = isSnapshot;

                        // Both bounds are inclusive, so a record staged exactly at dateTo is
                        // returned. The table name is built from the fixed prefix and
                        // _whereClause, so the query reads tblpfs for snapshots and tbldcs otherwise.
                        var result = await myDbContext.Database.SqlQuery<QrySnapshotOrLogDocSession>("SELECT * FROM tbl" + _whereClause + " WHERE [" + _whereClause + "ProjectFK] = @projID AND [" + _whereClause + "StagedAt] >= @dateFrom AND [" + _whereClause + "StagedAt] <= @dateTo", _pars).ToListAsync();
                        // ToListAsync already produced a list; it is copied into _list before it
                        // is returned.
                        if (!DBNull.Value.Equals(result)) _list = result.ToList(); // set to list of records from the database if not nothing
                    }
                } // end using MyDbContext
            }

            catch (Exception ex)
            {
                // Handle exception.
                throw new Exception(HandleException("Exception in DAL", "Class = QrySnapshotOrLogDocSession, Method = ReadByDateAndProjectID(projID), Context = DBO (source)", "Condition = dbo.tblProjectFileSnapshots/spProjectFileSnapshots_ReadByDateAndProjectID RDBMS,", ex), ex);
            }

            // The result is either the queried rows or an empty list. Failures never reach this
            // line, because the catch always throws.
            return _list;

        }

        /// <summary>
        /// Method to read a list of records by their date range and company ID
        /// </summary>
        /// <param name="connectionString">Connection String to the database</param>
        /// <param name="dateFrom">Date that determines the lower limit of a date range search</param>
        /// <param name="dateTo">Date that determines the upper limit of a date range search</param>
        /// <returns>List of data records</returns>
        public async Task<List<DOM.QrySnapshotOrLogDocSession>> ReadByDateAsync(string connectionString, int companyID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            // Data to return
            List<QrySnapshotOrLogDocSession> _list = new List<QrySnapshotOrLogDocSession>();

            try
            {
                string _whereClause = isSnapshot ? "pfs" : "dcs";

                // Instantiate context
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // Turn off AutoDetectChanges for better performance
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    { // Execute query
                        // Define parameters for query
                        SqlParameter[] _pars = new SqlParameter[4];
                        // Parameter names must match the @ placeholders in the query text, because
                        // they are bound by name.
                        _pars[0] = new SqlParameter("@companyID", SqlDbType.Int); _pars[0].Value = companyID;
                        _pars[1] = new SqlParameter("@dateFrom", SqlDbType.DateTime); _pars[1].Value = dateFrom;
                        _pars[2] = new SqlParameter("@dateTo", SqlDbType.DateTime); _pars[2].Value = dateTo;
                        _pars[3] = new SqlParameter("@isSnapshot", SqlDbType.Bit); _pars[3].Value = isSnapshot;

                        // Filters on the company key instead of the project key, so this returns rows
                        // from every project of the company within the inclusive date range.
                        var result = await myDbContext.Database.SqlQuery<QrySnapshotOrLogDocSession>("SELECT * FROM tbl" + _whereClause + " WHERE [" + _whereClause + "CompanyFK] = @companyID AND [" + _whereClause + "StagedAt] >= @dateFrom AND [" + _whereClause + "StagedAt] <= @dateTo", _pars).ToListAsync();
                        if (!DBNull.Value.Equals(result)) _list = result.ToList(); // set to list of records from the database if not nothing
                    }
                } // end using MyDbContext
            }

            catch (Exception ex)
            {
                // Handle exception.
                throw new Exception(HandleException("Exception in DAL", "Class = QrySnapshotOrLogDocSession, Method = ReadByDate(), Context = DBO (source)", "Condition = dbo.tblProjectFileSnapshots/spProjectFileSnapshots_ReadByDateAndProjectID RDBMS,", ex), ex);
            }

            // This is an empty list when no rows match the company and date range.
            return _list;
        }

        /// <summary>
        /// Method to read all of the snapshot or log doc session records
        /// </summary>
        /// <param name="connectionString">Connection String to the database</param>
        /// <param name="companyID">The environment variable representing the company id of the user.  This is the key to tblCompanies.</param>
        /// <returns>List of snapshot data records</returns>
        public async Task<List<DOM.QrySnapshotOrLogDocSession>> ReadAllAsync(string connectionString, int companyID, bool isSnapshot)
        {
            // Data to return
            List<QrySnapshotOrLogDocSession> _list = new List<QrySnapshotOrLogDocSession>();

            try
            {
                string _whereClause = isSnapshot ? "pfs" : "dcs";

                // Instantiate context
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // Turn off AutoDetectChanges for better performance
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    { // Execute query
                        // Only two parameters are created because this query filters on company
                        // alone.
                        SqlParameter[] _pars = new SqlParameter[2];
                        _pars[0] = new SqlParameter("@companyID", SqlDbType.Int); _pars[0].Value = companyID;
                        _pars[1] = new SqlParameter("@isSnapshot", SqlDbType.Bit); _pars[1].Value = isSnapshot;

                        // There is no date filter here, so every row of the table for the company is
                        // loaded into memory at once.
                        var result = await myDbContext.Database.SqlQuery<QrySnapshotOrLogDocSession>("SELECT * FROM tbl" + _whereClause + " WHERE [" + _whereClause + "CompanyFK] = @companyID", _pars).ToListAsync();
                        if (!DBNull.Value.Equals(result)) _list = result.ToList(); // set to list of records from the database if not nothing
                    }
                } // end using MyDbContext
            }

            catch (Exception ex)
            {
                // Handle exception.
                throw new Exception(HandleException("Exception in DAL", "Class = QrySnapshotOrLogDocSession, Method = ReadAll(params), Context = DBO (source)", "Condition = dbo.tblProjectFileSnapshots/spProjectFileSnapshots_ReadByDateAndProjectID RDBMS,", ex), ex);
            }

            return _list;

        }

        /// <summary>
        /// To delete all the records within a date range inclusively.
        /// </summary>
        /// <param name="connectionString">Connection String to the database</param>
        /// <param name="companyID">The environment variable representing the company id of the user.  This is the key to tblCompanies.</param>
        /// <param name="dateFrom">Date that determines the lower limit of a date range search</param>
        /// <param name="dateTo">Date that determines the upper limit of a date range search</param>
        /// <returns>number of records affected</returns>       
        public async Task<int> DeleteByDateAsync(string connectionString, int companyID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            // Data to return
            int _rowsAffected = 0;

            // A failed delete surfaces as an exception and never as a row count of 0, so callers
            // can tell "nothing matched" apart from "failed".
            try
            {
                // Every method that deletes by snapshot writes its WHERE clause after this
                // prefix, which names tblpfs for snapshots and tbldcs otherwise.
                string _prefix = isSnapshot ? "pfs" : "dcs";
                string _deleteFrom = "DELETE FROM tbl" + _prefix;

                // Instantiate context
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // Turn off AutoDetectChanges for better performance
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    { // Execute query

                        // Define parameters for query
                        SqlParameter[] _pars = new SqlParameter[4];
                        // The delete is limited to a single company. Both date bounds are
                        // inclusive, matching the read methods.
                        _pars[0] = new SqlParameter("@companyID", SqlDbType.Int);       _pars[0].Value = companyID;
                        _pars[1] = new SqlParameter("@dateFrom", SqlDbType.DateTime);   _pars[1].Value = dateFrom;
                        _pars[2] = new SqlParameter("@dateTo", SqlDbType.DateTime);     _pars[2].Value = dateTo;
                        _pars[3] = new SqlParameter("@isSnapshot", SqlDbType.Bit);      _pars[3].Value = isSnapshot;

                        // The returned count is the number of rows SQL Server deleted. It is 0
                        // when nothing matches, including when dateFrom is later than dateTo.
                        _rowsAffected = await myDbContext.Database.ExecuteSqlCommandAsync(_deleteFrom + " WHERE [" + _prefix + "CompanyFK] = @companyID AND [" + _prefix + "StagedAt] >= @dateFrom AND [" + _prefix + "StagedAt] <= @dateTo", _pars);
                    }
                } // end using MyDbContext

            }

            catch (Exception ex)
            {
                // Handle exception.
                throw new Exception(HandleException("Exception in DAL", "Class = QrySnapshotOrLogDocSessionRepository; Method = Delete(); Context = DBO (source)", "Condition = dbo.tblProjectFileSnapshots/spProjectFileSnapshots_ReadByDateAndProjectID RDBMS,", ex), ex);
            }

            return _rowsAffected;
        }

        /// <summary>
        /// To delete all the records within a date range inclusively by using the project id.
        /// </summary>
        /// <param name="connectionString">Connection String to the database</param>
        /// <param name="projID">The environment variable representing the project id.  This is the key to tblProjects.</param>
        /// <param name="dateFrom">Date that determines the lower limit of a date range search</param>
        /// <param name="dateTo">Date that determines the upper limit of a date range search</param>
        /// <returns>number of records affected</returns>  
        public async Task<int> DeleteByDateAndProjectIDAsync(string connectionString, int projID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            // Data to return
            int _rowsAffected = 0;
            try
            {
                string _prefix = isSnapshot ? "pfs" : "dcs";
                string _deleteFrom = "DELETE FROM tbl" + _prefix;

                // Instantiate context
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // Turn off AutoDetectChanges for better performance
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    { // Execute query

                        // Define parameters for query
                        SqlParameter[] _pars = new SqlParameter[4];
                        _pars[0] = new SqlParameter("@projID", SqlDbType.Int);          _pars[0].Value = projID;
                        _pars[1] = new SqlParameter("@dateFrom", SqlDbType.DateTime);   _pars[1].Value = dateFrom;
                        _pars[2] = new SqlParameter("@dateTo", SqlDbType.DateTime);     _pars[2].Value = dateTo;
                        _pars[3] = new SqlParameter("@isSnapshot", SqlDbType.Bit);      _pars[3].Value = isSnapshot;

                        // Removes every row of the project whose staged time falls within
                        // the inclusive range, whatever company the project belongs to.
                        _rowsAffected = await myDbContext.Database.ExecuteSqlCommandAsync(_deleteFrom + " WHERE [" + _prefix + "ProjectFK] = @projID AND [" + _prefix + "StagedAt] >= @dateFrom AND [" + _prefix + "StagedAt] <= @dateTo", _pars);
                    }
                } // end using MyDbContext

            }

            catch (Exception ex)
            {
                // Handle exception.
                throw new Exception(HandleException("Exception in DAL", "Class = QrySnapshotOrLogDocSessionRepository; Method = DeleteByDateAndProjectID(); Context = DBO (source)", "Condition = dbo.tblProjectFileSnapshots/spProjectFileSnapshots_ReadByDateAndProjectID RDBMS,", ex), ex);
            }

            return _rowsAffected;
        }

        /// <summary>
        /// To delete the log doc session records of an item within a date range inclusively.
        /// </summary>
        /// <param name="connectionString">Connection String to the database</param>
        /// <param name="companyID">The environment variable representing the company id of the user.  This is the key to tblCompanies.</param>
        /// <param name="item">The central file name of the item</param>
        /// <param name="dateFrom">Date that determines the lower limit of a date range search</param>
        /// <param name="dateTo">Date that determines the upper limit of a date range search</param>
        /// <returns>number of records affected</returns>    
        public async Task<int> DeleteLogDocSession_ByDateAndCentralFileNameAsync(string connectionString, int companyID, string item, DateTime dateFrom, DateTime dateTo)
        {
            // Data to return
            int _rowsAffected = 0;

            try
            {
                // This method deletes from tbldcs, the session table, and never from tblpfs like
                // the other delete methods may.
                string _deleteFrom = "DELETE FROM tbldcs";

                // Instantiate context
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // Turn off AutoDetectChanges for better performance
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    { // Execute query

                        // Define parameters for query
                        SqlParameter[] _pars = new SqlParameter[4];
                        // Object initializers set Value here; this binds the same way as the
                        // separate assignments in the other methods.
                        _pars[0] = new SqlParameter("@companyID", SqlDbType.Int) { Value = companyID };
                        // No size is set, so the parameter length is inferred from the value. The
                        // match on dcsCentralFileName follows the column's collation, for example
                        // in how it treats letter case.
                        _pars[1] = new SqlParameter("@item", SqlDbType.NVarChar) { Value = item };
                        _pars[2] = new SqlParameter("@dateFrom", SqlDbType.DateTime) { Value = dateFrom };
                        _pars[3] = new SqlParameter("@dateTo", SqlDbType.DateTime) { Value = dateTo };

                        // All four conditions must hold, so only rows for that exact central file
                        // name within the company and the inclusive date range are removed.
                        _rowsAffected = await myDbContext.Database.ExecuteSqlCommandAsync(_deleteFrom + " WHERE [dcsCompanyFK] = @companyID AND [dcsCentralFileName] = @item AND [dcsStagedAt] >= @dateFrom AND [dcsStagedAt] <= @dateTo", _pars);
                    }
                } // end using MyDbContext

            }

            catch (Exception ex)
            {
                // Handle exception.
                throw new Exception(HandleException("Exception in DAL", "Class = QrySnapshotOrLogDocSessionRepository; Method = DeleteLogDocSession_ByDateAndCentralFileName(); Context = DBO (source)", "Condition = dbo.tblProjectFileSnapshots/spProjectFileSnapshots_ReadByDateAndProjectID RDBMS,", ex), ex);
            }

            return _rowsAffected;
        }

        /// <summary>
        /// Deletes a single tblpfs row by its pfsID key. The result is 1 when the row exists and 0
        /// when it does not.
        /// </summary>
        public async Task<int> DeleteProjectFileSnapshot_ByItemIDAsync(string connectionString, Guid Id)
        {
            // Data to return
            int _rowsAffected = 0;

            // Errors are wrapped the same way as in the other methods, with a message naming this
            // method.
            try
            {
                string _deleteFrom = "DELETE FROM tblpfs";

                // Instantiate context
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // Turn off AutoDetectChanges for better performance
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    { // Execute query

                        // Define parameters for query
                        SqlParameter[] _pars = new SqlParameter[1];
                        // UniqueIdentifier maps directly to the Guid. Guid.Empty is sent as an
                        // ordinary value.
                        _pars[0] = new SqlParameter("@Id", SqlDbType.UniqueIdentifier) { Value = Id };

                        // There is no company or project condition, so the Guid alone decides
                        // which row is removed.
                        _rowsAffected = await myDbContext.Database.ExecuteSqlCommandAsync(_deleteFrom + " WHERE [pfsID] = @Id", _pars);
                    }
                } // end using MyDbContext

            }

            catch (Exception ex)
            {
                // Handle exception.
                throw new Exception(HandleException("Exception in DAL", "Class = QrySnapshotOrLogDocSessionRepository; Method = DeleteProjectFileSnapshot_ByItemID(); Context = DBO (source)", "Condition = dbo.tblProjectFileSnapshots/spProjectFileSnapshots_ReadByDateAndProjectID RDBMS,", ex), ex);
            }

            return _rowsAffected;
        }

    }
}
