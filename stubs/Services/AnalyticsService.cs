// Stands in for the company's app analytics service: records the app sessions
// TELBEZO.Analytics.Client starts and ends.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Stubs.Services
{
    public class AnalyticsService : ServiceHost
    {
        /// <summary>
        /// The sessions started so far by id: the start request's body, plus "Ended" once ended.
        /// </summary>
        public Dictionary<Guid, JObject> Sessions { get; } = new Dictionary<Guid, JObject>();

        protected override ServiceReply Handle(ServiceRequest request)
        {
            if (request.Method != "POST")
            {
                return null;
            }
            JObject body = request.Json;
            Guid sessionId = (Guid?)body["SessionId"] ?? Guid.Empty;
            lock (Sessions)
            {
                switch (request.Path)
                {
                    case "v1/StartAppSession":
                        if (sessionId == Guid.Empty || body["App"]?.Type != JTokenType.Object)
                        {
                            return ServiceReply.Error(400, "A session needs an id and an app.");
                        }
                        Sessions[sessionId] = body;
                        return ServiceReply.Ok();

                    case "v1/EndAppSession":
                        if (!Sessions.TryGetValue(sessionId, out JObject session) || (string)session["App"]["Id"] != (string)body["AppId"])
                        {
                            return ServiceReply.Error(404, "No such session of this app.");
                        }
                        session["Ended"] = DateTime.UtcNow;
                        return ServiceReply.Ok();
                }
            }
            return null;
        }
    }
}
