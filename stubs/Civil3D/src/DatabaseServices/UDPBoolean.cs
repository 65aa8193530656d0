// Stand-in for Autodesk.Civil.DatabaseServices.UDPBoolean: a user-defined point property whose values are of type bool.
namespace Autodesk.Civil.DatabaseServices
{
    public class UDPBoolean : UDP
    {
    }
}
