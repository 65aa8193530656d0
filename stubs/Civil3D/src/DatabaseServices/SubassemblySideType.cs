// Stand-in for Autodesk.Civil.DatabaseServices.SubassemblySideType.
namespace Autodesk.Civil.DatabaseServices
{
    public enum SubassemblySideType { Left, Right }
}
