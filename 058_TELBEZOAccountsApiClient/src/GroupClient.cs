/*
 * Wraps the group calls of an accounts HTTP service. Each method turns its arguments into a
 * relative path, a request body or a header dictionary, then hands them to a verb helper inherited
 * from ServiceBase. No state is kept between calls beyond what the constructor passes to the base.
 * Organization scope, search text, sorting and paging travel as headers, not as query strings.
 * Only GetByIdAsync and GetMemberIdsAsync map AccountsResourceNotFoundException to null; every
 * other failure propagates to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TELBEZO.Accounts.Shared.Exceptions;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Accounts.Shared.Requests;
using TELBEZO.Authentication.Data;
using TELBEZO.Client.Shared.Collections;
using TELBEZO.Client.Shared.Models;
using User = TELBEZO.Accounts.Shared.Models.User;

namespace TELBEZO.Accounts.Api.Client
{
    public class GroupClient : ServiceBase, IGroupClient
    {
        /// <summary>
        /// The "groups" name is passed once here, and every path below, such as "{id}/members" or
        /// "getByIds", is written without it.
        /// </summary>
        public GroupClient(System.Net.Http.HttpClient httpClient, TELBEZO.Authentication.IAuthenticationTools authenticationTools) : base(httpClient, "groups", authenticationTools)
        {
        }

        public async Task<Group> GetByIdAsync(Guid groupId)
        {
            Group group;
            try
            {
                // A missing group yields null instead of an exception, so callers must null-check
                // the result.
                group = await GetAsync<Group>(groupId.ToString());
            }
            catch (AccountsResourceNotFoundException)
            {
                group = null;
            }

            return group;
        }

        public async Task AddMembersAsync(Guid groupId, IReadOnlyCollection<Guid> memberIds)
        {
            // ToList copies the ids into the body, and a null memberIds throws
            // ArgumentNullException before any request is sent.
            var request = new AddGroupMembersRequest
            {
                MemberIds = memberIds.ToList()
            };

            await PostAsync($"{groupId}/members", request);
        }

        public async Task<IReadOnlyCollection<Group>> GetByIdsAsync(IReadOnlyCollection<Guid> groupIds)
        {
            // Null or empty input returns an empty list with no HTTP call, and the ids are sent in
            // a POST body rather than in the URL.
            if (groupIds == null || !groupIds.Any()) return new List<Group>();
            var request = new GetByIdsRequest(groupIds.ToList());
            return await PostAsync<List<Group>>("getByIds", request);
        }

        public async Task<bool> NameExistsAsync(Guid organizationId, string groupName)
        {
            // A whitespace-only name such as " " also throws ArgumentNullException, not
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(groupName)) throw new ArgumentNullException(nameof(groupName));
            var headers = new Dictionary<string, string>
            {
                {Constants.ORGANIZATION_ID_HEADER, organizationId.ToString()},
                {Constants.GROUP_NAME_HEADER, groupName}
            };
            // The group-name header constant doubles as the HEAD path, and the bool comes from
            // however the base reads that response.
            return await HeadAsync(Constants.GROUP_NAME_HEADER, headers);
        }

        public async Task<IPagedList<Group>> SearchAsync(Guid organizationId, string query, int page = 1, int pageSize = 25,
            string sortBy = null, bool sortDescending = false)
        {
            // query and sortBy may be null and are stored as null values, and bool.ToString gives
            // "True" or "False", so page 2 with the default size sends "2" and "25".
            var headers = new Dictionary<string, string>
            {
                {Constants.ORGANIZATION_ID_HEADER, organizationId.ToString()},
                {Constants.QUERY_PARAM, query},
                {Constants.SORT_BY_HEADER, sortBy},
                {Constants.SORT_DESCENDING_HEADER, sortDescending.ToString()},
                {Constants.PAGE_NO_HEADER, page.ToString()},
                {Constants.PAGE_SIZE_HEADER, pageSize.ToString()}
            };

            return await GetAsync<PagedList<Group>>(Constants.SEARCH_GROUPS_URL, headers);
        }

        public async Task<IPagedList<Group>> GetAsync(Guid organizationId, int page = 1, int pageSize = 25,
            string sortBy = null, bool sortDescending = false)
        {
            var headers = new Dictionary<string, string>
            {
                {Constants.ORGANIZATION_ID_HEADER, organizationId.ToString()},
                {Constants.SORT_BY_HEADER, sortBy},
                {Constants.SORT_DESCENDING_HEADER, sortDescending.ToString()},
                {Constants.PAGE_NO_HEADER, page.ToString()},
                {Constants.PAGE_SIZE_HEADER, pageSize.ToString()}
            };
            // The empty path targets the collection root, with organization scope carried only by
            // the header.
            return await GetAsync<PagedList<Group>>("", headers);
        }

        public async Task<IPagedList<User>> GetMembersAsync(Guid groupId, int page = 1, int pageSize = 25)
        {
            var headers = new Dictionary<string, string>
            {
                { Constants.PAGE_NO_HEADER, page.ToString() },
                { Constants.PAGE_SIZE_HEADER, pageSize.ToString() }
            };
            return await GetAsync<PagedList<User>>($"{groupId}/members", headers);
        }

        public async Task<IReadOnlyCollection<Guid>> GetMemberIdsAsync(Guid groupId)
        {
            try
            {
                // This uses "/users" rather than "/members" and returns ids unpaged, and null here
                // means not found, as distinct from whatever the server returns for an empty
                // group.
                var results = await GetAsync<IReadOnlyCollection<Guid>>($"{groupId}/users");
                return results;

            }
            catch(AccountsResourceNotFoundException)
            {
                return null;
            }
        }

        public async Task RemoveMembersAsync(Guid groupId, IReadOnlyCollection<Guid> memberIds)
        {
            var request = new RemoveGroupMembersRequest
            {
                MemberIds = memberIds.ToList()
            };

            // Removal hits the same path AddMembersAsync posts to, so only the PATCH verb tells
            // the server to remove rather than add.
            await PatchAsync($"{groupId}/members", request);
        }

        /// <summary>
        /// Roles on "{id}/roles" follow a verb scheme: POST adds here, PATCH removes and PUT
        /// replaces the whole set.
        /// </summary>
        public async Task AssignRolesAsync(Guid groupId, AssignRolesRequest request)
        {
            await PostAsync($"{groupId}/roles", request);
        }

        public async Task RemoveRolesAsync(Guid groupId, RemoveRolesAssignmentRequest request)
        {
            await PatchAsync($"{groupId}/roles", request);
        }

        public async Task ReplaceRolesAsync(Guid groupId, AssignRolesRequest request)
        {
            await PutAsync($"{groupId}/roles", request);
        }

        public async Task<IEnumerable<Role>> GetRolesAsync(Guid groupId)
        {
            return await GetAsync<IEnumerable<Role>>($"{groupId}/roles");
        }

        public async Task<Tuple<Group, bool>> GetDefaultGroupAsync(Guid orgId)
        {
            var headers = new Dictionary<string, string>()
            {
                {Constants.ORGANIZATION_ID_HEADER, orgId.ToString() }
            };
            // The response is read straight into a Tuple<Group, bool>, and a not-found response is
            // not caught here, unlike in GetByIdAsync.
            return await GetAsync< Tuple<Group, bool>>(Constants.GET_DEFAULT_GROUP_URL, headers);
        }

        public async Task<Group> CreateAsync(Guid orgId, CreateGroupRequest request)
        {
            // The create path is just the organization id, so the new group's owner is set by the
            // URL, not by the body.
            return await PostAsync<Group>(orgId.ToString(), request);
        }

        public async Task DeleteAsync(Guid groupId)
        {
            // Passing a string selects the base overload, so this Guid method does not call
            // itself.
            await DeleteAsync(groupId.ToString());
        }
    }
}
