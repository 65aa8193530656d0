// Stand-in for Revit's Autodesk.Revit.DB.ViewSchedule (members ScheduleXL calls): its table, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class ViewSchedule
    {
        public TableData TableData { get; set; } = new TableData();

        public TableData GetTableData() => TableData;
    }
}
