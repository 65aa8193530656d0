/*
 * Extends UpsertContentRequest with a category id and a content type. The parameterless
 * constructor and the overload without a contentType parameter both set ContentType to Other; the
 * other overloads take it from the caller. Each full constructor forwards the shared request data
 * to a matching base overload, differing in whether parent ids and a searchable flag are passed
 * on, and then sets the two properties declared here.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;

namespace TELBEZO.Hive.Cms.Shared.Acad.Requests
{
    public class UpsertAcadContentRequest : UpsertContentRequest
    {
        public UpsertAcadContentRequest()
        {
            // Other is the default here; a caller filling properties afterwards can still replace
            // it.
            ContentType = ContentType.Other;
        }

        public UpsertAcadContentRequest(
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
            int acadCategoryId)
            : base(organizationId, libraryIds, tagIds, revisionNote, name, filePath, fileSizeInBytes,
            fileCreatedAt, fileModifiedAt, properties, fileBytes, previewImageBytes)
        {
            // The base overload receives none of the category data, so this is the only place
            // acadCategoryId is stored.
            AcadCategoryId = acadCategoryId;
            // With no contentType parameter this overload falls back to Other, matching the
            // parameterless constructor.
            ContentType = ContentType.Other;
        }

        public UpsertAcadContentRequest(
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
            ContentType contentType) : base(
                organizationId,
                libraryIds,
                tagIds,
                revisionNote,
                name,
                filePath,
                fileSizeInBytes,
                fileCreatedAt,
                fileModifiedAt,
                properties,
                fileBytes,
                previewImageBytes)
        {
            AcadCategoryId = acadCategoryId;
            ContentType = contentType;
        }

        /// <summary>
        /// The only overload in this class that forwards isSearchable; parent ids and the flag go
        /// to UpsertContentRequest, while category id and content type are kept here.
        /// </summary>
        public UpsertAcadContentRequest(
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
            ContentType contentType,
            IList<Guid> parentIds,
            bool isSearchable) : base(
                organizationId,
                libraryIds,
                tagIds,
                revisionNote,
                name,
                filePath,
                fileSizeInBytes,
                fileCreatedAt,
                fileModifiedAt,
                properties,
                fileBytes,
                previewImageBytes,
                parentIds,
                isSearchable)
        {
            AcadCategoryId = acadCategoryId;
            ContentType = contentType;
        }

        /// <summary>
        /// Like the previous overload but without isSearchable, so that flag's value is left to the
        /// base overload that takes only parent ids.
        /// </summary>
        public UpsertAcadContentRequest(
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
            ContentType contentType,
            IList<Guid> parentIds) : base(
                organizationId,
                libraryIds,
                tagIds,
                revisionNote,
                name,
                filePath,
                fileSizeInBytes,
                fileCreatedAt,
                fileModifiedAt,
                properties,
                fileBytes,
                previewImageBytes,
                parentIds)
        {
            AcadCategoryId = acadCategoryId;
            ContentType = contentType;
        }

        public int AcadCategoryId { get; set; }
        /// <summary>
        /// A value set after construction replaces the one chosen by whichever constructor ran,
        /// including the Other default.
        /// </summary>
        public ContentType ContentType { get; set; }
    }
}
