/*
 * Response payload returned when a Revit family is downloaded, bundling the family file's name and
 * bytes, a type catalog file's name and bytes, and the family id, Revit version and display unit.
 * The full constructor only copies its arguments, so byte arrays are shared by reference; the
 * parameterless one leaves every property at its default.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Hive.Cms.Shared.Revit.Responses
{
  public class DownloadRevitFamilyResponse
  {
    public Guid FamilyId { get; set; }
    public int RevitVersion { get; set; }
    public string FamilyFileName { get; set; }
    public DisplayUnit DisplayUnit { get; set; }
    public byte[] FamilyFileBytes { get; set; }

    public string TypeCatalogFileName { get; set; }
    public byte[] TypeCatalogFileBytes { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DownloadRevitFamilyResponse()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DownloadRevitFamilyResponse(Guid familyId,
      int revitVersion,
      DisplayUnit displayUnit,
      string familyFileName,
      byte[] familyFileBytes,
      string typeCatalogFileName,
      byte[] typeCatalogFileBytes)
    {
      FamilyId = familyId;
      RevitVersion = revitVersion;
      DisplayUnit = displayUnit;
      FamilyFileName = familyFileName;
      FamilyFileBytes = familyFileBytes;
      TypeCatalogFileName = typeCatalogFileName;
      TypeCatalogFileBytes = typeCatalogFileBytes;
    }
  }
}
