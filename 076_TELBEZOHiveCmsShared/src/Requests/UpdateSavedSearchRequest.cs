/*
 * Carries a saved search's new name and description, together with a list of PermissionResource
 * entries.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class UpdateSavedSearchRequest
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public List<PermissionResource> Permissions { get; set; }

        /// <summary>
        /// Both constructors start Permissions as an empty list, so it is not null after
        /// construction unless a caller sets it.
        /// </summary>
        public UpdateSavedSearchRequest()
        {
            this.Permissions = new List<PermissionResource>();
        }

        public UpdateSavedSearchRequest(string name, string description)
        {
            this.Permissions = new List<PermissionResource>();

            this.Name = name;
            this.Description = description;
        }
    }
}
