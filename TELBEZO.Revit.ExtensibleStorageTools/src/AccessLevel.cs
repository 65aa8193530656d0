namespace TELBEZO.Revit.ExtensibleStorageTools
{
    /// <summary>Who may read or write the stored data: Revit's extensible storage access levels.</summary>
    public enum AccessLevel
    {
        Public = 1,
        Vendor = 2,
        Application = 3
    }
}
