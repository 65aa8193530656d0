// Stand-in for Revit's Autodesk.Revit.DB.Plumbing.PipeFlowConfigurationType: how a pipe connector's flow is set.
namespace Autodesk.Revit.DB.Plumbing
{
    public enum PipeFlowConfigurationType
    {
        Calculated,
        Preset,
        System
    }
}
