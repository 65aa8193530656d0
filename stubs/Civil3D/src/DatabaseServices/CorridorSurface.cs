// Stand-in for Autodesk.Civil.DatabaseServices.CorridorSurface: a surface a corridor builds, by name.
namespace Autodesk.Civil.DatabaseServices
{
    public class CorridorSurface
    {
        public string Name { get; set; } = string.Empty;
    }
}
