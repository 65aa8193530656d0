// Stand-in for Revit's Autodesk.Revit.DB.LinePatternElement (members the dashboard DAL calls): the pattern, written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class LinePatternElement
    {
        public LinePattern LinePattern { get; set; } = new LinePattern();

        public LinePattern GetLinePattern()
        {
            LinePattern.Name = Name;
            return LinePattern;
        }
    }
}
