// Stand-in for Revit's Autodesk.Revit.DB.ScheduleField: a column of a schedule: its heading and the parameter it shows.
namespace Autodesk.Revit.DB
{
    public partial class ScheduleField
    {
        /// <summary>The column heading, as written in the document file.</summary>
        public string ColumnHeading { get; set; } = string.Empty;

        public ElementId ParameterId { get; set; } = ElementId.InvalidElementId;

        public string GetName() => ColumnHeading;
    }
}
