// Stand-in for Revit's Autodesk.Revit.DB.Definition (members ParameterJammer calls): the older group of a definition.
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public BuiltInParameterGroup ParameterGroup => BuiltInParameterGroups.FromGroupTypeId(GetGroupTypeId());
    }
}
