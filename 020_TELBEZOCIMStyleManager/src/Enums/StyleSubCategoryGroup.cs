/*
 * Four style groups; Style_None is zero, the default value.
 */
namespace TELBEZO.CIM.StyleManager.Enums
{
    public enum StyleSubCategoryGroup
    {
        Style_None,
        Style_Object,
        Style_Label,
        Style_Table
    }
}
