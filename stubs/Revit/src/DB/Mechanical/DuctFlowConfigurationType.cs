// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.DuctFlowConfigurationType: how a duct connector's flow is set.
namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctFlowConfigurationType
    {
        Calculated,
        Preset,
        System
    }
}
