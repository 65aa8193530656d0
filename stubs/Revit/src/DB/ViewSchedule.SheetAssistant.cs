// Stand-in for Revit's Autodesk.Revit.DB.ViewSchedule (members SheetAssistant calls): making a schedule of a category.
namespace Autodesk.Revit.DB
{
    public partial class ViewSchedule
    {
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            Category category = Category.GetCategory(document, categoryId);
            ViewSchedule schedule = new ViewSchedule { Name = category.Name + " Schedule" };
            schedule.Definition.CategoryId = categoryId;
            schedule.Definition.Schedule = schedule;
            return document.Add(schedule);
        }
    }
}
