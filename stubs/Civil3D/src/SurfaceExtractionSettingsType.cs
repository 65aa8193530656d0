// Stand-in for Autodesk.Civil.SurfaceExtractionSettingsType.
namespace Autodesk.Civil
{
    public enum SurfaceExtractionSettingsType
    {
        Plan = 0,
        Model = 1
    }
}
