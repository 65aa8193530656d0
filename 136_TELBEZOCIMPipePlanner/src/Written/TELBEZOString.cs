namespace TELBEZO.CIM.PipePlanner
{
    internal static class TELBEZOString
    {
        internal const string POSTFIX_CALCULATED_FIELD = "_CALCULATED";
        internal const string DASH = " - ";
    }
}
