// Stand-in for Revit's Autodesk.Revit.DB.FilterElementIdRule: passes elements whose element id parameter compares to the rule's id.
namespace Autodesk.Revit.DB
{
    public class FilterElementIdRule : FilterRule
    {
        public FilterElementIdRule(ParameterValueProvider valueProvider, FilterNumericEquals evaluator, ElementId ruleValue)
            : base(e =>
            {
                Parameter parameter = valueProvider.GetParameter(e);
                return parameter != null && parameter.StorageType == StorageType.ElementId && evaluator.Evaluate(parameter.AsElementId().Value, ruleValue.Value);
            })
        {
        }
    }
}
