using System;

namespace TELBEZO.Analytics.Shared.Models
{
    /// <summary>
    /// The product (suite) the add-in of an analytics session belongs to.
    /// </summary>
    public class TelbezoProductInfo
    {
        public TelbezoProductInfo(Guid prodId, string name, string version)
        {
            Id = prodId;
            Name = name;
            Version = version;
        }

        public Guid Id { get; }
        public string Name { get; }
        public string Version { get; }
    }
}
