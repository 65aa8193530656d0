using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TELBEZO.Accounts.Shared.Exceptions;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Accounts.Shared.Requests;
using TELBEZO.Authentication;
using TELBEZO.Client.Shared.Collections;

namespace TELBEZO.Accounts.Api.Client
{
    /// <summary>
    /// A client class for manipulating user details.
    /// </summary>
    public class UserClient : ServiceBase, IUserClient
    {
        public UserClient(System.Net.Http.HttpClient httpClient, TELBEZO.Authentication.IAuthenticationTools authenticationTools) : base(httpClient, "users", authenticationTools)
        {
        }

        /// <inheritdoc />
        public async Task<IEnumerable<EnumValue>> GetStatusesAsync()
        {
            return await GetAsync<IEnumerable<EnumValue>>("UserStatus");
        }

        /// <inheritdoc />
        public async Task<UserClaims> GetClaimsAsync(Guid userId)
        {
            return await GetAsync<UserClaims>($"{userId}/claims");
        }

        /// <inheritdoc />
        public async Task<User> GetByEmailAsync(string email)
        {
            // Whitespace-only input is rejected as well as null, although the exception type names
            // only the null case.
            if (string.IsNullOrWhiteSpace(email))
            {
                throw new ArgumentNullException(nameof(email));
            }

            try
            {
                var parameters = new Dictionary<string, string>
                {
                    { nameof(email), email }
                };

                return await GetAsync<User>(nameof(email), parameters);
            }
            catch (AccountsResourceNotFoundException)
            {
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<IPagedList<User>> GetAsync(
            Guid organizationId,
            UserStatus? userStatus = null,
            int page = 1,
            int pageSize = 25,
            string sortBy = null,
            bool sortDescending = false)
        {
            // sortBy is always sent, even when it is null; an entry with a null value reaches the
            // shared request builder, so how a missing sort is encoded depends on that builder and
            // not on this method.
            var parameters = new Dictionary<string, string>
            {
                { nameof(organizationId), organizationId.ToString() },
                { nameof(sortBy), sortBy },
                { nameof(sortDescending), sortDescending.ToString() },
                { nameof(page), page.ToString() },
                { nameof(pageSize), pageSize.ToString() },
            };

            if (userStatus.HasValue)
            {
                // The status is sent as its numeric enum value rather than its name, so reordering
                // or renumbering UserStatus members changes the filter the service receives.
                parameters.Add(nameof(userStatus), ((int)userStatus.Value).ToString());
            }

            return await GetAsync<PagedList<User>>(string.Empty, parameters);
        }

        /// <inheritdoc />
        public async Task<IPagedList<User>> SearchAsync(
            Guid organizationId,
            string query,
            int page = 1,
            int pageSize = 25,
            string sortBy = null,
            bool sortDescending = false)
        {
            var parameters = new Dictionary<string, string>
            {
                { nameof(organizationId), organizationId.ToString() },
                { nameof(query), query },
                { nameof(sortBy), sortBy },
                { nameof(sortDescending), sortDescending.ToString() },
                { nameof(page), page.ToString() },
                { nameof(pageSize), pageSize.ToString() },
            };

            return await GetAsync<PagedList<User>>("search", parameters);
        }

        /// <inheritdoc />
        public async Task<User> GetByIdAsync(Guid userId)
        {
            try
            {
                return await GetAsync<User>($"{userId}");
            }
            catch (AccountsResourceNotFoundException)
            {
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<IPagedList<User>> GetByRoleAsync(Guid organizationId, string role)
        {
            try
            {
                var parameters = new Dictionary<string, string>
                {
                    { nameof(organizationId), organizationId.ToString() },
                    { nameof(role), role }
                };

                return await GetAsync<PagedList<User>>(nameof(role), parameters);
            }
            catch (AccountsResourceNotFoundException)
            {
                return null;
            }
        }

        /// <inheritdoc />
        public async Task<IReadOnlyCollection<User>> GetByIdsAsync(IReadOnlyCollection<Guid> userIds, Guid orgId = default(Guid))
        {
            // Null or empty input returns an empty list without any request, so callers never need
            // to guard against sending an empty id set.
            if (userIds == null || !userIds.Any())
            {
                return new List<User>();
            }

            // With no organization given, orgId stays Guid.Empty and that value is still sent, so
            // the service, not this client, decides what an empty organization id means.
            var parameters = new Dictionary<string, string>
            {
                { "organizationId", orgId.ToString() }
            };

            // The ids travel in a POST body instead of the query string, which keeps a long id
            // list out of the URL.
            var request = new GetByIdsRequest(userIds.ToList());

            return await PostAsync<List<User>>("ids", request, parameters);
        }

        /// <inheritdoc />
        public async Task<bool> EmailExistsAsync(string email)
        {
            // Unlike GetByEmailAsync, the e-mail is not checked here, so a null or blank value is
            // passed on to the request as it stands.
            var parameters = new Dictionary<string, string>
            {
                { nameof(email), email }
            };

            // Existence is decided by a HEAD request, so only the response outcome is used and no
            // user body is transferred.
            return await HeadAsync(nameof(email), parameters);
        }

        /// <inheritdoc />
        public async Task<OrganizationInfo> GetOrganizationAsync()
        {
            // With no user id, this and the other parameterless overloads address the relative
            // path without an id segment, while the overloads taking an id prefix the path with
            // it.
            return await GetAsync<OrganizationInfo>("organization");
        }

        /// <inheritdoc />
        public async Task<OrganizationInfo> GetOrganizationAsync(Guid userId)
        {
            return await GetAsync<OrganizationInfo>($"{userId}/organization");
        }

        /// <inheritdoc />
        public async Task<IEnumerable<Role>> GetRolesAsync()
        {
            return await GetAsync<IEnumerable<Role>>("roles");
        }

        /// <inheritdoc />
        public async Task<IEnumerable<Role>> GetRolesAsync(Guid userId)
        {
            return await GetAsync<IEnumerable<Role>>($"{userId}/roles");
        }
        
        /// <inheritdoc />
        public async Task<IPagedList<Group>> GetGroupMembershipAsync(int page = 1, int pageSize = 25)
        {
            var parameters = new Dictionary<string, string>()
            {
                { nameof(page), page.ToString() },
                { nameof(pageSize), pageSize.ToString() },
            };

            return await GetAsync<PagedList<Group>>("groups", parameters);
        }

        /// <inheritdoc />
        public async Task<IPagedList<Group>> GetGroupMembershipAsync(Guid userId, int page = 1, int pageSize = 25)
        {
            var parameters = new Dictionary<string, string>()
            {
                { nameof(page), page.ToString() },
                { nameof(pageSize), pageSize.ToString() },
            };

            return await GetAsync<PagedList<Group>>($"{userId}/groups", parameters);
        }

        /// <inheritdoc />
        public async Task<List<Guid>> GetGroupInvitationsAsync(string userEmail)
        {
            var parameters = new Dictionary<string, string>
            {
                { "email", userEmail },
            };

            // The e-mail parameter is not validated, so a null value reaches the request
            // unchanged.
            return await GetAsync<List<Guid>>("groupInvitations", parameters);
        }

        /// <inheritdoc />
        public async Task<UserStatus> GetStatusAsync()
        {
            return await GetAsync<UserStatus>("status");
        }

        /// <inheritdoc />
        public async Task<UserStatus> GetStatusAsync(Guid userId)
        {
            return await GetAsync<UserStatus>($"{userId}/status");
        }

        /// <inheritdoc />
        public async Task<IEnumerable<Guid>> CheckMemberGroupsAsync(CheckMemberGroupsRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // The request is checked for null first so the failure surfaces here as an
            // ArgumentNullException instead of coming back from the service.
            return await PostAsync<IEnumerable<Guid>>($"memberGroups", request);
        }

        /// <inheritdoc />
        public async Task<IEnumerable<Guid>> CheckMemberGroupsAsync(Guid userId, CheckMemberGroupsRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            return await PostAsync<IEnumerable<Guid>>($"{userId}/memberGroups", request);
        }

        /// <summary>
        /// Imports users based on an uploaded CSV file.
        /// </summary>
        /// <param name="csvFileBytes">The contents of the CSV file.</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        public async Task ImportAsync(byte[] csvFileBytes)
        {
            // Only null is rejected; an empty array is still wrapped and posted to the service.
            if (csvFileBytes == null)
            {
                throw new ArgumentNullException(nameof(csvFileBytes));
            }

            var request = new ImportUsersRequest(csvFileBytes);
            await PostAsync("import", request);
        }

        /// <summary>
        /// Get all the users in the given organization.
        /// </summary>
        /// <param name="orgId">
        /// The id of the organization to get users for.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/> representing the asynchronous operation.
        /// </returns>
        public async Task<List<User>> GetAllUsersAsync(Guid orgId)
        {
            var parameters = new Dictionary<string, string>
            {
                { "organizationId", orgId.ToString() }
            };

            return await GetAsync<List<User>>("all", parameters);
        }

        /// <summary>
        /// Assigns the given role to the given user.
        /// </summary>
        /// <param name="userId">
        /// The id of the user to assign the role to.
        /// </param>
        /// <param name="request">
        /// The request object containing the details that identify the role that needs to be assigned.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/> representing the asynchronous operation.
        /// </returns>
        public async Task AssignRolesAsync(Guid userId, AssignRolesRequest request)
        {
            // The three role operations share one path and differ only by HTTP verb: POST adds
            // roles, PATCH removes the listed ones and PUT replaces the whole set, so changing a
            // verb changes the meaning of the call.
            await PostAsync($"{userId}/roles", request);
        }

        /// <summary>
        /// Removes the given roles (identified in the request) from the given user.
        /// </summary>
        /// <param name="userId">
        /// The id of the user for which roles need to be removed.
        /// </param>
        /// <param name="request">
        /// The request object containing the details that identify the roles
        /// that need to be removed from the user.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/> representing the asynchronous operation.
        /// </returns>
        public async Task RemoveRolesAsync(Guid userId, RemoveRolesAssignmentRequest request)
        {
            // PATCH on the roles path performs removal here, not a general partial update.
            await PatchAsync($"{userId}/roles", request);
        }

        /// <summary>
        /// Clears all existing roles for the given user and then assigns the given
        /// set of roles (identified in the request) to the user.
        /// </summary>
        /// <param name="userId">
        /// The id of the user for whom to replace roles.
        /// </param>
        /// <param name="request">
        /// The request object containing the details that identify the
        /// roles that should be assigned to the user.
        /// </param>
        /// <returns>
        /// A <see cref="Task"/> representing the asynchronous operation.
        /// </returns>
        public async Task ReplaceRolesAsync(Guid userId, AssignRolesRequest request)
        {
            // PUT clears every existing role before assigning the requested ones, so a request
            // listing no roles may leave the user without any role.
            await PutAsync($"{userId}/roles", request);
        }
    }
}
