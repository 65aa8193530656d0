// Stand-in for Revit's Autodesk.Revit.DB.ImageExportOptions: what Document.ExportImage writes.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ImageExportOptions
    {
        private List<ElementId> viewsAndSheets = new List<ElementId>();

        public ExportRange ExportRange { get; set; }

        public string FilePath { get; set; } = string.Empty;

        public int PixelSize { get; set; } = 512;

        public FitDirectionType FitDirection { get; set; }

        public ImageFileType ShadowViewsFileType { get; set; }

        public ImageFileType HLRandWFViewsFileType { get; set; }

        public ImageResolution ImageResolution { get; set; }

        public bool ShouldCreateWebSite { get; set; }

        public void SetViewsAndSheets(IList<ElementId> viewIds) { viewsAndSheets = new List<ElementId>(viewIds); }

        public IList<ElementId> GetViewsAndSheets() => viewsAndSheets;
    }
}
