/*
 * Tests a connection string by opening a connection and comparing the database's schema version
 * with the required one, returning a status text instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;
using TELBEZO.PAL.DAL;

namespace TELBEZO.PAL.BLL
{
    public class ConnectionBLL : IConnectionBLL
    {
        public int GetRequiredSchemaVersion()
        {
            return DbConnection.RequiredSchemaVersion;
        }

        public string TestConnection(string connectionString)
        {
            // Kept only if the connection opens and the version matches.
            string status = "SUCCESS";
            try
            {
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                }
                // The schema is read the way SchemaDataBLL reads it, off the caller's context.
                int schemaVersion = Task.Run(() => new SchemaDataRepository().GetSchemaVersionAsync(connectionString)).GetAwaiter().GetResult();
                // GetResult above rethrows the repository's own exception rather than an
                // AggregateException, so a SqlException from the schema read reaches the
                // SqlException branch.
                if (schemaVersion != DbConnection.RequiredSchemaVersion)
                    status = "Database schema version " + schemaVersion + " differs from the required version " + DbConnection.RequiredSchemaVersion;
            }
            catch (SqlException sex)
            {
                status = "Database connection error (" + sex.Number.ToString() + ")";
            }
            catch (Exception ex)
            {
                // Without an inner exception the null-conditional gives null, which concatenates
                // as empty, ending the text in "; ()".
                status = "Unable to connect: " + ex.Message + "; (" + ex.InnerException?.Message + ")";
            }
            return status;
        }

        public string GetDefaultConnectionString()
        {
            return "Server=dbserver.example,56055;Database=ProjectLogDb;User Id=<db-user>;Password=<db-password>;Connect Timeout=5;Encrypt=true";

        }
    }
}
