// Stand-in for Revit's Autodesk.Revit.DB.TagMode: what a tag is made by.
namespace Autodesk.Revit.DB
{
    public enum TagMode
    {
        TM_ADDBY_CATEGORY,
        TM_ADDBY_MULTICATEGORY,
        TM_ADDBY_MATERIAL
    }
}
