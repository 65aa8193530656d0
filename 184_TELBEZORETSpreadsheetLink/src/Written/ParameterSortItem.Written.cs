// A sort item's parameter and priority, and a filter value's display text, under the names the pieces read them by.
namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ParameterSortItem
    {
        internal ParameterItem Value => ParameterItem;
        internal ParameterItem GetParameter() => ParameterItem;
        internal int Order => Priority;
    }

    internal partial class DisplayBackgroundValue
    {
        internal string GetDisplayValue() => Description;
    }
}
