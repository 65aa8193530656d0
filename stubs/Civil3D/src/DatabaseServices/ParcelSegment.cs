// Stand-in for Autodesk.Civil.DatabaseServices.ParcelSegment.

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PARCEL_SEGMENT")]
    public partial class ParcelSegment : Entity
    {

    }
}
