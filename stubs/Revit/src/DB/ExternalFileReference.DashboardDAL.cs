// Stand-in for Revit's Autodesk.Revit.DB.ExternalFileReference (members the dashboard DAL calls): the element that refers to the file.
namespace Autodesk.Revit.DB
{
    public partial class ExternalFileReference
    {
        public ElementId GetReferencingId() => ElementId;
    }
}
