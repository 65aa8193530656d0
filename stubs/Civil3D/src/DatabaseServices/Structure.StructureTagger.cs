// Stand-in for Autodesk.Civil.DatabaseServices.Structure: the members the structure tagger reads and writes.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class Structure
    {
        public string Material => FieldText(PartContextType.Material);
        public string Frame => FieldText(PartContextType.StructFrame);
        public string Grate => FieldText(PartContextType.StructGrate);
        public string Cover => FieldText(PartContextType.StructCover);

        public double SurfaceAdjustmentValue { get; set; }
        public bool AutomaticRimSurfaceAdjustment { get; set; }
        public StructureControlSumpType ControlSumpBy { get; set; }
        public double SumpDepth { get; set; }
    }
}
