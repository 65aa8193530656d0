// Stand-in for Revit's Autodesk.Revit.DB.ExternalFileReference: the state of the linked file, as written in the document file (loaded when absent).
namespace Autodesk.Revit.DB
{
    public partial class ExternalFileReference
    {
        public LinkedFileStatus Status { get; set; } = LinkedFileStatus.Loaded;

        public LinkedFileStatus GetLinkedFileStatus() => Status;
    }
}
