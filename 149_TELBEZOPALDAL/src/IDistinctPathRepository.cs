using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Distinct paths come from a stored procedure scoped to one company, so this overload takes a
    /// companyID and no navigation properties.
    /// </summary>
    public interface IDistinctPathRepository : IGenericDataRepository<DistinctPath>
    {
        /// <summary>
        /// This method calls a stored procedure returning distinct paths.
        /// </summary>
        /// <returns>the distinct path entities</returns>
        Task<IList<DistinctPath>> GetAllAsync(string connectionString, int companyID);
    }
}
