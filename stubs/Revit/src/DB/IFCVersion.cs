// Stand-in for Revit's Autodesk.Revit.DB.IFCVersion: the IFC schema of an IFC export.
namespace Autodesk.Revit.DB
{
    public enum IFCVersion { Default, IFC2x2, IFC2x3, IFC2x3BFM, IFC2x3CV2, IFCBCA, IFCCOBIE, IFC4 }
}
