/*
 * Builds the products service client for a chosen environment. It picks a base address, lets a
 * machine environment variable replace it, and creates one HttpClient that the product-versions
 * and metadata sub-clients share. Both sub-clients get the same authentication tools, so each
 * request signs in and sets the bearer header on that shared client.
 */
namespace TELBEZO.Products.Client
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using TELBEZO.Authentication;
    using TELBEZO.Client.Shared;

    /// <summary>
    /// TELBEZO Products service client. Provides methods to communicate with the TELBEZO Products service.
    /// </summary>
    public class ProductsClient : IProductsClient
    {
        private readonly IProductVersionsClient _productVersions;
        private readonly IMetadataClient _metadata;

        /// <inheritdoc/>
        public IProductVersionsClient ProductVersions => _productVersions;

        /// <inheritdoc/>
        public IMetadataClient Metadata => _metadata;

        /// <summary>
        /// Builds a new <see cref="ProductsClient"/>.
        /// </summary>
        /// <param name="authenticationTools">Used to generate the authorization header client credentials and auth bearer.</param>
        public ProductsClient(IAuthenticationTools authenticationTools, TelbezoEnvironment environment)
        {
            // This is checked here because ServiceBase accepts a null authenticator and would then
            // send requests without signing in.
            if (authenticationTools == null)
            {
                throw new ArgumentNullException(nameof(authenticationTools));
            }

            // One HttpClient serves both sub-clients, so a bearer header set by one stays on the
            // default headers that the other sends.
            var httpClient = GenerateHttpClient(environment);

            _productVersions = new ProductVersionsClient(httpClient, authenticationTools);
            _metadata = new MetadataClient(httpClient, authenticationTools);
        }

        private HttpClient GenerateHttpClient(TelbezoEnvironment environment)
        {
            var urlBase = string.Empty;

            // An enum value outside the four cases throws before any client is built, even when
            // the override variable is set.
            switch (environment)
            {
                case TelbezoEnvironment.Development:
                    urlBase = @"https://services-test.example/locator";
                    break;

                case TelbezoEnvironment.Integration:
                    urlBase = @"https://services-test.example/locator";
                    break;

                case TelbezoEnvironment.Staging:
                    urlBase = @"https://services-stage.example/locator";
                    break;

                case TelbezoEnvironment.Production:
                    urlBase = @"https://services.example/locator";
                    break;

                default:
                    throw new Exception("Matching URL for environment not found.");
            }

            // A setting of this machine (environment variable) may point the client at another service.
            urlBase = Environment.GetEnvironmentVariable("TELBEZO_PRODUCTS_API_URL") ?? urlBase;

            // Accept is set once on the default headers, so every request from either sub-client
            // asks for JSON, which ServiceBase deserializes.
            var httpClient = new HttpClient
            {
                BaseAddress = new Uri(urlBase),
                DefaultRequestHeaders = {Accept = {new MediaTypeWithQualityHeaderValue("application/json")}},
            };

            return httpClient;
        }
    }
}
