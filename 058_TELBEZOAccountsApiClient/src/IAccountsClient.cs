/*
 * Declares the asynchronous client contracts for an accounts service: organizations, users,
 * groups, roles and subscriptions. IAccountsClient bundles the five narrower clients, and callers
 * reach every operation through one of its properties. Results are models from the shared models
 * namespace, and list queries return IPagedList. Paged calls default to page 1 and a page size of
 * 25.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Accounts.Shared.Requests;
using TELBEZO.Client.Shared.Collections;

namespace TELBEZO.Accounts.Api.Client
{
    /// <summary>
    /// Each property has only a getter, so a caller can use the sub-clients but cannot replace them
    /// through this interface.
    /// </summary>
    public interface IAccountsClient
    {
        IOrganizationClients Organizations { get; }

        IUserClient Users { get; }

        IGroupClient Groups { get; }

        IRoleClient Roles { get; }

        ISubscriptionClient Subscriptions { get; }
    }

    public interface IGroupClient
    {
        Task<Group> GetByIdAsync(Guid groupId);

        Task<bool> NameExistsAsync(Guid organizationId, string groupName);

        /// <summary>
        /// The sort arguments are optional: sortBy defaults to null and sortDescending to false.
        /// </summary>
        Task<IPagedList<Group>> SearchAsync(Guid organizationId, string query, int page = 1, int pageSize = 25, string sortBy = null, bool sortDescending = false);

        Task<IPagedList<Group>> GetAsync(Guid organizationId, int page = 1, int pageSize = 25, string sortBy = null, bool sortDescending = false);

        /// <summary>
        /// Unlike SearchAsync and GetAsync, member listing takes no sort arguments, only paging.
        /// </summary>
        Task<IPagedList<User>> GetMembersAsync(Guid groupId, int page = 1, int pageSize = 25);

        /// <summary>
        /// Returns the member ids as a read-only collection with no paging parameters, unlike
        /// GetMembersAsync.
        /// </summary>
        Task<IReadOnlyCollection<Guid>> GetMemberIdsAsync(Guid groupId);

        Task<IReadOnlyCollection<Group>> GetByIdsAsync(IReadOnlyCollection<Guid> groupIds);

        /// <summary>
        /// Assign and replace take the same AssignRolesRequest type, while removal takes a separate
        /// RemoveRolesAssignmentRequest.
        /// </summary>
        Task AssignRolesAsync(Guid groupId, AssignRolesRequest request);

        Task RemoveRolesAsync(Guid groupId, RemoveRolesAssignmentRequest request);

        Task ReplaceRolesAsync(Guid groupId, AssignRolesRequest request);

        Task<IEnumerable<Role>> GetRolesAsync(Guid groupId);

        /// <summary>
        /// The result pairs a Group in Item1 with a bool in Item2.
        /// </summary>
        Task<Tuple<Group, bool>> GetDefaultGroupAsync(Guid orgId);

        Task<Group> CreateAsync(Guid orgId, CreateGroupRequest request);

        Task AddMembersAsync(Guid groupId, IReadOnlyCollection<Guid> memberIds);

        Task RemoveMembersAsync(Guid groupId, IReadOnlyCollection<Guid> memberIds);

        Task DeleteAsync(Guid groupId);
    }

    public interface IOrganizationClients
    {
        Task<IEnumerable<EnumValue>> GetTypesAsync();

        Task<Organization> GetByIdAsync(Guid organizationId);

        Task<bool> ExistsByNameAsync(string organizationName);

        Task<Organization> GetByNameAsync(string organizationName);

        Task<IPagedList<Organization>> GetAsync(int page = 1, int pageSize = 25);

        Task<IPagedList<OrganizationDomain>> GetDomainsAsync(Guid organizationId, int page = 1, int pageSize = 25);

        Task<EnumValue> GetLicenseTypeAsync();

        /// <summary>
        /// Returns a bare Task, so callers get completion or failure but no value.
        /// </summary>
        Task GetLicenseTypePurchasedAsync();
    }

    public interface IRoleClient
    {
        Task<IEnumerable<Role>> GetAsync();
    }

    public interface ISubscriptionClient
    {
        Task<IPagedList<Subscription>> GetByOrganizationIdAsync(Guid organizationId, int page = 1,
            int pageSize = 25);
    }

    public interface IUserClient
    {
        Task<IEnumerable<EnumValue>> GetStatusesAsync();

        Task<UserClaims> GetClaimsAsync(Guid userId);

        Task<User> GetByEmailAsync(string email);

        Task<User> GetByIdAsync(Guid userId);

        Task<bool> EmailExistsAsync(string email);

        Task<OrganizationInfo> GetOrganizationAsync();

        Task<OrganizationInfo> GetOrganizationAsync(Guid userId);

        Task<IEnumerable<Role>> GetRolesAsync();

        Task<IEnumerable<Role>> GetRolesAsync(Guid userId);

        Task<UserStatus> GetStatusAsync();

        Task<UserStatus> GetStatusAsync(Guid userId);

        Task<IEnumerable<Guid>> CheckMemberGroupsAsync(CheckMemberGroupsRequest request);

        Task<IEnumerable<Guid>> CheckMemberGroupsAsync(Guid userId, CheckMemberGroupsRequest request);

        /// <summary>
        /// The user status filter is a nullable argument that defaults to null, so callers may
        /// leave it out.
        /// </summary>
        Task<IPagedList<User>> GetAsync(Guid organizationId, UserStatus? userStatus = null, int page = 1, int pageSize = 25,
                                        string sortBy = null, bool sortDescending = false);

        Task<IPagedList<User>> SearchAsync(Guid organizationId, string query, int page = 1, int pageSize = 25, string sortBy = null,
                                           bool sortDescending = false);

        Task<IPagedList<Group>> GetGroupMembershipAsync(int page = 1, int pageSize = 25);

        Task<IPagedList<Group>> GetGroupMembershipAsync(Guid userId, int page = 1, int pageSize = 25);

        /// <summary>
        /// When orgId is not passed it defaults to default(Guid), which is Guid.Empty.
        /// </summary>
        Task<IReadOnlyCollection<User>> GetByIdsAsync(IReadOnlyCollection<Guid> userIds, Guid orgId = default(Guid));

        /// <summary>
        /// The CSV content is passed as a raw byte array.
        /// </summary>
        Task ImportAsync(byte[] csvFileBytes);

        /// <summary>
        /// Returns a paged list but takes no page or pageSize arguments.
        /// </summary>
        Task<IPagedList<User>> GetByRoleAsync(Guid organizationId, string role);

        /// <summary>
        /// Returns a plain List instead of a paged list, and no paging arguments are taken.
        /// </summary>
        Task<List<User>> GetAllUsersAsync(Guid orgId);
        Task AssignRolesAsync(Guid userId, AssignRolesRequest request);

        Task RemoveRolesAsync(Guid userId, RemoveRolesAssignmentRequest request);

        Task ReplaceRolesAsync(Guid userId, AssignRolesRequest request);

        Task<List<Guid>> GetGroupInvitationsAsync(string userEmail);
    }
}
