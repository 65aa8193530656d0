// Stand-in for Revit's Autodesk.Revit.DB.FilledRegionType: the type of filled regions.
namespace Autodesk.Revit.DB
{
    public partial class FilledRegionType : ElementType
    {
    }
}
