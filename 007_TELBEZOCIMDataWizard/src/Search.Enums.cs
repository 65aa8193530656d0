namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Search method selection.
    /// </summary>
    public enum SearchMethod
    {
        /// <summary>
        /// Not a flags enum, so only one method applies at a time.
        /// </summary>
        Normal = 0,
        LimitToLayout = 1,
        IncludeOtherDrawings = 2
    }
}
