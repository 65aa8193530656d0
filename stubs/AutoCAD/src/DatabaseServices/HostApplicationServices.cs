// Stand-in for Autodesk.AutoCAD.DatabaseServices.HostApplicationServices (the working database).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }
}
