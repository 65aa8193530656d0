namespace TELBEZO.Wpf.Shared.Properties
{
    /// <summary>
    /// Fixed texts of the shared WPF pieces.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Files listed by the select-files window: every file; its filter narrows them.</summary>
        internal static string SearchPattern
        {
            get { return "*.*"; }
        }
    }
}
