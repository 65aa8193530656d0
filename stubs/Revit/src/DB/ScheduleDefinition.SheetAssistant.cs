// Stand-in for Revit's Autodesk.Revit.DB.ScheduleDefinition (members SheetAssistant calls): the parameters a new schedule
// can list and adding one as a field.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ScheduleDefinition
    {
        /// <summary>The schedule made with this definition (ViewSchedule.CreateSchedule sets it).</summary>
        [JsonIgnore]
        internal ViewSchedule Schedule { get; set; }

        /// <summary>A field for each parameter that the category's elements or their types carry in the document.</summary>
        public IList<SchedulableField> GetSchedulableFields()
        {
            IEnumerable<Element> elements = Schedule.Document.Elements.Where(e => e.Category != null && e.Category.Id == CategoryId);
            return elements.SelectMany(e => e.Parameters).GroupBy(p => p.Id).Select(g => new SchedulableField { ParameterId = g.Key, Name = g.First().Name }).ToList();
        }

        public ScheduleField AddField(SchedulableField schedulableField)
        {
            Schedule.Document.CheckModifiable();
            ScheduleField field = new ScheduleField { ColumnHeading = schedulableField.Name, ParameterId = schedulableField.ParameterId };
            Fields.Add(field);
            Schedule.Document.MarkModified(Schedule.Id);
            return field;
        }
    }
}
