// Stand-in for Revit's Autodesk.Revit.DB.Document: printing and the exports to other formats. Each export writes a
// real file of its format's extension into the folder (made if missing): no CAD, IFC, FBX or NWC writer is at hand, so
// the file is plain text naming the format, the document and the views or elements exported.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private PrintManager printManager;

        [JsonIgnore]
        public PrintManager PrintManager => printManager ?? (printManager = new PrintManager(this));

        public ICollection<ElementId> GetPrintSettingIds() => Elements.OfType<PrintSetting>().Select(p => p.Id).ToList();

        public bool Export(string folder, string name, ICollection<ElementId> views, DWGExportOptions options) => WriteExport(folder, name, ".dwg", "DWG", views);

        public bool Export(string folder, string name, ICollection<ElementId> views, DXFExportOptions options) => WriteExport(folder, name, ".dxf", "DXF", views);

        public bool Export(string folder, string name, ICollection<ElementId> views, DGNExportOptions options) => WriteExport(folder, name, ".dgn", "DGN", views);

        public bool Export(string folder, string name, ViewSet views, DWFExportOptions options) => WriteExport(folder, name, options is DWFXExportOptions ? ".dwfx" : ".dwf", options is DWFXExportOptions ? "DWFx" : "DWF", Ids(views));

        public bool Export(string folder, string name, ViewSet views, FBXExportOptions options) => WriteExport(folder, name, ".fbx", "FBX", Ids(views));

        public bool Export(string folder, string name, IFCExportOptions options) => WriteExport(folder, name, ".ifc", "IFC", options.FilterViewId == ElementId.InvalidElementId ? new List<ElementId>() : new List<ElementId> { options.FilterViewId });

        public void Export(string folder, string name, NavisworksExportOptions options) => WriteExport(folder, name, ".nwc", "NWC", options.ViewId == ElementId.InvalidElementId ? new List<ElementId>() : new List<ElementId> { options.ViewId });

        private static ICollection<ElementId> Ids(ViewSet views) => views.Cast<View>().Select(v => v.Id).ToList();

        private bool WriteExport(string folder, string name, string extension, string format, ICollection<ElementId> ids)
        {
            if (string.IsNullOrEmpty(folder)) throw new Exceptions.ArgumentException("The folder of an export is empty.");
            Directory.CreateDirectory(folder);
            string fileName = name.EndsWith(extension, System.StringComparison.OrdinalIgnoreCase) ? name : name + extension;
            List<string> lines = new List<string> { format + " export of " + Title };
            lines.AddRange(ids.Select(id => GetElement(id)).Where(e => e != null).Select(e => (e is View ? "View: " : "Element: ") + e.Name));
            File.WriteAllLines(Path.Combine(folder, fileName), lines);
            return true;
        }
    }
}
