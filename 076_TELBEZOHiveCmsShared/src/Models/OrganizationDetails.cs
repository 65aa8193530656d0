/*
 * Groups an organization's Guid id, its name and two settings objects. They are filled either
 * through the parameterless constructor and the setters, or all at once by the four-argument
 * constructor, and ToString shows the name.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class OrganizationDetails
    {
        private Guid id;
        private String name;
        private OrganizationSettings settings;
        private ContentProcessorSettings contentProcessorSettings;
        public Guid
            Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }

        }

        public String
            Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }

        }

        public OrganizationSettings Settings
        {
            get
            {
                return settings;
            }

            set
            {
                settings = value;
            }

        }

        public ContentProcessorSettings ContentProcessorSettings
        {
            get
            {
                return contentProcessorSettings;
            }

            set
            {
                contentProcessorSettings = value;
            }

        }

        /// <summary>
        /// Leaves Id as Guid.Empty and the other three references null until they are set.
        /// </summary>
        public OrganizationDetails() { }
        /// <summary>
        /// Assigns through the properties rather than the fields, so a null argument is stored as
        /// null without any check.
        /// </summary>
        public OrganizationDetails(Guid id, String name, OrganizationSettings settings, ContentProcessorSettings contentProcessorSettings)
        {
            Id = id;
            Name = name;
            Settings = settings;
            ContentProcessorSettings = contentProcessorSettings;
        }

        public override String ToString()
        {
            // Returns Name directly, so it returns null when the name was never set.
            return Name;
        }
    }
}
