// Stands in for the sign-in service's OIDC client options (Auth0.OidcClient): where to sign in and as which client.
using IdentityModel.OidcClient.Browser;

namespace Auth0.OidcClient
{
    public class Auth0ClientOptions
    {
        /// <summary>
        /// Host (and port) of the sign-in service; "http://" is put in front when no scheme is given.
        /// </summary>
        public string Domain { get; set; }

        public string ClientId { get; set; }

        public IBrowser Browser { get; set; }
    }
}
