/*
 * Builds one HttpClient for the chosen environment and shares it with the five resource clients,
 * which the properties expose. One constructor hands the authentication tools to each client. The
 * other puts a fixed Authorization header on the shared client and passes null instead of tools.
 */
using TELBEZO.Accounts.Shared.Models;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using TELBEZO.Authentication;
using TELBEZO.Accounts.Shared;

namespace TELBEZO.Accounts.Api.Client
{
	public class AccountsClient : IAccountsClient
	{
		#region Properties

		/// <summary>
		/// These are set once, in either constructor, and all wrap the same HttpClient, so a
		/// default header added to it reaches requests from every one of them.
		/// </summary>
		private readonly IOrganizationClients _organizations;
		private readonly IUserClient _users;
		private readonly IGroupClient _groups;
		private readonly IRoleClient _roles;
		private readonly ISubscriptionClient _subscriptions;

		public IOrganizationClients Organizations { get { return _organizations; } }
		public IUserClient Users { get { return _users; } }
		public IGroupClient Groups { get { return _groups; } }
		public IRoleClient Roles { get { return _roles; } }
		public ISubscriptionClient Subscriptions { get { return _subscriptions; } }

		#endregion Properties

		#region Constructors

		public AccountsClient(IAuthenticationTools authenticationTools, AccountsEnvironment environment)
		{
			if (authenticationTools == null)
			{
				throw new ArgumentNullException(nameof(authenticationTools));
			}

			// An unknown environment throws here, before any resource client is built.
			HttpClient client = GetHttpClient(environment);

			_organizations = new OrganizationClients(client, authenticationTools);
			_users = new UserClient(client, authenticationTools);
			_groups = new GroupClient(client, authenticationTools);
			_roles = new RoleClient(client, authenticationTools);
			_subscriptions = new SubscriptionClient(client, authenticationTools);
		}

		public AccountsClient(string accessToken, AccountsEnvironment environment)
		{
			if (string.IsNullOrWhiteSpace(accessToken))
			{
				throw new ArgumentNullException(nameof(accessToken));
			}

			HttpClient client = GetHttpClient(environment);

			// A token that already contains a space is taken to carry its own scheme, so "Basic
			// abc" is kept as it is, while "abc" becomes "Bearer abc".
			var token = accessToken.Contains(" ") ? accessToken : $"Bearer {accessToken}";
			client.DefaultRequestHeaders.Add("Authorization", token);

			// With null tools, the only authorization these clients get from this class is the
			// header added above.
			_organizations = new OrganizationClients(client, null);
			_users = new UserClient(client, null);
			_groups = new GroupClient(client, null);
			_roles = new RoleClient(client, null);
			_subscriptions = new SubscriptionClient(client, null);
		}

		private HttpClient GetHttpClient(AccountsEnvironment environment)
		{
			var baseAddress = string.Empty;
			switch (environment)
			{
				case AccountsEnvironment.PRODUCTION:
					baseAddress = "https://app.accounts-service.example/api/";
					break;
				case AccountsEnvironment.STAGING:
					baseAddress = "https://app.accounts-service.example/api/";
					break;
				case AccountsEnvironment.DEVELOPMENT:
					baseAddress = "http://accounts-dev.example:2468/api/";
					break;
				case AccountsEnvironment.LOCAL:
					baseAddress = "https://localhost:40342/api/";
					break;
				default:
					// An enum value not listed above, such as an integer cast to the enum, ends
					// here, with the enum's name as the message.
					throw new Exception(nameof(AccountsEnvironment));
			}

			// A setting of this machine (environment variable) may point the client at another service.
			baseAddress = Environment.GetEnvironmentVariable("TELBEZO_ACCOUNTS_API_URL") ?? baseAddress;

			// Each call makes a new HttpClient, so every AccountsClient instance gets its own. An
			// override value must be an absolute URI, or the Uri constructor throws.
			return new HttpClient()
			{
				BaseAddress = new Uri(baseAddress),
				DefaultRequestHeaders =
				{
					Accept =
					{
						new MediaTypeWithQualityHeaderValue(AccountsConstants.MEDIA_TYPE_JSON),
					}
				}
			};
		}

		#endregion Constructors
	}
}
