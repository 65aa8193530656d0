// Stand-in for Revit's Autodesk.Revit.DB.WorksharingSaveAsOptions: how a workshared document is saved under a new name.
namespace Autodesk.Revit.DB
{
    public partial class WorksharingSaveAsOptions
    {
        public bool SaveAsCentral { get; set; }

        public bool ClearTransmitted { get; set; }
    }
}
