// Stand-in for Revit's Autodesk.Revit.DB.TransmissionData: the external file references saved in a document file,
// read from the file without opening the document.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class TransmissionData
    {
        private readonly List<ExternalFileReference> references;

        private TransmissionData(List<ExternalFileReference> references) { this.references = references; }

        /// <summary>The data saved in the file; null when the file does not exist.</summary>
        public static TransmissionData ReadTransmissionData(ModelPath path)
        {
            string file = ModelPathUtils.ConvertModelPathToUserVisiblePath(path);
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return null;
            return new TransmissionData(Document.Open(file, null).ExternalFileReferences);
        }

        public ICollection<ElementId> GetAllExternalFileReferenceIds() => references.Select(r => r.ElementId).ToList();

        public ExternalFileReference GetLastSavedReferenceData(ElementId id) => references.FirstOrDefault(r => r.ElementId == id);
    }
}
