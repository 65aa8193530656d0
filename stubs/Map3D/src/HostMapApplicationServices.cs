// Stand-in for Autodesk.Gis.Map.HostMapApplicationServices: the running Map application.
namespace Autodesk.Gis.Map
{
    public static class HostMapApplicationServices
    {
        public static MapApplication Application { get; } = new MapApplication();
    }
}
