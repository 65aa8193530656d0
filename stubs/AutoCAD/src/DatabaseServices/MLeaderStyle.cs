// Stand-in for Autodesk.AutoCAD.DatabaseServices.MLeaderStyle: a named multileader style.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MLeaderStyle : DBObject
    {
        public string Name { get; set; } = string.Empty;
    }
}
