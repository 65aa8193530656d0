/*
 * Flat data record with settable properties and no logic. It pairs each referenced entity
 * (content, organization, adding user and updating user) with a Guid id and a separate string,
 * alongside file metadata and Revit project details.
 */
using TELBEZO.Accounts.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Revit.FileReader;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
namespace TELBEZO.Hive.Cms.Shared.Models;
public class AzBiExportContentFile
{
    public Guid ContentId { get; set; }
    public string Content { get; set; }
    public Guid OrganizationId { get; set; }
    public string Organization { get; set; }
    /// <summary>
    /// The nullable Revit fields can stay null. The value-typed file and audit fields below instead
    /// default to zero, Guid.Empty or DateTime.MinValue when unset.
    /// </summary>
    public bool? HasRevitTypeCatalog { get; set; }
    public int? RevitSourceProjectElementId { get; set; }
    public int? RevitContainerProjectElementId { get; set; }
    public string RevitCentralProjectFilePath { get; set; }
    public WorkSharingMode? RevitProjectWorkSharingMode { get; set; }
    public string Components { get; set; }
    public DateTime FileCreatedAt { get; set; }
    public string FileExtension { get; set; }
    public DateTime FileModifiedAt { get; set; }
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public long FileSizeInBytes { get; set; }
    public int FileVersion { get; set; }
    public DateTime AddedAt { get; set; }
    public Guid AddedById { get; set; }
    public string AddedBy { get; set; }
    public DateTime UpdatedAt { get; set; }
    public Guid UpdatedById { get; set; }
    public string UpdatedBy { get; set; }
    public Guid Id { get; set; }
    /// <summary>
    /// Leaves every string property null; nothing is validated or filled in here.
    /// </summary>
    public AzBiExportContentFile()
    {
    }
}
