// Stand-in for Revit's Autodesk.Revit.DB.FilterNumericEquals: the "equals" test of a numeric filter rule.
namespace Autodesk.Revit.DB
{
    public class FilterNumericEquals
    {
        internal bool Evaluate(long value, long ruleValue) => value == ruleValue;
    }
}
