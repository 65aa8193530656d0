/*
 * Describes a named component as a list of named properties, each carrying optional flags, a
 * shared-parameter GUID, a storage-type id, and its value as text and optionally as a double.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentFileComponent
    {
        public string Name { get; set; }
        public List<ContentFileComponentProperty> Properties { get; set; }
        public ContentFileComponent()
        {
            // Starts empty, so callers can add properties at once without a null check.
            Properties = new List<ContentFileComponentProperty>();
        }
    }

    public class ContentFileComponentProperty
    {
        public string Name { get; set; }
        public bool? IsInstance { get; set; }
        public bool? IsReadOnly { get; set; }
        public Guid? RevitSharedParameterGuid { get; set; }
        public int? RevitStorageTypeId { get; set; }
        public string Value { get; set; }
        public double? DoubleValue { get; set; }
    }
}
