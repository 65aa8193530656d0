namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// Specifies the command to execute when Revit initializes the Add-In
    /// </summary>
    internal enum AddInRevitCommand
    {
        /// <summary>
        /// Default value with no command selected, so a command that was never set runs nothing.
        /// </summary>
        Undefined,
        /// <summary>
        /// Command to upgrade a file
        /// </summary>
        UpgradeFiles,
        /// <summary>
        /// Command to get list of revit files
        /// </summary>
        GetFiles,
    }
}
