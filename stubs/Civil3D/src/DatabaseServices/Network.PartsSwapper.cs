// Stand-in for Autodesk.Civil.DatabaseServices.Network (members PartsSwapper calls): the parts list its parts come from.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Network
    {
        public ObjectId PartsListId { get; set; }
    }
}
