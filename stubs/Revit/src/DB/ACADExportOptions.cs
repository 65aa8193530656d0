// Stand-in for Revit's Autodesk.Revit.DB.ACADExportOptions: what DWG and DXF exports share.
namespace Autodesk.Revit.DB
{
    public class ACADExportOptions : BaseExportOptions
    {
        public ACADVersion FileVersion { get; set; } = ACADVersion.Default;
        public TextTreatment TextTreatment { get; set; }
        public LineScaling LineScaling { get; set; }
        public bool SharedCoords { get; set; }
        public bool MarkNonplotLayers { get; set; }
        public string NonplotSuffix { get; set; } = "NPLT";
        public string LinetypesFileName { get; set; } = string.Empty;
        public bool ExportingAreas { get; set; }
        public ExportUnit TargetUnit { get; set; } = ExportUnit.Default;
        public SolidGeometry ExportOfSolids { get; set; }
    }
}
