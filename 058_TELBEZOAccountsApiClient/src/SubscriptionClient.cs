/*
 * Fetches one page of an organization's subscriptions through the ServiceBase helpers, bundling
 * organization id and paging values into one dictionary.
 */
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Client.Shared.Collections;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace TELBEZO.Accounts.Api.Client
{
    public class SubscriptionClient : ServiceBase, ISubscriptionClient
    {
        /// <summary>
        /// ServiceBase receives the fixed segment "subscriptions".
        /// </summary>
        public SubscriptionClient(System.Net.Http.HttpClient httpClient, TELBEZO.Authentication.IAuthenticationTools authenticationTools) : base(httpClient, "subscriptions", authenticationTools)
        {
        }

        public async Task<IPagedList<Subscription>> GetByOrganizationIdAsync(Guid organizationId, int page = 1, int pageSize = 25)
        {
            // Page and size pass through unchecked; omitted, they default to 1 and 25.
            var parameters = new Dictionary<string, string>()
            {
                { Constants.ORGANIZATION_ID_HEADER, organizationId.ToString() },
                { QueryParam.Page, page.ToString() },
                { QueryParam.PageSize, pageSize.ToString() }
            };

            // Requests the concrete PagedList, returned as IPagedList.
            return await GetAsync<PagedList<Subscription>>(string.Empty, parameters);
        }
    }
}
