// Stand-in for Autodesk.Civil.DatabaseServices.DomainType: whether a part family holds pipes or structures.
namespace Autodesk.Civil.DatabaseServices
{
    public enum DomainType
    {
        Pipe,
        Structure
    }
}
