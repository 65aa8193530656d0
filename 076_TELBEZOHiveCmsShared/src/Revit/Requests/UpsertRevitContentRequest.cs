/*
 * Request payload for creating or updating a Revit content item: it inherits every shared upsert
 * field from UpsertContentRequest and adds the display unit and Revit version.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;

namespace TELBEZO.Hive.Cms.Shared.Revit.Requests
{
  public class UpsertRevitContentRequest : UpsertContentRequest
  {
    public DisplayUnit DisplayUnit { get; set; }
    public int RevitVersion { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UpsertRevitContentRequest()
    {
    }

    /// <summary>
    /// Forwards the twelve shared arguments unchanged to the base constructor, then sets the two
    /// Revit-specific values; the parameterless constructor instead leaves DisplayUnit at its enum
    /// default and RevitVersion at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UpsertRevitContentRequest(Guid organizationId,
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
      int revitVersion)
      : base(organizationId,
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
      DisplayUnit = displayUnit;
      RevitVersion = revitVersion;
    }
  }
}
