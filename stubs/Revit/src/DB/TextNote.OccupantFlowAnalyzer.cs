// Stand-in for Revit's Autodesk.Revit.DB.TextNote (member OccupantFlowAnalyzer calls): placing a text note in a view.
namespace Autodesk.Revit.DB
{
    public partial class TextNote
    {
        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, ElementId typeId)
        {
            document.CheckModifiable();
            return document.Add(new TextNote { Name = "Text Note", BuiltInCategory = BuiltInCategory.OST_TextNotes, OwnerViewId = viewId, Coord = position, Text = text, TypeId = typeId });
        }
    }
}
