// Stand-in for Autodesk.Civil.DatabaseServices.ProfileViewPart: a pipe network part drawn in a profile view.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PROFILE_VIEW_PART")]
    public partial class ProfileViewPart : Entity
    {
        public ObjectId ModelPartId { get; set; }
    }
}
