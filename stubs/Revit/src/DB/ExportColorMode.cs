// Stand-in for Revit's Autodesk.Revit.DB.ExportColorMode: how a CAD export writes colours.
namespace Autodesk.Revit.DB
{
    public enum ExportColorMode { IndexColors, TrueColor, TrueColorPerView }
}
