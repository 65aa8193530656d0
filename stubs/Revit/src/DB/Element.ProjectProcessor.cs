// Stand-in for Revit's Autodesk.Revit.DB.Element (members ProjectProcessor calls): whether the element refers to an
// external file.
namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public bool IsExternalFileReference() => GetExternalFileReference() != null;
    }
}
