// Stand-in for Revit's Autodesk.Revit.DB.TextNote: a text note, its text and the size of its box.
namespace Autodesk.Revit.DB
{
    public partial class TextNote : TextElement
    {
        public string Text { get; set; } = string.Empty;

        public double Height { get; set; }

        public double Width { get; set; }
    }
}
