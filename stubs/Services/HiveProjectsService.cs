// Stands in for the company's Hive projects service: answers TELBEZO.Hive.Projects' calls (project
// access, permissions, central file paths, names) from the projects it was started with. A project
// is open to the bearer tokens listed in its "Tokens".
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Stubs.Services
{
    public class HiveProjectsService : ServiceHost
    {
        private readonly JObject[] _projects;

        /// <param name="data">{"projects": [{ProjectId, OrganizationId, Name, Number, Paths: [...], Permissions: [{UserId, Permission}], Tokens: [...]}]}</param>
        public HiveProjectsService(JObject data)
        {
            _projects = ((JArray)data["projects"] ?? new JArray()).OfType<JObject>().ToArray();
        }

        private static bool Same(JToken a, string b) => string.Equals((string)a, b, StringComparison.OrdinalIgnoreCase);

        protected override ServiceReply Handle(ServiceRequest request)
        {
            string token = request.Authorization?.Replace("Bearer ", string.Empty);
            Func<JObject, bool> open = p => ((JArray)p["Tokens"] ?? new JArray()).Any(t => (string)t == token);
            var q = request.Query;
            var inOrg = _projects.Where(p => Same(p["OrganizationId"], q["OrganizationId"])).ToArray();
            Func<JObject[], JArray> paths = ps => new JArray(ps.SelectMany(p => ((JArray)p["Paths"] ?? new JArray())
                .Select(path => new JObject { ["ProjectId"] = p["ProjectId"], ["OrganizationId"] = p["OrganizationId"], ["Path"] = path })));
            Func<JObject[], JArray> names = ps => new JArray(ps.Select(p => new JObject { ["ProjectId"] = p["ProjectId"], ["Name"] = p["Name"], ["Number"] = p["Number"] }));

            switch (request.Path)
            {
                case "api/Projects/Authorized":
                    if (q["ProjectId"] == null)
                    {
                        return ServiceReply.Ok(_projects.Any(p => Same(p["Number"], q["ProjectNumber"]) && open(p)));
                    }
                    JObject project = _projects.FirstOrDefault(p => Same(p["ProjectId"], q["ProjectId"]));
                    if (project == null)
                    {
                        return ServiceReply.Error(404, "Project not found.");
                    }
                    return ServiceReply.Ok(new JArray(((JArray)project["Permissions"] ?? new JArray()).Select(x => new JObject
                    {
                        ["ProjectId"] = project["ProjectId"], ["UserId"] = x["UserId"], ["Permission"] = x["Permission"]
                    })));

                case "api/Paths":
                    return ServiceReply.Ok(paths(inOrg));

                case "api/Paths/ByProject":
                    return ServiceReply.Ok(paths(inOrg.Where(p => Same(p["ProjectId"], q["ProjectId"])).ToArray()));

                case "api/Paths/FilePath":
                case "api/Paths/ByFilePath":
                    JObject owner = inOrg.FirstOrDefault(p => ((JArray)p["Paths"] ?? new JArray()).Any(x => Same(x, q["CentralFilePath"])));
                    if (owner == null)
                    {
                        return ServiceReply.Error(404, "No project holds this central file.");
                    }
                    if (request.Path.EndsWith("/FilePath") && !open(owner))
                    {
                        return ServiceReply.Error(403, "No access to this project.");
                    }
                    return ServiceReply.Ok(owner["ProjectId"]);

                case "api/Projects/Names":
                    return ServiceReply.Ok(names(inOrg));
            }
            return null;
        }
    }
}
