// Stand-in for Revit's Autodesk.Revit.DB.IFamilyLoadOptions: asked what to do when a loaded family is already in the document.
namespace Autodesk.Revit.DB
{
    public interface IFamilyLoadOptions
    {
        bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues);

        bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues);
    }
}
