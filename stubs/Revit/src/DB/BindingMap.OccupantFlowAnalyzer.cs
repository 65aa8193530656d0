// Stand-in for Revit's Autodesk.Revit.DB.BindingMap (member OccupantFlowAnalyzer calls): inserting with the older group enumeration.
namespace Autodesk.Revit.DB
{
    public partial class BindingMap
    {
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup) => Insert(key, item, BuiltInParameterGroups.ToGroupTypeId(parameterGroup));
    }
}
