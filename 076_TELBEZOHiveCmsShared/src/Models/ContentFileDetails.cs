/*
 * Adds a list of components to ContentFile. Both constructors start Components as a new empty
 * list. The parameterized one passes its eleven values to the matching ContentFile constructor, so
 * the embedded and external resource id lists also start empty.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Revit.FileReader;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentFileDetails : ContentFile
    {
        public List<ContentFileComponent> Components { get; set; }

        public ContentFileDetails() : base()
        {
            Components = new List<ContentFileComponent>();
        }

        public ContentFileDetails(Guid id, ContentInfo content, string filePath, int fileVersion, DateTime fileModifiedAt, int revitElementTypeCount, bool? hasRevitTypeCatalog, string revitCentralProjectFilePath, WorkSharingMode? revitProjectWorkSharingMode, int? revitSourceProjectElementId, int? revitContainerProjectElementId)
            : base(id, content, filePath, fileVersion, fileModifiedAt, revitElementTypeCount, hasRevitTypeCatalog, revitCentralProjectFilePath, revitProjectWorkSharingMode, revitSourceProjectElementId, revitContainerProjectElementId)
        {
            Components = new List<ContentFileComponent>();
        }
    }
}
