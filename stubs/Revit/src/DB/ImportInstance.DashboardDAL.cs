// Stand-in for Revit's Autodesk.Revit.DB.ImportInstance (members the dashboard DAL calls): whether the CAD file is linked (or imported).
namespace Autodesk.Revit.DB
{
    public partial class ImportInstance
    {
        public bool IsLinked { get; set; }
    }
}
