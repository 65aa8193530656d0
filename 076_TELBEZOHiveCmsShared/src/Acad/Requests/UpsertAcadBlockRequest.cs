/*
 * Extends UpsertAcadContentRequest with a display unit, a version number and a list of file types.
 * The three full constructors differ only in what they forward to the base: the shared request
 * data plus category id, then also a content type, then also parent ids. When no content type is
 * passed, the base overload used sets ContentType to Other. Each constructor then sets the same
 * block fields.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Acad.Models;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Acad.Requests
{
    public class UpsertAcadBlockRequest : UpsertAcadContentRequest
    {
        public UpsertAcadBlockRequest()
        {
            // Starts with an empty list rather than null, so file types can be added right after
            // construction.
            AcadFileTypes = new List<AcadFileType>();
        }

        public UpsertAcadBlockRequest(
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
            int acadCategoryId,
            int acadVersion,
            DisplayUnit displayUnit,
            IList<AcadFileType> acadFileTypes) : base(organizationId, libraryIds, tagIds, revisionNote, name, filePath, fileSizeInBytes,
            fileCreatedAt, fileModifiedAt, properties, fileBytes, previewImageBytes, acadCategoryId)
        {
            // This empty list is replaced below by the acadFileTypes argument itself, so a null
            // argument leaves AcadFileTypes null, and the caller's list object is shared with the
            // request rather than copied.
            AcadFileTypes = new List<AcadFileType>();
            AcadVersion = acadVersion;
            // The base constructor already stored the same acadCategoryId, so this assignment
            // writes an equal value again.
            AcadCategoryId = acadCategoryId;
            DisplayUnit = displayUnit;
            AcadFileTypes = acadFileTypes;
        }

        public UpsertAcadBlockRequest(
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
            int acadCategoryId,
            int acadVersion,
            DisplayUnit displayUnit,
            IList<AcadFileType> acadFileTypes,
            ContentType contentType) : base(organizationId, libraryIds, tagIds, revisionNote, name, filePath, fileSizeInBytes,
            fileCreatedAt, fileModifiedAt, properties, fileBytes, previewImageBytes, acadCategoryId, contentType)
        {
            // Same field setup as the shorter overload; here ContentType comes from the
            // contentType argument via the base constructor instead of defaulting to Other.
            AcadFileTypes = new List<AcadFileType>();
            AcadVersion = acadVersion;
            AcadCategoryId = acadCategoryId;
            DisplayUnit = displayUnit;
            AcadFileTypes = acadFileTypes;
        }

        public UpsertAcadBlockRequest(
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
            int acadCategoryId,
            int acadVersion,
            DisplayUnit displayUnit,
            IList<AcadFileType> acadFileTypes,
            ContentType contentType,
            IList<Guid> parentIds) : base(organizationId, libraryIds, tagIds, revisionNote, name, filePath, fileSizeInBytes,
            fileCreatedAt, fileModifiedAt, properties, fileBytes, previewImageBytes, acadCategoryId, contentType, parentIds)
        {
            // Parent ids are handled by the base constructor only; this body sets the same block
            // fields as the other overloads, with the same list replacement.
            AcadFileTypes = new List<AcadFileType>();
            AcadVersion = acadVersion;
            AcadCategoryId = acadCategoryId;
            DisplayUnit = displayUnit;
            AcadFileTypes = acadFileTypes;
        }

        public DisplayUnit DisplayUnit { get; set; }
        /// <summary>
        /// Holds whatever list reference was last assigned, which is null if a constructor received
        /// null.
        /// </summary>
        public IList<AcadFileType> AcadFileTypes { get; set; }
        public int AcadVersion { get; set; }
    }
}
