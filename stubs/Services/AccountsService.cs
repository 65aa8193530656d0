// Stands in for the company's accounts service (users, groups, roles, organizations, subscriptions),
// answering under /api/ every call of TELBEZO.Accounts.Api from the data it was started with and what
// it was sent since. Requests without a bearer token are refused (403). The calls about the caller answer
// for the user that the token's user_id claim names (the sign-in stand-in's tokens carry it). Licence
// types are billing: none is ever purchased (402). An organization's access key (the BIM Automation API's) is
// validated without a token.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using TELBEZO.Accounts.Shared;
using TELBEZO.Accounts.Shared.Models;

namespace TELBEZO.Stubs.Services
{
    public class AccountsService : ServiceHost
    {
        private readonly JObject _data;

        /// <param name="data">{"users": [{Id, Email, DisplayName, OrganizationId, Status, RoleIds}], "groups": [{Id, Name, OrganizationId, MemberIds, RoleIds}],
        /// "roles": [{Id, Name}], "organizations": [{Id, Name, Type, Domains: [...], DefaultGroupId, AccessKeys: [...]}], "organizationTypes": [{Value, Name}],
        /// "subscriptions": [{Id, OrganizationId, Name}]}. A user imported from a CSV file gets the fields its header row names.</param>
        public AccountsService(JObject data)
        {
            _data = data;
            foreach (string name in new[] { "users", "groups", "roles", "organizations", "organizationTypes", "subscriptions" })
            {
                if (_data[name] == null)
                {
                    _data[name] = new JArray();
                }
            }
        }

        protected override string Root => "api";

        private JArray List(string name) => (JArray)_data[name];

        private IEnumerable<JObject> Objects(string list) => List(list).OfType<JObject>();

        private static bool Same(JToken a, string b) => string.Equals((string)a, b, StringComparison.OrdinalIgnoreCase);

