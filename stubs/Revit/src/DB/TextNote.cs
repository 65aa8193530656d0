// Stand-in for Revit's Autodesk.Revit.DB.TextNote: a text note drawn in a view.
namespace Autodesk.Revit.DB
{
    public class TextNote : TextElement
    {
    }
}
