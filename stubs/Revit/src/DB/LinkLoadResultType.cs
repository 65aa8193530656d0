// Stand-in for Revit's Autodesk.Revit.DB.LinkLoadResultType: how loading a link went (those the stand-in gives).
namespace Autodesk.Revit.DB
{
    public enum LinkLoadResultType
    {
        LinkLoaded = 0,
        LinkNotFound = 1
    }
}
