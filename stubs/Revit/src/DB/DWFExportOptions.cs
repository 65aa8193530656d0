// Stand-in for Revit's Autodesk.Revit.DB.DWFExportOptions: the options of a DWF export.
namespace Autodesk.Revit.DB
{
    public class DWFExportOptions
    {
        public bool MergedViews { get; set; }
        public bool ExportObjectData { get; set; } = true;
        public bool ExportingAreas { get; set; }
        public bool ExportTexture { get; set; }
        public bool CropBoxVisible { get; set; }
        public bool StopOnError { get; set; }
        public bool PortraitLayout { get; set; }
        public ExportPaperFormat PaperFormat { get; set; }
        public DWFImageQuality ImageQuality { get; set; }
        public DWFImageFormat ImageFormat { get; set; }
    }
}
