/*
 * Describes one content item by id, name, owning organization, type, location, source and an
 * optional display unit, filled either through properties or the full constructor.
 */
using System;
using TELBEZO.Hive.Cms.Shared.Enums;
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public IdName Organization { get; set; }

        public ContentType Type { get; set; }
        public ContentLocation Location { get; set; }
        public ContentSource Source { get; set; }
        /// <summary>
        /// Null means no display unit.
        /// </summary>
        public DisplayUnit? DisplayUnit { get; set; }

        public ContentInfo()
        {

        }

        /// <summary>
        /// Arguments map one to one onto properties; contentType, the fourth argument, sets Type.
        /// </summary>
        public ContentInfo(Guid id, string name, IdName organization, ContentType contentType, ContentLocation location, ContentSource source, DisplayUnit? displayUnit)
        {
            Id = id;
            Name = name;
            Organization = organization;
            Location = location;
            Source = source;
            DisplayUnit = displayUnit;
            Type = contentType;
        }
    }
}
