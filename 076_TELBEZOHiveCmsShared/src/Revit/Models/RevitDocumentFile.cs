using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Revit.FileReader;
using DocumentType = TELBEZO.Revit.FileReader.DocumentType;

namespace TELBEZO.Hive.Cms.Shared.Revit.Models
{
    /// <summary>
    /// A model representing a Revit document,
    /// including a Revit file (.rvt) or project template (.rte).
    /// </summary>
    public class RevitDocumentFile
    {
        /// <summary>
        /// The path of the document.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// The version of Revit the document was saved in.
        /// </summary>
        public int RevitVersion { get; set; }

        /// <summary>
        /// The <see cref="DocumentType"/>.
        /// </summary>
        public DocumentType Type { get; set; }

        /// <summary>
        /// The path of the central model file for a local file.
        /// </summary>
        public string CentralModelFilePath { get; set; }

        /// <summary>
        /// The <see cref="TELBEZO.Revit.FileReader.WorkSharingMode"/> of the document.
        /// </summary>
        public WorkSharingMode? WorkSharingMode { get; set; }

        /// <summary>
        /// The required default constructor for a <see cref="RevitDocumentFile"/>.
        /// </summary>
        public RevitDocumentFile() { }

        /// <summary>
        /// The parameter constructor for a <see cref="RevitDocumentFile"/>.
        /// </summary>
        public RevitDocumentFile(
            string filePath,
            int revitVersion,
            DocumentType type,
            string centralModelFilePath,
            WorkSharingMode? workSharingMode)
        {
            // No value is checked here, so a null path or a zero version is stored as given.
            FilePath = filePath;
            RevitVersion = revitVersion;
            Type = type;
            CentralModelFilePath = centralModelFilePath;
            WorkSharingMode = workSharingMode;
        }

        /// <summary>
        /// An overload of <see cref="RevitDocumentFile(string, int, DocumentType, string, WorkSharingMode?)"/>
        /// specifically used by <see cref="DocumentType.Cloud"/>, which does not populate
        /// <see cref="CentralModelFilePath"/> and <see cref="WorkSharingMode"/>.
        /// </summary>
        public RevitDocumentFile(
            string filePath,
            int revitVersion,
            DocumentType type)
        {
            // Cloud documents have no local central model or work sharing mode, so both are
            // cleared explicitly.
            FilePath = filePath;
            RevitVersion = revitVersion;
            Type = type;
            // Null here means not applicable, which readers must treat differently from an empty
            // path.
            CentralModelFilePath = null;
            WorkSharingMode = null;
        }
    }
}
