// Stand-in for Revit's Autodesk.Revit.DB.ViewFamilyType (members ScheduleXL calls): the template new views of the type take.
namespace Autodesk.Revit.DB
{
    public partial class ViewFamilyType
    {
        public ElementId DefaultTemplateId { get; set; } = ElementId.InvalidElementId;
    }
}
