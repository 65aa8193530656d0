// Stand-in for Revit's Autodesk.Revit.DB.TextNoteType (members ScheduleXL calls): the text size of the type, read from its
// TEXT_SIZE parameter (feet).
namespace Autodesk.Revit.DB
{
    public partial class TextNoteType
    {
        internal double TextSize => get_Parameter(BuiltInParameter.TEXT_SIZE)?.AsDouble() ?? 0.0;
    }
}
