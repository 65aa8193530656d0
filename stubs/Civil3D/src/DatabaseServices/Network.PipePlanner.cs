// Stand-in for Autodesk.Civil.DatabaseServices.Network: the name of the parts list its parts come from.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class Network
    {
        public string PartsListName { get; set; } = string.Empty;
    }
}
