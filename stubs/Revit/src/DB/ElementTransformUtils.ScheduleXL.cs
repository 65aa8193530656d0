// Stand-in for Revit's Autodesk.Revit.DB.ElementTransformUtils (members ScheduleXL calls): rotating a text note about an
// axis (its rotation is kept on the note).
namespace Autodesk.Revit.DB
{
    public static partial class ElementTransformUtils
    {
        public static void RotateElement(Document document, ElementId elementId, Line axis, double angle)
        {
            document.CheckModifiable();
            Element element = document.GetElement(elementId);
            if (element is TextNote note) note.Rotation += angle;
            document.MarkModified(elementId);
        }
    }
}
