// Stand-in for Revit's Autodesk.Revit.DB.PartsVisibility: how parts and their originals show in a view.
namespace Autodesk.Revit.DB
{
    public enum PartsVisibility
    {
        ShowPartsOnly,
        ShowOriginalOnly,
        ShowPartsAndOriginal
    }
}
