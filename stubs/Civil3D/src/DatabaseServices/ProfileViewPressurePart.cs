// Stand-in for Autodesk.Civil.DatabaseServices.ProfileViewPressurePart: a pressure network part drawn in a profile view.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PROFILE_VIEW_PRESSURE_PART")]
    public partial class ProfileViewPressurePart : Entity
    {
        public ObjectId ModelPartId { get; set; }
    }
}
