/*
 * Sort directions; Asc, not None, is the zero default value.
 */
namespace TELBEZO.CIM.StyleManager.Enums
{
    public enum SortOrder
    {
        Asc,
        Desc,
        None
    }
}
