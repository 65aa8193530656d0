/*
 * Request payload for creating or updating a Revit family, extending UpsertContent with display
 * unit, Revit version and category ids, host type, optional type catalog bytes and a list of
 * family types. The parameterised constructor passes name, path, size, timestamps and file and
 * preview bytes to the base and sets the Revit-specific fields itself. RevitFamilyTypes is not a
 * constructor argument, so both constructors start it as an empty list that has to be populated
 * after construction.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Revit.Models;
using TELBEZO.Hive.Cms.Shared.Revit.Enums;

namespace TELBEZO.Hive.Cms.Shared.Revit.Requests
{
    public class UpsertRevitFamily : UpsertContent
    {
        #region Properties
        public DisplayUnit DisplayUnit { get; set; }
        /// <summary>
        /// Revit version Id
        /// </summary>
        public int RevitVersion { get; set; }
        /// <summary>
        /// Revit category Id
        /// </summary>
        public int RevitCategoryId { get; set; }
        /// <summary>
        /// Revit family host type
        /// </summary>
        public RevitFamilyHostType RevitFamilyHostType { get; set; }
        /// <summary>
        /// Optional type catalog
        /// </summary>
        public byte[] TypeCatalogFileBytes { get; set; }

        /// <summary>
        /// Each family type carries its own name and parameters.
        /// </summary>
        public IList<RevitFamilyType> RevitFamilyTypes { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// default constructor
        /// </summary>
        public UpsertRevitFamily() : base()
        {
            this.RevitFamilyTypes = new List<RevitFamilyType>();
        }

        public UpsertRevitFamily(
            string name,
            string filePath,
            long fileSizeInBytes,
            DateTime fileCreatedAt,
            DateTime fileModifiedAt,
            byte[] fileBytes,
            byte[] previewImageBytes,
            DisplayUnit displayUnit,
            int revitVersion,
            int revitCategoryId,
            RevitFamilyHostType revitFamilyHostType,
            byte[] typeCatalogFileBytes
            ) :
            base(
                name,
                filePath,
                fileSizeInBytes,
                fileCreatedAt,
                fileModifiedAt,
                fileBytes,
                previewImageBytes)
        {
            // This constructor chains to the base constructor rather than to the default one here,
            // so the list must be initialised again or it would be left null.
            this.RevitFamilyTypes = new List<RevitFamilyType>();
            this.DisplayUnit = displayUnit;
            this.RevitVersion = revitVersion;
            this.RevitCategoryId = revitCategoryId;
            // The catalog bytes are stored as passed, so a null argument leaves the request
            // without a type catalog.
            this.TypeCatalogFileBytes = typeCatalogFileBytes;
            this.RevitFamilyHostType = revitFamilyHostType;
        }
        #endregion
    }
}
