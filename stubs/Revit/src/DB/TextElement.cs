// Stand-in for Revit's Autodesk.Revit.DB.TextElement: a text note and where it stands.
namespace Autodesk.Revit.DB
{
    public class TextElement : Element
    {
        public XYZ Coord { get; set; }
    }
}
