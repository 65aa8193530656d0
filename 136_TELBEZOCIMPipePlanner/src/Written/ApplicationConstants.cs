namespace TELBEZO.CIM.PipePlanner
{
    internal static class ApplicationConstants
    {
        /// <summary>What joins the words of an attribute's name ("XX_PP_PART_NAME"); a column header has spaces.</summary>
        internal const string PipeLinkingWords = "_";
    }
}
