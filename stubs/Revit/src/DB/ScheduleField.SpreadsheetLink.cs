// Stand-in for Revit's Autodesk.Revit.DB.ScheduleField and SchedulableField (members SpreadsheetLink reads): whether
// the field shows an instance's or its type's parameter (as written in the document file; instance by default), and a field's schedulable field.
namespace Autodesk.Revit.DB
{
    public partial class ScheduleField
    {
        public ScheduleFieldType FieldType { get; set; } = ScheduleFieldType.Instance;

        /// <summary>The parameter the field lists, as a schedulable field (named by the field's heading).</summary>
        public SchedulableField GetSchedulable() => new SchedulableField { Name = ColumnHeading, ParameterId = ParameterId, FieldType = FieldType };
    }

    public partial class SchedulableField
    {
        public ScheduleFieldType FieldType { get; set; } = ScheduleFieldType.Instance;
    }
}
