// Stand-in for Revit's Autodesk.Revit.DB.AppearanceAssetElement: an appearance asset element of a document.
namespace Autodesk.Revit.DB
{
    public partial class AppearanceAssetElement : Element
    {
    }
}
