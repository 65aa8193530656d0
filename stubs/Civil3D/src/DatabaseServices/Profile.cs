// Stand-in for Autodesk.Civil.DatabaseServices.Profile.
using Autodesk.AutoCAD.DatabaseServices;
namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PROFILE")]
    public partial class Profile : Entity
    {
        public ObjectId AlignmentId { get; set; }
    }
}
