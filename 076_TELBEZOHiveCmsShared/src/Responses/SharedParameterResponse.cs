/*
 * Shared parameter record for an organization, with a default flag and a download URL, plus
 * inherited tracking fields.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using System;

namespace TELBEZO.Hive.Cms.Shared.Responses
{
    public class SharedParameterResponse : TrackableEntity
    {
        public Guid OrganizationId { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public string DownloadUrl { get; set; }
    }
}