        private static bool Contains(JToken text, string query) => string.IsNullOrEmpty(query) || ((string)text ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// Ids of a list (member, role or group ids), lower case, so they compare whatever case they were given in.
        /// </summary>
        private static List<string> Ids(JToken ids) => ((JArray)ids ?? new JArray()).Select(x => ((string)x).ToLowerInvariant()).ToList();

        private static bool In(JToken ids, JToken id) => Ids(ids).Contains(((string)id ?? string.Empty).ToLowerInvariant());

        private JObject ById(string list, string id) => Objects(list).FirstOrDefault(o => Same(o["Id"], id));

        /// <summary>
        /// Those of a list in an organization; an empty or all-zero organization id names none, and so takes all.
        /// </summary>
        private IEnumerable<JObject> InOrganization(string list, string org) =>
            Objects(list).Where(o => string.IsNullOrEmpty(org) || org == Guid.Empty.ToString() || Same(o["OrganizationId"], org));

        private static UserStatus Status(JObject user) => user["Status"]?.ToObject<UserStatus>() ?? UserStatus.Active;

        private IEnumerable<JObject> GroupsOf(JObject user) => Objects("groups").Where(g => In(g["MemberIds"], user["Id"]));

        private static ServiceReply Found(JToken item, string what) => item == null ? ServiceReply.Error(404, what + " not found.") : ServiceReply.Ok(item);

        /// <summary>
        /// One page (page, pageSize) of a list, sorted by the field sortBy names when it names one.
        /// </summary>
        private static ServiceReply Page(ServiceRequest request, IEnumerable<JObject> all)
        {
            int page = int.TryParse(request.Query["page"], out int p) ? p : 1;
            int size = int.TryParse(request.Query["pageSize"], out int s) ? s : 25;
            string sortBy = request.Query["sortBy"];
            if (!string.IsNullOrEmpty(sortBy))
            {
                Func<JObject, string> key = o => (string)o.GetValue(sortBy, StringComparison.OrdinalIgnoreCase);
                all = string.Equals(request.Query["sortDescending"], "true", StringComparison.OrdinalIgnoreCase) ? all.OrderByDescending(key) : all.OrderBy(key);
            }
            JObject[] items = all.ToArray();
            return ServiceReply.Ok(new JObject { ["TotalItems"] = items.Length, ["Items"] = new JArray(items.Skip((page - 1) * size).Take(size)) });
        }

        /// <summary>
        /// The user the request's token names: the user_id claim of a JWT such as the sign-in stand-in issues.
        /// </summary>
        private JObject Caller(ServiceRequest request)
        {
            string[] parts = request.Authorization.Substring("Bearer ".Length).Split('.');
            if (parts.Length < 2)
            {
                return null;
            }
            string claims = parts[1].Replace('-', '+').Replace('_', '/');
            claims += new string('=', (4 - claims.Length % 4) % 4);
            try
            {
                return ById("users", (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(claims)))[AccountsClaims.UserId]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// GET, add (POST), remove (PATCH) or replace (PUT) the roles of a user or group.
        /// </summary>
        private ServiceReply Roles(ServiceRequest request, JObject holder)
        {
            List<string> roleIds = Ids(holder["RoleIds"]), sent = Ids(request.Json["RoleIds"]);
            switch (request.Method)
            {
                case "GET": return ServiceReply.Ok(new JArray(Objects("roles").Where(r => In(holder["RoleIds"], r["Id"]))));
                case "POST": holder["RoleIds"] = new JArray(roleIds.Union(sent)); return ServiceReply.Ok();
                case "PATCH": holder["RoleIds"] = new JArray(roleIds.Except(sent)); return ServiceReply.Ok();
                case "PUT": holder["RoleIds"] = new JArray(sent); return ServiceReply.Ok();
            }
            return null;
        }

        /// <summary>
        /// Adds the users of a CSV file (a header row naming user fields, such as Email,DisplayName) to the caller's organization.
        /// </summary>
        private ServiceReply Import(ServiceRequest request)
        {
            JObject caller = Caller(request);
            string[] lines = Encoding.UTF8.GetString((byte[])request.Json["FileBytes"] ?? new byte[0]).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (caller == null || lines.Length < 2)
            {
                return ServiceReply.Error(400, "The file holds no users, or the caller is not known.");
            }
            string[] names = lines[0].Split(',');
            foreach (string[] values in lines.Skip(1).Select(l => l.Split(',')))
            {
                var user = new JObject { ["Id"] = Guid.NewGuid(), ["OrganizationId"] = caller["OrganizationId"] };
                for (int i = 0; i < names.Length && i < values.Length; i++)
                {
                    user[names[i].Trim()] = values[i].Trim();
                }
                List("users").Add(user);
            }
            return ServiceReply.Ok();
        }

        protected override ServiceReply Handle(ServiceRequest request)
        {
            if (request.Method == "GET" && request.Path == "organizations/validate-access-key")
            {
                lock (_data)
                {
                    return Objects("organizations").Any(o => In(o["AccessKeys"], request.Query["accessKey"]))
                        ? ServiceReply.Ok(true) : ServiceReply.Error(404, "No organization holds this access key.");
                }
            }
            if (string.IsNullOrEmpty(request.Authorization) || !request.Authorization.StartsWith("Bearer "))
            {
                return ServiceReply.Error(403, "No access token.");
            }

            lock (_data)
            {
                string[] seg = request.Segments;
                string kind = seg.FirstOrDefault();
                string id = seg.Length > 1 ? seg[1] : string.Empty;
                string sub = seg.Length > 2 ? seg[2] : null;
                var q = request.Query;
                string org = q["organizationId"];

                switch (kind)
                {
                    case "users":
                        if (new[] { "organization", "roles", "groups", "status", "memberGroups" }.Contains(id))
                        {
                            // The caller's own: users/roles answers as users/{caller}/roles does.
                            sub = id;
                            id = (string)Caller(request)?["Id"] ?? Guid.Empty.ToString();
                        }
                        switch (id)
                        {
                            case "UserStatus":
                                return ServiceReply.Ok(new JArray(Enum.GetValues(typeof(UserStatus)).Cast<UserStatus>().Select(s => new JObject { ["Value"] = (int)s, ["Name"] = s.ToString() })));
                            case "email":
                                return Found(Objects("users").FirstOrDefault(u => Same(u["Email"], q["email"])), "User");
                            case "":
                                return Page(request, InOrganization("users", org).Where(u => q["userStatus"] == null || ((int)Status(u)).ToString() == q["userStatus"]));
                            case "search":
                                return Page(request, InOrganization("users", org).Where(u => Contains(u["Email"], q["query"]) || Contains(u["DisplayName"], q["query"])));
                            case "role":
                                JObject role = Objects("roles").FirstOrDefault(r => Same(r["Name"], q["role"]) || Same(r["Id"], q["role"]));
                                return role == null ? ServiceReply.Error(404, "Role not found.") : Page(request, InOrganization("users", org).Where(u => In(u["RoleIds"], role["Id"])));
                            case "ids":
                                return ServiceReply.Ok(new JArray(InOrganization("users", org).Where(u => In(request.Json["Ids"], u["Id"]))));
                            case "all":
                                return ServiceReply.Ok(new JArray(InOrganization("users", org)));
                            case "groupInvitations":
                                // An invited user's groups are the ones it is invited to.
                                JObject invited = Objects("users").FirstOrDefault(u => Same(u["Email"], q["email"]) && Status(u) == UserStatus.Invited);
                                return ServiceReply.Ok(new JArray(invited == null ? new JToken[0] : GroupsOf(invited).Select(g => g["Id"]).ToArray()));
                            case "import":
                                return Import(request);
                        }
                        JObject user = ById("users", id);
                        if (user == null)
                        {
                            return ServiceReply.Error(404, "User not found.");
                        }
                        switch (sub)
                        {
                            case null:
                                return ServiceReply.Ok(user);
                            case "claims":
                                return ServiceReply.Ok(new JObject
                                {
                                    ["UserId"] = user["Id"], ["Email"] = user["Email"],
                                    ["Roles"] = new JArray(Objects("roles").Where(r => In(user["RoleIds"], r["Id"])).Select(r => r["Name"])),
                                    ["GroupIds"] = new JArray(GroupsOf(user).Select(g => g["Id"]))
                                });
                            case "organization":
                                JObject organization = ById("organizations", (string)user["OrganizationId"]);
                                return Found(organization == null ? null : new JObject { ["Id"] = organization["Id"], ["Name"] = organization["Name"] }, "Organization");
                            case "status":
                                return ServiceReply.Ok((int)Status(user));
                            case "groups":
                                return Page(request, GroupsOf(user));
                            case "memberGroups":
                                return ServiceReply.Ok(new JArray(GroupsOf(user).Select(g => g["Id"]).Where(g => In(request.Json["GroupIds"], g))));
                            case "roles":
                                return Roles(request, user);
                        }
                        return null;

                    case "groups":
                        switch (id)
                        {
                            case "":
                                return Page(request, InOrganization("groups", org));
                            case "search":
                                return Page(request, InOrganization("groups", org).Where(g => Contains(g["Name"], q["query"])));
                            case "groupName":
                                return Found(InOrganization("groups", org).FirstOrDefault(g => Same(g["Name"], q["groupName"])), "Group");
                            case "getByIds":
                                return ServiceReply.Ok(new JArray(Objects("groups").Where(g => In(request.Json["Ids"], g["Id"]))));
                            case "default":
                                // The organization's default group, and whether it has one.
                                JObject owner = ById("organizations", org);
                                JObject defaultGroup = ById("groups", (string)owner?["DefaultGroupId"]);
                                return owner == null ? ServiceReply.Error(404, "Organization not found.") : ServiceReply.Ok(new JObject { ["Item1"] = defaultGroup, ["Item2"] = defaultGroup != null });
                        }
                        if (request.Method == "POST" && sub == null)
                        {
                            if (ById("organizations", id) == null)
                            {
                                return ServiceReply.Error(404, "Organization not found.");
                            }
                            var created = new JObject { ["Id"] = Guid.NewGuid(), ["Name"] = request.Json["Name"], ["OrganizationId"] = id, ["MemberIds"] = new JArray() };
                            List("groups").Add(created);
                            return ServiceReply.Ok(created);
                        }
                        JObject group = ById("groups", id);
                        if (group == null)
                        {
                            return ServiceReply.Error(404, "Group not found.");
                        }
                        List<string> members = Ids(group["MemberIds"]);
                        switch (request.Method + " " + sub)
                        {
                            case "GET ": return ServiceReply.Ok(group);
                            case "DELETE ": group.Remove(); return ServiceReply.Ok();
                            case "GET users": return ServiceReply.Ok(new JArray(members));
                            case "GET members": return Page(request, Objects("users").Where(u => In(group["MemberIds"], u["Id"])));
                            case "POST members": group["MemberIds"] = new JArray(members.Union(Ids(request.Json["MemberIds"]))); return ServiceReply.Ok();
                            case "PATCH members": group["MemberIds"] = new JArray(members.Except(Ids(request.Json["MemberIds"]))); return ServiceReply.Ok();
                        }
                        return sub == "roles" ? Roles(request, group) : null;

                    case "roles":
                        return ServiceReply.Ok(List("roles"));

                    case "organizations":
                        switch (id)
                        {
                            case "types": return ServiceReply.Ok(List("organizationTypes"));
                            case "name": return Found(Objects("organizations").FirstOrDefault(o => Same(o["Name"], q["name"])), "Organization");
                            case "": return Page(request, Objects("organizations"));
                            case "licenseType":
                            case "licenseTypePurchased": return ServiceReply.Error(402, "No licence type has been purchased.");
                        }
                        JObject found = ById("organizations", id);
                        if (found != null && sub == "domains")
                        {
                            return Page(request, ((JArray)found["Domains"] ?? new JArray()).Select(d => new JObject { ["OrganizationId"] = found["Id"], ["Domain"] = d }));
                        }
                        return Found(found, "Organization");

                    case "subscriptions":
                        return Page(request, InOrganization("subscriptions", org));
                }
                return null;
            }
        }
    }
}
