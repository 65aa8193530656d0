/*
 * Holds metadata read from a drawing file: identity, document type, producing product and build,
 * platform, preview image, author, last saved path and any reading error, plus block insert
 * instructions.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models {
  public class AcadFileDS {
    public string Id { get; set; }
    public string FullFileName { get; set; }

    /// <summary>
    /// Numeric codes here and below each sit beside a matching display name property.
    /// </summary>
    public int DocumentType { get; set; }
    public string DocumentTypeName { get; set; }

    public string Username { get; set; }

    public int AcadProduct { get; set; }
    public string AcadProductName { get; set; }

    public string AcadBuild { get; set; }
    public string AcadVersion { get; set; }
    public DateTime BuildTimeStamp { get; set; }

    public int OperatingSystemPlatform { get; set; }
    public string OperatingSystemPlatformName { get; set; }

    public byte[] PreviewImage { get; set; }

    public string FileReadingErrorInformation { get; set; }
    public string LastSavedPath { get; set; }

    public string Author { get; set; }

    public BlockInsertData Instructions { get; set; }
  }
}
