// Stand-in for Autodesk.Civil.DatabaseServices.SampleLine.
using Autodesk.AutoCAD.DatabaseServices;
namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_SAMPLE_LINE")]
    public class SampleLine : Entity
    {
        public ObjectId GroupId { get; set; }
    }
}
