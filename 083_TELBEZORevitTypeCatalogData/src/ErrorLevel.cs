/*
 * Ranks problem severity as ordered integers: Error is highest, and Unknown is the zero default.
 */
namespace TELBEZO.Revit.TypeCatalogData
{
    public enum ErrorLevel
    {
        Unknown = 0,
        Warning = 1,
        Error = 2
    }
}
