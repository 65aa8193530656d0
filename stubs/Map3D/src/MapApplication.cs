// Stand-in for Autodesk.Gis.Map.MapApplication: the Map application and its projects.
namespace Autodesk.Gis.Map
{
    public class MapApplication
    {
        internal MapApplication() { }

        public ProjectCollection Projects { get; } = new ProjectCollection();
    }
}
