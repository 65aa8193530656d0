namespace TELBEZO.RET.ModelCompare
{
    // The names MainForm gives an incompatibility's text and weight: one that leaves filtering as it is (do_not_filter)
    // is only reported; any other stops the comparison.
    internal partial class FilterIncompatibility
    {
        internal string Message => table;
        internal bool IsCriticalError => !do_not_filter;
    }
}
