/*
 * Wraps the accounts API's organization queries as async calls, each building a path from
 * QueryPath and optional QueryParam values and delegating to the inherited GetAsync or HeadAsync.
 * Lookups of one organization turn AccountsResourceNotFoundException into null, the name check
 * returns a HEAD result as bool, and list queries return paged results.
 */
namespace TELBEZO.Accounts.Api.Client
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using TELBEZO.Client.Shared.Collections;
	using Shared.Exceptions;
	using Shared.Models;

	public class OrganizationClients : ServiceBase, IOrganizationClients
	{
		/// <summary>
		/// Hands the HTTP client, the "organizations" segment and the authentication tools to
		/// ServiceBase, whose GetAsync and HeadAsync every method here calls.
		/// </summary>
		public OrganizationClients(System.Net.Http.HttpClient httpClient, TELBEZO.Authentication.IAuthenticationTools authenticationTools) : base(httpClient, "organizations", authenticationTools)
		{
		}

		public async Task<IEnumerable<EnumValue>> GetTypesAsync()
		{
			var result = await GetAsync<IEnumerable<EnumValue>>(QueryPath.OrganizationTypes);
			return result;
		}

		public async Task<Organization> GetByIdAsync(Guid organizationId)
		{
			try
			{
				// The id is formatted into the path template; only the not-found exception becomes
				// null, so any other exception still reaches the caller.
				var result = await GetAsync<Organization>(string.Format(QueryPath.GetOrganizationById, organizationId));
				return result;
			}
			catch (AccountsResourceNotFoundException)
			{
				return null;
			}
		}

		public async Task<bool> ExistsByNameAsync(string organizationName)
		{
			var queryParams = new Dictionary<string, string> { { QueryParam.Name, organizationName } };
			var result = await HeadAsync(QueryPath.GetOrganization, queryParams);
			return result;
		}

		public async Task<Organization> GetByNameAsync(string organizationName)
		{
			try
			{
				// Same not-found-to-null mapping as GetByIdAsync, but the name is sent as a query
				// parameter.
				var queryParams = new Dictionary<string, string> { { QueryParam.Name, organizationName } };
				var result = await GetAsync<Organization>(QueryPath.GetOrganization, queryParams);
				return result;
			}
			catch (AccountsResourceNotFoundException)
			{
				return null;
			}
		}

		public async Task<IPagedList<Organization>> GetAsync(int page = 1, int pageSize = 25)
		{
			// Page and size go out as strings, for example "1" and "25" with the defaults, and the
			// query path is empty.
			var queryParams = new Dictionary<string, string> { { QueryParam.Page, page.ToString() }, { QueryParam.PageSize, pageSize.ToString() } };
			var result = await GetAsync<PagedList<Organization>>(string.Empty, queryParams);
			return result;
		}

		public async Task<IPagedList<OrganizationDomain>> GetDomainsAsync(Guid organizationId, int page = 1, int pageSize = 25)
		{
			var queryParams = new Dictionary<string, string> { { QueryParam.Page, page.ToString() }, { QueryParam.PageSize, pageSize.ToString() } };
			var result = await GetAsync<PagedList<OrganizationDomain>>(string.Format(QueryPath.GetOrganizationDomains, organizationId), queryParams);
			return result;
		}

		public async Task<EnumValue> GetLicenseTypeAsync()
		{
			var result = await GetAsync<EnumValue>(QueryPath.OrganizationLicenseType);
			return result;
		}

		public async Task GetLicenseTypePurchasedAsync()
		{
			// The response is awaited and discarded, so callers learn only whether the call
			// completed or threw.
			await GetAsync<Task>(QueryPath.OrganizationLicenseTypePurchased);
		}
	}
}
