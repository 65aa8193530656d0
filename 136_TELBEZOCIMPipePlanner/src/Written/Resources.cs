namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// The add-in's resource texts. Those read by number (GetString(_43131)) are hidden strings: the real texts are
    /// not in the tree, so each gives a stand-in text made from its id alone. The named ones are written from their
    /// callers.
    /// </summary>
    internal static class Resources
    {
        internal const int _40994 = 40994;
        internal const int _43112 = 43112;
        internal const int _43131 = 43131;
        internal const int _43142 = 43142;
        internal const int _43515 = 43515;
        internal const int _44388 = 44388;
        internal const int _44404 = 44404;
        internal const int _44405 = 44405;
        internal const int _44406 = 44406;
        internal const int _44473 = 44473;
        internal const int _44581 = 44581;
        internal const int _44665 = 44665;
        internal const int _44722 = 44722;
        internal const int _44734 = 44734;
        internal const int _44735 = 44735;
        internal const int _44736 = 44736;

        internal static string GetString(int id) => id.ToString();

        internal const string PART_ATTRIBUTES = "Part Attributes";
        internal const string MESSAGE = "Message";
        internal const string INFORMATION = "Information";
        internal const string YES = "yes";
        internal const string D_PIPE = "_Pipe_";
    }
}
