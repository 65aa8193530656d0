// Stand-in for Revit's Autodesk.Revit.DB.SchedulableField (members ScheduleXL calls): the field's name.
namespace Autodesk.Revit.DB
{
    public partial class SchedulableField
    {
        public string GetName(Document document) => Name;
    }
}
