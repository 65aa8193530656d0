/*
 * Holds the state gathered for one drawing: the open document, its file path, the alignment it
 * works on, and lists of profile views, profiles, pipe networks, plan and site viewshape
 * polylines, print-area blocks, profile viewshapes and block definitions. The constructor sets
 * only the document, path and alignment, so each list starts empty rather than null and is filled
 * afterwards by the code that scans the drawing.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System.Collections.Generic;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class DocumentData
    {
        internal Document Document;
        internal string FilePath;

        internal Civil3DAlignment Civil3DAlignment;

        internal List<SheetGeneratorBaseDBObject> ProfileViews = new List<SheetGeneratorBaseDBObject>();
        internal List<NamedDBObject> Profiles = new List<NamedDBObject>();
        internal List<NamedDBObject> PipeNetworks = new List<NamedDBObject>();

        internal List<SheetGeneratorPolyline> LayoutCreateableViewshapePolylines = new List<SheetGeneratorPolyline>();
        internal List<SheetGeneratorSitePolyline> LayoutCreateableSiteViewshapePolylines = new List<SheetGeneratorSitePolyline>();
        internal List<SheetGeneratorBlockReference> PlanPrintAreaBlocks = new List<SheetGeneratorBlockReference>();
        internal List<SheetGeneratorSiteBlockReference> SitePlanPrintAreaBlocks = new List<SheetGeneratorSiteBlockReference>();
        internal List<SheetGeneratorBlockReference> ProfilePrintAreaBlocks = new List<SheetGeneratorBlockReference>();
        internal List<SheetGeneratorPolyline> ProfileViewshapePolylines = new List<SheetGeneratorPolyline>();
        internal List<AutoCADBlockDefinition> BlockDefinitions = new List<AutoCADBlockDefinition>();

        internal DocumentData(Document document, string filePath, Civil3DAlignment civil3DAlignment)
        {
            Document = document;
            FilePath = filePath;

            Civil3DAlignment = civil3DAlignment;
        }
    }
}
