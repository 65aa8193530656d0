// Stand-in for Autodesk.Civil.DatabaseServices.UDPDouble: a user-defined point property whose values are of type double.
namespace Autodesk.Civil.DatabaseServices
{
    public class UDPDouble : UDP
    {
    }
}
