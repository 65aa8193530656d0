// Stand-in for Revit's Autodesk.Revit.DB.ElementReferenceType: what a reference refers to (the stand-in's kinds).
namespace Autodesk.Revit.DB
{
    public enum ElementReferenceType
    {
        REFERENCE_TYPE_NONE,
        REFERENCE_TYPE_LINEAR,
        REFERENCE_TYPE_SURFACE
    }
}
