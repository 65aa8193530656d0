// Stand-in for Revit's Autodesk.Revit.DB.BaseExportOptions: what DWG, DXF and DGN exports share.
namespace Autodesk.Revit.DB
{
    public class BaseExportOptions
    {
        public bool MergedViews { get; set; }
        public bool HideScopeBox { get; set; }
        public bool HideReferencePlane { get; set; }
        public bool HideUnreferenceViewTags { get; set; }
        public bool PreserveCoincidentLines { get; set; }
        public string LayerMapping { get; set; } = string.Empty;
        public string HatchPatternsFileName { get; set; } = string.Empty;
        public PropOverrideMode PropOverrides { get; set; }
        public ExportColorMode Colors { get; set; }

        /// <summary>The names of the export setups saved in the document (DWG/DXF and DGN).</summary>
        public static System.Collections.Generic.IList<string> GetPredefinedSetupNames(Document document)
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (Element element in document.Elements)
            {
                if (element is ExportDWGSettings || element is ExportDGNSettings) names.Add(element.Name);
            }
            return names;
        }
    }
}
