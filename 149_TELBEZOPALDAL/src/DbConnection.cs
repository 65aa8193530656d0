/*
 * Holds the process-wide database connection string and the schema version the data layer expects,
 * as static fields shared by every caller; instances carry no state.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DAL
{
    #region Databse Connection Implementation 
    public class DbConnection
    {
        public static int RequiredSchemaVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DbConnection.requiredSchemaVersion;
            }
        }

        /// <summary>
        /// Starts empty from the static constructor and stays empty until a caller assigns it.
        /// </summary>
        public static string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DbConnection.connectionString;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                DbConnection.connectionString = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbConnection()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DbConnection()
        {
            DbConnection.connectionString = string.Empty;
            // Fixed at 3 and read-only from outside, since RequiredSchemaVersion has no setter.
            DbConnection.requiredSchemaVersion = 3;
        }

        private static string connectionString;

        private static int requiredSchemaVersion;
    }
    #endregion
}
