// Stand-in for Revit's Autodesk.Revit.DB.ParameterFilterRuleFactory: makes parameter filter rules.
namespace Autodesk.Revit.DB
{
    public static partial class ParameterFilterRuleFactory
    {
        /// <summary>Passes elements whose built-in parameter of that id holds the element id given.</summary>
        public static FilterRule CreateEqualsRule(ElementId parameter, ElementId value) => new FilterRule(e =>
        {
            Parameter p = e.get_Parameter((BuiltInParameter)(int)parameter.Value);
            return p != null && p.StorageType == StorageType.ElementId && p.AsElementId() == value;
        });
    }
}
