// Stand-in for Revit's Autodesk.Revit.DB.SchedulableField: a parameter a schedule can list.
namespace Autodesk.Revit.DB
{
    public partial class SchedulableField
    {
        public ElementId ParameterId { get; set; } = ElementId.InvalidElementId;

        /// <summary>The parameter's name, the heading of a field made of it.</summary>
        internal string Name { get; set; } = string.Empty;
    }
}
