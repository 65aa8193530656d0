/*
 * Holds an immutable sort instruction: which ParameterItem to sort by, its priority among other
 * sort items, and whether the order is ascending. All three values are fixed at construction.
 */
namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ParameterSortItem
    {
        readonly ParameterItem _parameterItem;
        readonly bool _isAscending;
        readonly int _priority;

        internal ParameterItem ParameterItem { get { return _parameterItem; } }
        internal int Priority { get { return _priority; } }
        internal bool IsAscending { get { return _isAscending; } }

        internal ParameterSortItem(ParameterItem item, int priority, bool isAscending)
        {
            _parameterItem = item;
            _isAscending = isAscending;
            _priority = priority;
        }
    }
}
