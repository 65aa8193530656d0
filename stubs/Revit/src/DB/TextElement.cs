// Stand-in for Revit's Autodesk.Revit.DB.TextElement: a text note.
namespace Autodesk.Revit.DB
{
    public class TextElement : Element
    {
    }
}
