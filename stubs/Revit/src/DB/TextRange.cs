// Stand-in for Revit's Autodesk.Revit.DB.TextRange: a run of characters of a formatted text.
namespace Autodesk.Revit.DB
{
    public class TextRange
    {
        public TextRange(int start, int length) { Start = start; Length = length; }
        public int Start { get; set; }
        public int Length { get; set; }
    }
}
