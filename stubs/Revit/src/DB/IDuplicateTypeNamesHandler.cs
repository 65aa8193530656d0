// Stand-in for Revit's Autodesk.Revit.DB.IDuplicateTypeNamesHandler: asked when copied types' names are taken in the destination.
namespace Autodesk.Revit.DB
{
    public interface IDuplicateTypeNamesHandler
    {
        DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args);
    }
}
