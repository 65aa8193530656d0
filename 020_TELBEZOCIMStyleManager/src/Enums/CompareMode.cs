/*
 * Two comparison modes without Description attributes; Highlight is zero, the default.
 */
namespace TELBEZO.CIM.StyleManager.Enums
{
    public enum CompareMode
    {
        Highlight,
        Apply
    }
}
