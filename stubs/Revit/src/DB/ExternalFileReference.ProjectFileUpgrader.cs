// Stand-in for Revit's Autodesk.Revit.DB.ExternalFileReference: how the reference's path is stored, as written in
// the document file (absolute when absent).
namespace Autodesk.Revit.DB
{
    public partial class ExternalFileReference
    {
        public PathType PathType { get; set; } = PathType.Absolute;
    }
}
