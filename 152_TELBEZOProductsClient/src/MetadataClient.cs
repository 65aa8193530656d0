/*
 * Fetches the minimum required version data for the access product from the products service,
 * using the inherited GET pipeline that signs in and deserializes JSON.
 */
namespace TELBEZO.Products.Client
{
    using System.Net.Http;
    using System.Threading.Tasks;
    using TELBEZO.Authentication;
    using TELBEZO.Products.Data;

    /// <inheritdoc cref="IMetadataClient"/>
    public partial class MetadataClient : ServiceBase, IMetadataClient
    {
        public MetadataClient(HttpClient httpClient, IAuthenticationTools authenticationTools) : base(httpClient, "products", authenticationTools)
        {
        }

        /// <inheritdoc />
        public async Task<TELBEZOAccessVersionRequiredData> GetTELBEZOAccessMinVersionRequirementsAsync()
        {
            // The relative path is joined to the products prefix by ServiceBase.
            return await GetAsync<TELBEZOAccessVersionRequiredData>(@"product-versions/ctcaccess/minrequiredversion");
        }
    }
}
