/*
 * Carries the data for renaming a block: organization, current and new name, file path, display
 * unit and category id. The full constructor fills every property, and each property can also be
 * set after construction.
 */
using System;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Acad.Requests
{
    public class RenameAcadBlockRequest
    {
        /// <summary>
        /// Leaves every property at its default: Guid.Empty for the organization, null strings, and
        /// 0 for the category id.
        /// </summary>
        public RenameAcadBlockRequest()
        {
        }

        public RenameAcadBlockRequest(
            Guid organizationId,
            string name,
            string newName, 
            string filePath,
            DisplayUnit displayUnit,
            int categoryId)
        {
            OrganizationId = organizationId;
            Name = name;
            NewName = newName;
            // The categoryId parameter is stored under AcadCategoryId; the order of these
            // assignments has no effect because each sets a different property.
            AcadCategoryId = categoryId;
            DisplayUnit = displayUnit;
            FilePath = filePath;
        }

        public Guid OrganizationId { get; set; }
        public string Name { get; set; }
        public string NewName { get; set; }
        public string FilePath { get; set; }
        public DisplayUnit DisplayUnit { get; set; }
        public int AcadCategoryId { get; set; }
    }
}
