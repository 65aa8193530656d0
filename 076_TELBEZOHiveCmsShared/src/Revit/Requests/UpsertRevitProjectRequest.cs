/*
 * Request payload for upserting a Revit project file, adding the central model path and
 * worksharing mode to UpsertRevitContentRequest. The full constructor forwards organization,
 * library and tag ids, revision note, file metadata, properties, file and preview bytes, display
 * unit and Revit version to the base, then sets the two project fields.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Client.Shared;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;
using TELBEZO.Revit.FileReader;

namespace TELBEZO.Hive.Cms.Shared.Revit.Requests
{
    public class UpsertRevitProjectRequest : UpsertRevitContentRequest
    {
        public string CentralModelFilePath { get; set; }
        public WorkSharingMode WorkSharingMode { get; set; }

        #region Constructors

        /// <summary>
        /// Leaves CentralModelFilePath null and WorkSharingMode at its zero default value.
        /// </summary>
        public UpsertRevitProjectRequest() :
            base()
        {
        }
        public UpsertRevitProjectRequest
        (
            Guid organizationId,
            IList<Guid> libraryIds,
            IList<Guid> tagIds,
            string revisionNote,
            string name,
            string filePath,
            long fileSizeInBytes,
            DateTime fileCreatedAt,
            DateTime fileModifiedAt,
            IList<ContentProperty> properties,
            byte[] fileBytes,
            byte[] previewImageBytes,
            DisplayUnit displayUnit,
            int revitVersion,
            string centralModelFilePath,
            WorkSharingMode workSharingMode
        ) :
            base(organizationId, libraryIds, tagIds, revisionNote, name, filePath,
                fileSizeInBytes, fileCreatedAt, fileModifiedAt, properties,
                fileBytes, previewImageBytes, displayUnit, revitVersion)
        {

            // The two project-specific values are assigned after the base constructor has run and
            // are not validated.
            CentralModelFilePath = centralModelFilePath;
            WorkSharingMode = workSharingMode;
        }

        #endregion
    }
}
