namespace TELBEZO.Hive.Cms.Shared.Acad.Enums
{
    /// <summary>
    /// Possible values of InsertPromptForScale property
    /// </summary>
    public enum InsertPromptForScale
    {
        /// <summary>
        /// VARIES is a sentinel outside the 0/1 range, meaning the selected items disagree; it is
        /// not a boolean.
        /// </summary>
        VARIES = -9999,
        False = 0,
        True = 1,
    }
}
