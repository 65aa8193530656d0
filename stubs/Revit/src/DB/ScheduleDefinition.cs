// Stand-in for Revit's Autodesk.Revit.DB.ScheduleDefinition: what a schedule lists: the category of its elements
// (InvalidElementId for a multi-category schedule) and its fields, as written in the document file.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class ScheduleDefinition
    {
        public ElementId CategoryId { get; set; } = ElementId.InvalidElementId;

        public List<ScheduleField> Fields { get; set; } = new List<ScheduleField>();

        public int GetFieldCount() => Fields.Count;

        public ScheduleField GetField(int index) => Fields[index];
    }
}
