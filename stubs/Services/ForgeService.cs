// Stands in for the cloud document service the Forge clients call: three-legged token exchange and
// refresh, hubs, projects, top folders, folder contents and folder search, from the data it was started with. Data calls
// need a bearer token it issued or was started with.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Stubs.Services
{
    public class ForgeService : ServiceHost
    {
        private readonly JObject _data;
        private readonly HashSet<string> _accessTokens;
        private readonly HashSet<string> _refreshTokens;

        /// <param name="data">{"codes": [...], "accessTokens": [...], "refreshTokens": [...],
        /// "hubs": [{id, attributes, projects: [{id, attributes, topFolders: [{id, attributes}]}]}],
        /// "folders": {folderId: [resources: {type, id, attributes}; a folder resource's contents are folders[its id]]}}</param>
        public ForgeService(JObject data)
        {
            _data = data;
            _accessTokens = new HashSet<string>(((JArray)data["accessTokens"] ?? new JArray()).Select(t => (string)t));
            _refreshTokens = new HashSet<string>(((JArray)data["refreshTokens"] ?? new JArray()).Select(t => (string)t));
        }

        private IEnumerable<JObject> Hubs => ((JArray)_data["hubs"] ?? new JArray()).OfType<JObject>();

        private IEnumerable<JObject> Folder(string id) => ((JArray)_data["folders"]?[id] ?? new JArray()).OfType<JObject>();

        private static JObject Resource(JObject o, string type) => new JObject { ["type"] = o["type"] ?? type, ["id"] = o["id"], ["attributes"] = o["attributes"] };

        protected override ServiceReply Handle(ServiceRequest request)
        {
            lock (_data)
            {
                if (request.Method == "POST" && (request.Path == "authentication/v1/gettoken" || request.Path == "authentication/v1/refreshtoken"))
                {
                    var form = request.Form;
                    bool granted = request.Path.EndsWith("gettoken")
                        ? ((JArray)_data["codes"] ?? new JArray()).Any(c => (string)c == form["code"])
                        : form["refresh_token"] != null && _refreshTokens.Remove(form["refresh_token"]);
                    if (!granted)
                    {
                        return new ServiceReply { Status = 401, Body = new JObject { ["developerMessage"] = "The authorization code or refresh token is not valid." } };
                    }
                    string access = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
                    _accessTokens.Add(access);
                    _refreshTokens.Add(refresh);
                    return ServiceReply.Ok(new JObject { ["token_type"] = "Bearer", ["expires_in"] = 3599, ["access_token"] = access, ["refresh_token"] = refresh });
                }

                string token = request.Authorization?.Replace("Bearer ", string.Empty);
                if (token == null || !_accessTokens.Contains(token))
                {
                    return new ServiceReply { Status = 401, Body = new JObject { ["developerMessage"] = "The access token is not valid." } };
                }

                string[] s = request.Segments;
                if (s.Length >= 3 && s[0] == "project" && s[2] == "hubs")
                {
                    JObject hub = s.Length > 3 ? Hubs.FirstOrDefault(h => (string)h["id"] == s[3]) : null;
                    JObject project = hub != null && s.Length > 5 ? ((JArray)hub["projects"]).OfType<JObject>().FirstOrDefault(p => (string)p["id"] == s[5]) : null;
                    if (s.Length == 3)
                        return ServiceReply.Ok(new JObject { ["data"] = new JArray(Hubs.Select(h => Resource(h, "hubs"))) });
                    if (s.Length == 5 && hub != null)
                        return ServiceReply.Ok(new JObject { ["data"] = new JArray(((JArray)hub["projects"]).OfType<JObject>().Select(p => Resource(p, "projects"))) });
                    if (s.Length == 7 && s[6] == "topFolders" && project != null)
                        return ServiceReply.Ok(new JObject { ["data"] = new JArray(((JArray)project["topFolders"]).OfType<JObject>().Select(f => Resource(f, "folders"))) });
                    return ServiceReply.Error(404, "Not found.");
                }
                if (s.Length == 7 && s[0] == "data" && s[6] == "search")
                {
                    string[] fileTypes = request.Query["filter[fileType]"]?.Split(',');
                    // The versions of the asked types in the folder and its subfolders at every depth.
                    var found = Below(s[5]).Where(r => (string)r["type"] != "folders" && (fileTypes == null
                        || fileTypes.Any(t => ((string)r["attributes"]?["displayName"] ?? string.Empty).EndsWith("." + t, StringComparison.OrdinalIgnoreCase))));
                    return ServiceReply.Ok(new JObject { ["data"] = new JArray(found) });
                }
                if (s.Length == 7 && s[0] == "data" && s[6] == "contents")
                {
                    // The folder's own subfolders, and an item for each of its files (the version id without its "?version=").
                    var contents = Folder(s[5]).Select(r => (string)r["type"] == "folders" ? r
                        : new JObject { ["type"] = "items", ["id"] = ((string)r["id"]).Split('?')[0], ["attributes"] = r["attributes"] });
                    return ServiceReply.Ok(new JObject { ["data"] = new JArray(contents) });
                }
                return null;
            }
        }

        /// <summary>
        /// Every resource in a folder and the folders below it.
        /// </summary>
        private IEnumerable<JObject> Below(string folderId)
        {
            foreach (JObject r in Folder(folderId))
            {
                yield return r;
                if ((string)r["type"] == "folders")
                {
                    foreach (JObject inner in Below((string)r["id"]))
                    {
                        yield return inner;
                    }
                }
            }
        }
    }
}
