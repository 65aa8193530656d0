// Stand-in for Revit's Autodesk.Revit.DB.DWFImageQuality: the image quality of a DWF/DWFx export.
namespace Autodesk.Revit.DB
{
    public enum DWFImageQuality { Default, Low, Medium, High }
}
