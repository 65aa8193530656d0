/*
 * Request payload for creating or updating a Revit family, extending the shared upsert request
 * with category, host type, display unit, Revit version, type catalog bytes and the family's
 * types. The three full constructors differ only in what they set or forward: one takes a host
 * type, one omits it, and one also passes parent content file ids and a searchable flag to a
 * different base constructor overload. The Revit-specific arguments are assigned by reference, so
 * later changes to a passed list or array show through the request.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;
using TELBEZO.Hive.Cms.Shared.Revit.Enums;
using TELBEZO.Hive.Cms.Shared.Revit.Models;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.Hive.Cms.Shared.Revit.Requests
{
  public class UpsertRevitFamilyRequest : UpsertContentRequest
  {
    public DisplayUnit DisplayUnit { get; set; }
    public int RevitVersion { get; set; }
    public int RevitCategoryId { get; set; }
    public RevitFamilyHostType RevitFamilyHostType { get; set; }
    /// <summary>
    /// Raw bytes of the type catalog file sent alongside the family file; nothing here checks or
    /// defaults it, so it stays null unless set.
    /// </summary>
    public byte[] TypeCatalogFileBytes { get; set; }
    public IList<RevitFamilyType> RevitFamilyTypes { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UpsertRevitFamilyRequest()
    {
      // Starts with an empty list so callers using this constructor and an object initialiser can
      // add types without a null check.
      RevitFamilyTypes = new List<RevitFamilyType>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UpsertRevitFamilyRequest(Guid organizationId,
      List<Guid> libraryIds,
      List<Guid> tagIds,
      string revisionNote,
      string name,
      string filePath,
      long fileSizeInBytes,
      DateTime fileCreatedAt,
      DateTime fileModifiedAt,
      List<ContentProperty> properties,
      byte[] fileBytes,
      byte[] previewImageBytes,
      int revitCategoryId,
      RevitFamilyHostType revitFamilyHostType,
      DisplayUnit displayUnit,
      int revitVersion,
      byte[] typeCatalogFileBytes,
      IList<RevitFamilyType> revitFamilyTypes)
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
      // This empty list is overwritten a few lines down by the argument, so passing null for
      // revitFamilyTypes leaves the property null rather than empty.
      RevitFamilyTypes = new List<RevitFamilyType>();
      RevitCategoryId = revitCategoryId;
      DisplayUnit = displayUnit;
      RevitVersion = revitVersion;
      TypeCatalogFileBytes = typeCatalogFileBytes;
      RevitFamilyTypes = revitFamilyTypes;
      RevitFamilyHostType = revitFamilyHostType;
    }

    /// <summary>
    /// Same as the constructor above except that no host type is accepted, so RevitFamilyHostType
    /// keeps its enum default value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UpsertRevitFamilyRequest(Guid organizationId,
      List<Guid> libraryIds,
      List<Guid> tagIds,
      string revisionNote,
      string name,
      string filePath,
      long fileSizeInBytes,
      DateTime fileCreatedAt,
      DateTime fileModifiedAt,
      List<ContentProperty> properties,
      byte[] fileBytes,
      byte[] previewImageBytes,
      int revitCategoryId,
      DisplayUnit displayUnit,
      int revitVersion,
      byte[] typeCatalogFileBytes,
      IList<RevitFamilyType> revitFamilyTypes)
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
      RevitFamilyTypes = new List<RevitFamilyType>();
      RevitCategoryId = revitCategoryId;
      DisplayUnit = displayUnit;
      RevitVersion = revitVersion;
      TypeCatalogFileBytes = typeCatalogFileBytes;
      RevitFamilyTypes = revitFamilyTypes;
    }

    /// <summary>
    /// Superset of the first full constructor: parentContentFileIds and isSearchable go straight to
    /// the base overload that accepts them, and the Revit-specific assignments are identical.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UpsertRevitFamilyRequest(Guid organizationId,
      List<Guid> libraryIds,
      List<Guid> tagIds,
      string revisionNote,
      string name,
      string filePath,
      long fileSizeInBytes,
      DateTime fileCreatedAt,
      DateTime fileModifiedAt,
      List<ContentProperty> properties,
      byte[] fileBytes,
      byte[] previewImageBytes,
      int revitCategoryId,
      RevitFamilyHostType revitFamilyHostType,
      DisplayUnit displayUnit,
      int revitVersion,
      byte[] typeCatalogFileBytes,
      IList<RevitFamilyType> revitFamilyTypes,
      IList<Guid> parentContentFileIds,
      bool isSearchable)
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
        previewImageBytes,
        parentContentFileIds,
        isSearchable)
    {
      RevitFamilyTypes = new List<RevitFamilyType>();
      RevitCategoryId = revitCategoryId;
      DisplayUnit = displayUnit;
      RevitVersion = revitVersion;
      TypeCatalogFileBytes = typeCatalogFileBytes;
      RevitFamilyTypes = revitFamilyTypes;
      RevitFamilyHostType = revitFamilyHostType;
    }
  }
}
