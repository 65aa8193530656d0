using System;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Company lookups by public Guid. Both methods take the connection string per call, so one
    /// repository instance can serve every company database.
    /// </summary>
    public interface ICompanyRepository : IGenericDataRepository<Company>
    {
        /// <summary>
        /// Get ID from Guid.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="guid">guid to find</param>
        /// <returns></returns>
        int GetID_ByGuid(string connectionString, Guid guid);

        /// <summary>
        /// Get ID from Guid.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        Task<int> GetID_ByGuidAsync(string connectionString, Guid guid);
    }
}
