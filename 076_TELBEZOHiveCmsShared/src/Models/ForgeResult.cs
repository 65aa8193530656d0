/*
 * Holds the results gathered for one file as a flat record: location and identity, category data,
 * review details, message and parameter lists, and many optional integer results. It has no
 * behaviour beyond creating its three lists, and callers fill it. Newtonsoft.Json reads and writes
 * it, so public fields and properties alike travel in the JSON.
 */
using System;
using System.Collections.Generic;


namespace TELBEZO.Hive.Cms.Shared.Models
{
    /// <summary>
    /// With the default opt-out member serialization, every public field and property is written
    /// unless excluded, so renaming a member changes the JSON shape.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class ForgeResult
    {
        /// <summary>
        /// Creating the lists here means a new instance never returns null for them, and
        /// deserialization by default adds incoming items into these same lists.
        /// </summary>
        public ForgeResult()
        {
            Messages = new List<string>();
            MasterSharedParameters = new List<MasterSharedParameter>();
            CustomParameters = new List<CustomParameter>();
        }

        public string OriginalPath { get; set; }

        public int RevitCategory { get; set; }

        public string RevitCategoryName { get; set; }

        public int FamilyVersion { get; set; }

        /// <summary>
        /// Left unset, this holds DateTimeOffset.MinValue, not null.
        /// </summary>
        public DateTimeOffset ReviewDate { get; set; }

        /// <summary>
        /// Nullable results stay null until set and serialize as JSON null, not zero.
        /// </summary>
        public int? DetailLevel { get; set; }

        public int? DetailLevel_3D { get; set; }

        public int? ElementPlanVisibility { get; set; }

        public string HIVEContentID { get; set; }

        public string HIVEContentFileID { get; set; }

        public bool IsAnnotationFamily { get; set; }

        public bool Model { get; set; }

        public bool FamilyFileCreatable { get; set; }

        public string FamilyCategoryName { get; set; }

        public string FilePath { get; set; }

        public string FileName { get; set; }

        public string FamilyType { get; set; }

        public string PartType { get; set; }

        public string ReviewNumber { get; set; }

        /// <summary>
        /// These are public fields, so callers can assign null to them; the constructor only
        /// guarantees non-null lists on a fresh instance.
        /// </summary>
        public List<string> Messages;

        public List<MasterSharedParameter> MasterSharedParameters;

        public List<CustomParameter> CustomParameters;

        public int? IdentityData { get; set; }

        public int? OmniClassNumber { get; set; }

        public int? AssemblyCode { get; set; }

        public int? Warnings { get; set; }

        public int? VisibilityGeneral { get; set; }

        public int? ImportedContent { get; set; }

        public int? GeometryFlex { get; set; }

        /// <summary>
        /// Unlike most neighbouring results this is non-nullable, so it reads 0 when never set.
        /// </summary>
        public int TypeFlex { get; set; }

        public int? HostFlex { get; set; }

        public int? MEPConnectors { get; set; }

        public int? MEPConnectorDescription { get; set; }

        public int? MEPConnectorMapping { get; set; }

        public int? MEPConnectorDirection { get; set; }

        public int? MEPConnectorLinking { get; set; }

        public int? MaterialApplication { get; set; }

        public int? StructuralMaterial { get; set; }

        public int? MaterialPhysicalProperties { get; set; }

        public int? MaterialThermalProperties { get; set; }

        public int? TypeCatalogUsage { get; set; }

        public int? MasterSharedParameter { get; set; }

        public int? CustomParameter { get; set; }

        public long HiveFileSize { get; set; }

        /// <summary>
        /// Starts at 5; a value present in the JSON overwrites it, and an absent one leaves 5.
        /// </summary>
        public int FileSize { get; set; } = 5;

        public int? ParameterGrouping { get; set; }

        public int SubCategoryStandard { get; set; }

        public int SubCategoryUnused { get; set; }

        public int? ApprovedParameter { get; set; }

        public int? ParameterName { get; set; }

        public int? Preview { get; set; }

        public int? ReferencePlaneName { get; set; }

        public int ReviewGlobalProcessingTime { get; set; }

        public int ReviewCorporateProcessingTime { get; set; }

        public string AzureBlobStorage { get; set; }

        public bool HasTypeCatalog { get; set; }
    }
}
