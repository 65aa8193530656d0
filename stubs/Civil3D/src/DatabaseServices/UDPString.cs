// Stand-in for Autodesk.Civil.DatabaseServices.UDPString: a user-defined point property whose values are of type string.
namespace Autodesk.Civil.DatabaseServices
{
    public class UDPString : UDP
    {
    }
}
