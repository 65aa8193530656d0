// Stand-in for Autodesk.Civil.DatabaseServices.ProfileViewPart (members PipeDesigner calls): the profile view it is drawn in.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileViewPart
    {
        public ObjectId ProfileViewId { get; set; }
    }
}
