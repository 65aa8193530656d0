// Stand-in for Revit's Autodesk.Revit.DB.ScheduleField (members the dashboard DAL calls): the field's place, widths,
// alignment and totals, as written in the document file.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ScheduleField
    {
        [JsonIgnore]
        public int FieldIndex { get; internal set; }

        [JsonIgnore]
        public ScheduleFieldId FieldId => new ScheduleFieldId(FieldIndex);

        public double GridColumnWidth { get; set; } = 1.0 / 12.0;
        public double SheetColumnWidth { get; set; } = 1.0 / 12.0;
        public ScheduleHeadingOrientation HeadingOrientation { get; set; }
        public ScheduleHorizontalAlignment HorizontalAlignment { get; set; }
        public bool IsCalculatedField { get; set; }
        public bool IsHidden { get; set; }
        public bool TotalByAssemblyType { get; set; }
        public ScheduleFieldDisplayType DisplayType { get; set; }

        /// <summary>Numbers can be totalled; the stand-in totals fields of calculated values.</summary>
        public bool CanTotal() => IsCalculatedField;
    }
}
