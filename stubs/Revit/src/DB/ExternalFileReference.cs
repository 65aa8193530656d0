// Stand-in for Revit's Autodesk.Revit.DB.ExternalFileReference: a file a document refers to (a link), as written in
// the document file's "ExternalFileReferences".
namespace Autodesk.Revit.DB
{
    public partial class ExternalFileReference
    {
        public ElementId ElementId { get; set; } = ElementId.InvalidElementId;

        public string Path { get; set; } = string.Empty;

        public ExternalFileReferenceType ExternalFileReferenceType { get; set; } = ExternalFileReferenceType.RevitLink;

        public ModelPath GetPath() => new ModelPath(Path);

        public ModelPath GetAbsolutePath() => new ModelPath(System.IO.Path.GetFullPath(Path));
    }
}
