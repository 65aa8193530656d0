using TELBEZO.PAL.DOM;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Reports the database schema version so callers can check it against the API version.
    /// </summary>
    public interface ISchemaDataRepository
    {
        /// <summary>
        /// Use this method to get an int for the db version, which is expected to match the api version.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <returns>A version number as int</returns>
        Task<int> GetSchemaVersionAsync(string connectionString);
    }
}
