// Stand-in for Revit's Autodesk.Revit.DB.DWFImageFormat: the image format of a DWF/DWFx export.
namespace Autodesk.Revit.DB
{
    public enum DWFImageFormat { Lossless, Lossy }
}
