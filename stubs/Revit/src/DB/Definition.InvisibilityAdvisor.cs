// Stand-in for Revit's Autodesk.Revit.DB.Definition (members InvisibilityAdvisor calls): the older group, type and unit of a definition (the stand-in's are all graphics yes/no values).
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public BuiltInParameterGroup ParameterGroup => BuiltInParameterGroup.PG_GRAPHICS;

        public ParameterType ParameterType => default(ParameterType);

        public UnitType UnitType => default(UnitType);
    }
}
