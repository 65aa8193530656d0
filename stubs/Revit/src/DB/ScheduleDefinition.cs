// Stand-in for Revit's Autodesk.Revit.DB.ScheduleDefinition: what a schedule lists: its category and the parameters of its fields.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class ScheduleDefinition
    {
        public ElementId CategoryId { get; set; } = ElementId.InvalidElementId;

        /// <summary>The parameter of each field, in order.</summary>
        public List<ElementId> FieldParameterIds { get; set; } = new List<ElementId>();

        [JsonIgnore]
        internal ViewSchedule Schedule { get; set; }

        /// <summary>A field for each parameter that the category's elements or their types carry in the document.</summary>
        public IList<SchedulableField> GetSchedulableFields()
        {
            Document document = Schedule.Document;
            IEnumerable<Element> elements = document.Elements.Where(e => e.Category != null && e.Category.Id == CategoryId);
            return elements.SelectMany(e => e.Parameters).Select(p => p.Id).Distinct().Select(id => new SchedulableField { ParameterId = id }).ToList();
        }

        public void AddField(SchedulableField schedulableField)
        {
            Schedule.Document.CheckModifiable();
            FieldParameterIds.Add(schedulableField.ParameterId);
            Schedule.Document.MarkModified(Schedule.Id);
        }
    }
}
