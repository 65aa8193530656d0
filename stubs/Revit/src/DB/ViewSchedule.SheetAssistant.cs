// Stand-in for Revit's Autodesk.Revit.DB.ViewSchedule (members SheetAssistant calls): making a schedule of a category and its definition.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ViewSchedule
    {
        /// <summary>The schedule's category and fields, as written in the document file.</summary>
        [JsonProperty("Definition")]
        public ScheduleDefinition DefinitionData { get; set; } = new ScheduleDefinition();

        [JsonIgnore]
        public ScheduleDefinition Definition
        {
            get
            {
                DefinitionData.Schedule = this;
                return DefinitionData;
            }
        }

        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            Category category = Category.GetCategory(document, (BuiltInCategory)categoryId.Value);
            ViewSchedule schedule = new ViewSchedule { Name = (category?.Name ?? "Multi-Category") + " Schedule" };
            schedule.DefinitionData.CategoryId = categoryId;
            return document.Add(schedule);
        }
    }
}
