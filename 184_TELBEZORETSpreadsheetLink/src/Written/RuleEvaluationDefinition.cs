// The names and markers the parameter rules compare with (ParameterFunctions): no folder holds them, so they are
// written from their callers: the raw-value and built-in-parameter markers of a cell's text (upper case, as the raw-value
// check compares an upper-cased text), the Yes/No texts of a boolean, and the names of the parameters every element of a
// category has.
namespace TELBEZO.RET.SpreadsheetLink
{
    internal static class RuleEvaluationDefinition
    {
        internal const string RawValuePrefix = "RAW:";
        internal const string BuiltInParameterPrefix = "BIP:";
        internal const string BooleanTrueString = "Yes";
        internal const string BooleanFalseString = "No";
        internal const string FamilyName = "Family Name";
        internal const string TypeName = "Type Name";
        internal const string Name = "Name";
        internal const string Number = "Number";
        internal const string Level = "Level";
        internal const string ISOSpaceName = "Space Name";
    }
}
