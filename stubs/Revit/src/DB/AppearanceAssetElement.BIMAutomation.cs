// Stand-in for Revit's Autodesk.Revit.DB.AppearanceAssetElement (members the material copier calls): its rendering
// asset, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class AppearanceAssetElement
    {
        public Visual.Asset RenderingAsset { get; set; } = new Visual.Asset();

        public Visual.Asset GetRenderingAsset() => RenderingAsset;
    }
}
