// Stand-in for Autodesk.Civil.DatabaseServices.UDPInteger: a user-defined point property whose values are of type int.
namespace Autodesk.Civil.DatabaseServices
{
    public class UDPInteger : UDP
    {
    }
}
