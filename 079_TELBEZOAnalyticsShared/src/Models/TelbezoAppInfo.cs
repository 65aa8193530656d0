using System;

namespace TELBEZO.Analytics.Shared.Models
{
    /// <summary>
    /// The add-in (tool) an analytics session is for.
    /// </summary>
    public class TelbezoAppInfo
    {
        public TelbezoAppInfo(Guid appId, string name, string version)
        {
            Id = appId;
            Name = name;
            Version = version;
        }

        public Guid Id { get; }
        public string Name { get; }
        public string Version { get; }
    }
}
