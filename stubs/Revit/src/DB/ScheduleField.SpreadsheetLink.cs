// Stand-in for Revit's Autodesk.Revit.DB.ScheduleField and SchedulableField (member SpreadsheetLink reads): whether
// the field shows an instance's or its type's parameter (as written in the document file; instance by default).
namespace Autodesk.Revit.DB
{
    public partial class ScheduleField
    {
        public ScheduleFieldType FieldType { get; set; } = ScheduleFieldType.Instance;
    }

    public partial class SchedulableField
    {
        public ScheduleFieldType FieldType { get; set; } = ScheduleFieldType.Instance;
    }
}
