// Stand-in for Revit's Autodesk.Revit.DB.WorksharingSaveAsOptions: the worksets a model saved as central opens by default.
namespace Autodesk.Revit.DB
{
    public partial class WorksharingSaveAsOptions
    {
        public SimpleWorksetConfiguration OpenWorksetsDefault { get; set; } = SimpleWorksetConfiguration.LastViewed;
    }
}
