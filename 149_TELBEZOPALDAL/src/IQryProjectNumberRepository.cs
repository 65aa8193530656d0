using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Read-only project number lists for one company.
    /// </summary>
    public interface IQryProjectNumberRepository
    {
        /// <summary>
        /// For the api/v1/projects/projectnumbers endpoint. Returns list of projects for cmb's.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        Task<IList<QryProjectNumber>> GetProjectNumbersAsync(string connectionString, int companyID);

        /// <summary>
        /// For 'Project Name Table' KPO feature.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns>Project Numbers and Project Names</returns>
        Task<IList<QryProjectNumber>> GetProjectNumberAndNameAsync(string connectionString, int companyID);
    }
}
