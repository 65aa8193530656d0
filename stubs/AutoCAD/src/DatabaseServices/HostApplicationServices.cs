// Stand-in for Autodesk.AutoCAD.DatabaseServices.HostApplicationServices (the working database).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }
}
