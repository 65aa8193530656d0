/*
 * Fetches the role list over HTTP by handing requests to the shared ServiceBase logic, which gets
 * the "roles" resource name from the constructor.
 */
using System.Threading.Tasks;
using TELBEZO.Client.Shared;
using TELBEZO.Accounts.Shared.Models;
using System.Collections.Generic;

namespace TELBEZO.Accounts.Api.Client
{
#pragma warning disable 1591
    public class RoleClient : ServiceBase, IRoleClient
  {
    public RoleClient(System.Net.Http.HttpClient httpClient, TELBEZO.Authentication.IAuthenticationTools authenticationTools) : base(httpClient, "roles", authenticationTools)
    {
    }

    public async Task<IEnumerable<Role>> GetAsync()
    {
      // The empty relative path asks for the "roles" resource itself rather than a sub-path.
      return await base.GetAsync<IEnumerable<Role>>("", null);
    }
  }
#pragma warning restore 1591
}
