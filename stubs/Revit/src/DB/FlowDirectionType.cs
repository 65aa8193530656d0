// Stand-in for Revit's Autodesk.Revit.DB.FlowDirectionType: the flow direction of a duct or pipe connector.
namespace Autodesk.Revit.DB
{
    public enum FlowDirectionType
    {
        Bidirectional,
        In,
        Out
    }
}
