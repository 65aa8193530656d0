// Stand-in for Revit's Autodesk.Revit.DB.FamilyElementVisibilityType: whether a family element's visibility is for the model or one kind of view.
namespace Autodesk.Revit.DB
{
    public enum FamilyElementVisibilityType
    {
        Model,
        ViewSpecific
    }
}
