// Stand-in for Autodesk.Civil.DatabaseServices.FlowDirectionMethodType: how a pipe's flow direction is set.
namespace Autodesk.Civil.DatabaseServices
{
    public enum FlowDirectionMethodType
    {
        Bidirectional,
        StartToEnd,
        EndToStart,
        BySlope
    }
}
