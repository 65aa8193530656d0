// Stand-in for Autodesk.Civil.DatabaseServices.PartContextType (the members called).
namespace Autodesk.Civil.DatabaseServices
{
    public enum PartContextType
    {
        Material,
        PipeInnerDiameter,
        StructFrame,
        StructCover,
        StructGrate,
        EntrMaterials,
        StructInnerDiameter,
        StructInnerLength,
        StructInnerWidth,
        EndWallX,
        EndWallY,
        EndWallZ,
        CalcsAdditionalBurial,
        CalcsAdditionalDeflectionAngle,
        CalcsBaffleArea,
        CalcsBaffleArea2,
        CalcsBaffleArea3,
        CalcsBurialDepth,
        CalcsDistanceDownstreamPipeId,
        CalcsDistanceToUpstreamPipeId,
        CalcsDownstreamDropWidth,
        CalcsDropDepthToInvert,
        CalcsDropHeight,
        CalcsDropVerticalHeight,
        CalcsDropWidth1,
        CalcsDropWidth2,
        CalcsDropWidth3,
        CalcsInstallMethod,
        CalcsMinimumPipeSeparation,
        CalcsPipeDropDepth
    }
}
