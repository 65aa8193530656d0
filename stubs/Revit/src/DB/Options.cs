// Stand-in for Revit's Autodesk.Revit.DB.Options: what element geometry is asked for.
namespace Autodesk.Revit.DB
{
    public partial class Options
    {
        public View View { get; set; }

        public bool ComputeReferences { get; set; }
    }
}
