// Stand-in for Revit's Autodesk.Revit.DB.IViewSheetSet: a set of views and sheets to print, saved or in-session.
namespace Autodesk.Revit.DB
{
    public interface IViewSheetSet
    {
        ViewSet Views { get; set; }
    }
}
