// Stand-in for Autodesk.Civil.DatabaseServices.ProfileView.
using Autodesk.AutoCAD.DatabaseServices;
namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_GRAPH_PROFILE_VIEW")]
    public partial class ProfileView : Entity
    {
        public ObjectId AlignmentId { get; set; }
    }
}
