using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Wrapper over database connection string. Used to implement a
    /// Singleton pattern for the connection string. Therefore the connection string
    /// is only generated once centrally.
    /// </summary>
    internal class DbConnectionString
    {
		/// <summary>
		/// Built once by the static constructor, so every use of Instance shares this one string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DbConnectionString()
        {
			ConnectionString = "";
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder("");
            builder["Data Source"] = "";
            builder["Initial Catalog"] = "";
            builder["User ID"] = "";
            builder["Password"] = "";
            // With this false, the password is not returned by the connection string once a
            // connection has opened.
            builder["Persist Security Info"] = false;
            // Connect Timeout is in seconds.
            builder["Connect Timeout"] = 10;
			ConnectionString = builder.ConnectionString;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DbConnectionString()
        {
			Instance = new DbConnectionString();
		}

        public string ConnectionString;

        public static readonly DbConnectionString Instance;
    }
}
