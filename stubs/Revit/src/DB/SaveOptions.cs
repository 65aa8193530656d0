// Stand-in for Revit's Autodesk.Revit.DB.SaveOptions: how a document is saved.
namespace Autodesk.Revit.DB
{
    public class SaveOptions
    {
        public bool Compact { get; set; }

        public ElementId PreviewViewId { get; set; } = ElementId.InvalidElementId;
    }
}
