namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Enumeration of possibilities passed to the command that launches the add-in
    /// </summary>
    internal enum AddinCommand
    {
        /// <summary>
        /// Main command is invoked, which means the "Browse" window will open initially
        /// </summary>
        MainCommand,
        /// <summary>
        /// Update Table command is invoked, which means the "Review" screen will open initially
        /// </summary>
        UpdateTable,
        /// <summary>
        /// From Template command is invoked, which means the template editor will open initially
        /// </summary>
        FromTemplate
    }
}
