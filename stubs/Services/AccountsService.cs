// Stands in for the company's accounts service (users, groups, roles, organizations, subscriptions),
// answering under /api/ the calls of TELBEZO.Accounts.Api from the data it was started with and what
// it was sent since. Requests without a bearer token are refused (403).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Stubs.Services
{
    public class AccountsService : ServiceHost
    {
        private readonly JObject _data;

        /// <param name="data">{"users": [{Id, Email, DisplayName, OrganizationId, Status, RoleIds}], "groups": [{Id, Name, OrganizationId, MemberIds}],
        /// "roles": [{Id, Name}], "organizations": [{Id, Name, Type}], "subscriptions": [{Id, OrganizationId, Name}]}</param>
        public AccountsService(JObject data)
        {
            _data = data;
            foreach (string name in new[] { "users", "groups", "roles", "organizations", "subscriptions" })
            {
                if (_data[name] == null)
                {
                    _data[name] = new JArray();
                }
            }
        }

        protected override string Root => "api";

        private JArray List(string name) => (JArray)_data[name];

        private JObject ById(string list, string id) => List(list).OfType<JObject>().FirstOrDefault(o => string.Equals((string)o["Id"], id, StringComparison.OrdinalIgnoreCase));

        private static ServiceReply Found(JToken item, string what) => item == null ? ServiceReply.Error(404, what + " not found.") : ServiceReply.Ok(item);

        private static ServiceReply Page(ServiceRequest request, JToken[] all)
        {
            int page = int.TryParse(request.Query["page"], out int p) ? p : 1;
            int size = int.TryParse(request.Query["pageSize"], out int s) ? s : 25;
            return ServiceReply.Ok(new JObject { ["TotalItems"] = all.Length, ["Items"] = new JArray(all.Skip((page - 1) * size).Take(size)) });
        }

        protected override ServiceReply Handle(ServiceRequest request)
        {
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
                string org = request.Query["organizationId"];

                switch (kind)
                {
                    case "users":
                        if (id == "email")
                        {
                            return Found(List("users").FirstOrDefault(u => string.Equals((string)u["Email"], request.Query["email"], StringComparison.OrdinalIgnoreCase)), "User");
                        }
                        if (id == string.Empty)
                        {
                            return Page(request, List("users").Where(u => org == null || (string)u["OrganizationId"] == org).ToArray());
                        }
                        JObject user = ById("users", id);
                        if (user == null)
                        {
                            return ServiceReply.Error(404, "User not found.");
                        }
                        if (sub == null)
                        {
                            return ServiceReply.Ok(user);
                        }
                        if (sub == "groups")
                        {
                            return Page(request, List("groups").Where(g => ((JArray)g["MemberIds"] ?? new JArray()).Any(m => (string)m == (string)user["Id"])).ToArray());
                        }
                        if (sub == "roles")
                        {
                            var roleIds = (JArray)user["RoleIds"] ?? new JArray();
                            var sent = (JArray)request.Json["RoleIds"] ?? new JArray();
                            switch (request.Method)
                            {
                                case "GET": return ServiceReply.Ok(new JArray(List("roles").Where(r => roleIds.Any(x => (string)x == (string)r["Id"]))));
                                case "POST": user["RoleIds"] = new JArray(roleIds.Select(x => (string)x).Union(sent.Select(x => (string)x))); return ServiceReply.Ok();
                                case "PATCH": user["RoleIds"] = new JArray(roleIds.Select(x => (string)x).Except(sent.Select(x => (string)x))); return ServiceReply.Ok();
                                case "PUT": user["RoleIds"] = sent; return ServiceReply.Ok();
                            }
                        }
                        return null;

                    case "groups":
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
                        var members = (JArray)group["MemberIds"] ?? new JArray();
                        switch (request.Method + " " + sub)
                        {
                            case "GET ": return ServiceReply.Ok(group);
                            case "DELETE ": group.Remove(); return ServiceReply.Ok();
                            case "GET users": return ServiceReply.Ok(members);
                            case "POST members": group["MemberIds"] = new JArray(members.Select(x => (string)x).Union(((JArray)request.Json["MemberIds"]).Select(x => (string)x))); return ServiceReply.Ok();
                            case "PATCH members": group["MemberIds"] = new JArray(members.Select(x => (string)x).Except(((JArray)request.Json["MemberIds"]).Select(x => (string)x))); return ServiceReply.Ok();
                        }
                        return null;

                    case "roles":
                        return ServiceReply.Ok(List("roles"));

                    case "organizations":
                        return Found(ById("organizations", id), "Organization");

                    case "subscriptions":
                        return Page(request, List("subscriptions").Where(s => (string)s["OrganizationId"] == org).ToArray());
                }
                return null;
            }
        }
    }
}
