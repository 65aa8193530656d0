// Stand-in for Revit's Autodesk.Revit.DB.Definition (members InvisibilityAdvisor calls): the older group and unit of a definition (the stand-in's are all graphics values of no unit).
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public BuiltInParameterGroup ParameterGroup => BuiltInParameterGroup.PG_GRAPHICS;

        public UnitType UnitType => default(UnitType);
    }
}
