namespace TELBEZO.Revit.ExtensibleStorageTools
{
    /// <summary>Who may read or write the stored data: Revit's extensible storage access levels.</summary>
    public enum AccessLevel
    {
        Public = 1,
        Vendor = 2,
        Application = 3,
        /// <summary>(SpreadsheetLink) settings every user reads and writes: public access.</summary>
        Write = Public
    }
}
