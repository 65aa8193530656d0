// Stand-in for Revit's Autodesk.Revit.DB.InSessionViewSheetSet: the views and sheets chosen for this session's print.
namespace Autodesk.Revit.DB
{
    public class InSessionViewSheetSet : IViewSheetSet
    {
        public ViewSet Views { get; set; } = new ViewSet();
    }
}
