using System;
using System.Collections.Generic;

namespace TELBEZO.Accounts.Shared.Requests
{
    public class AssignRolesRequest
    {
        public List<Guid> RoleIds { get; set; }
    }

    public class RemoveRolesAssignmentRequest
    {
        public List<Guid> RoleIds { get; set; }
    }

    public class CheckMemberGroupsRequest
    {
        public List<Guid> GroupIds { get; set; }
    }

    public class CreateGroupRequest
    {
        public string Name { get; set; }
    }

    public class AddGroupMembersRequest
    {
        public List<Guid> MemberIds { get; set; }
    }

    public class RemoveGroupMembersRequest
    {
        public List<Guid> MemberIds { get; set; }
    }

    public class GetByIdsRequest
    {
        public GetByIdsRequest(List<Guid> ids)
        {
            Ids = ids;
        }

        public List<Guid> Ids { get; }
    }

    public class ImportUsersRequest
    {
        public ImportUsersRequest(byte[] fileBytes)
        {
            FileBytes = fileBytes;
        }

        public byte[] FileBytes { get; }
    }
}
