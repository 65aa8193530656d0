// Stand-in for Revit's Autodesk.Revit.DB.TransmissionData (members the project file upgrader uses): changing the
// references saved in a model file and writing them back without opening the model.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class TransmissionData
    {
        public bool IsTransmitted { get; set; }

        /// <summary>The reference as it will be used when the model is next opened.</summary>
        public ExternalFileReference GetDesiredReferenceData(ElementId id) => references.FirstOrDefault(r => r.ElementId == id);

        public void SetDesiredReferenceData(ElementId id, ModelPath path, PathType pathType, bool shouldLoad)
        {
            ExternalFileReference reference = GetDesiredReferenceData(id);
            if (reference == null) throw new Exceptions.ArgumentException("The element " + id + " is no external file reference of the model.");
            reference.Path = ModelPathUtils.ConvertModelPathToUserVisiblePath(path);
            reference.PathType = pathType;
            reference.Status = shouldLoad ? LinkedFileStatus.Loaded : LinkedFileStatus.Unloaded;
        }

        /// <summary>Writes the references and the transmitted flag into the model file.</summary>
        public static void WriteTransmissionData(ModelPath path, TransmissionData data)
        {
            string file = ModelPathUtils.ConvertModelPathToUserVisiblePath(path);
            Document document = Document.Open(file, null);
            document.ExternalFileReferences = data.references;
            document.IsTransmitted = data.IsTransmitted;
            document.SaveAs(file);
        }
    }
}
