// Stand-in for Revit's Autodesk.Revit.DB.Definition (members InvisibilityAdvisor and ParameterJammer call): the older
// group of a definition (the one of its group id) and its unit (the stand-in's definitions have none).
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public BuiltInParameterGroup ParameterGroup => BuiltInParameterGroups.FromGroupTypeId(GetGroupTypeId());

        public UnitType UnitType => default(UnitType);
    }
}
