// Stand-in for Revit's Autodesk.Revit.DB.Color: a red, green and blue colour.
namespace Autodesk.Revit.DB
{
    public partial class Color
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; }
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
        public bool IsValid => !invalid;
    }
}
