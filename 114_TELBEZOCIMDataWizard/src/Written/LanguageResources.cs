namespace TELBEZO.CIM.DataWizard
{
    /// <summary>The update window's message (written from its caller).</summary>
    internal static class LanguageResources
    {
        internal const string DataWizard_NoTableSelected = "Select a table and a template file first.";
    }
}
