// Stand-in for Revit's Autodesk.Revit.DB.DesignOption (members the dashboard DAL calls): whether it is its set's primary option.
namespace Autodesk.Revit.DB
{
    public partial class DesignOption
    {
        public bool IsPrimary { get; set; }
    }
}
