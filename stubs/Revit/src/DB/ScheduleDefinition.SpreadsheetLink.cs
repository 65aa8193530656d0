// Stand-in for Revit's Autodesk.Revit.DB.ScheduleDefinition (members SpreadsheetLink calls): removing a field by its id
// (its place in the definition).
namespace Autodesk.Revit.DB
{
    public partial class ScheduleDefinition
    {
        public void RemoveField(ScheduleFieldId fieldId)
        {
            if (fieldId == null || fieldId.IntegerValue < 0 || fieldId.IntegerValue >= Fields.Count)
                throw new Exceptions.ArgumentException("The schedule has no field with this id.");
            Fields.RemoveAt(fieldId.IntegerValue);
        }
    }
}
