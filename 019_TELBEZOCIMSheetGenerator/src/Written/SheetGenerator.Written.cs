// SheetGenerator (019): the member AdjustViewsForm calls that no piece holds, written from its caller: one profile
// view picked in the drawing (the first of a profile view selection; none when the user picks none).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    static partial class SheetGenerator
    {
        internal static SheetGeneratorBaseDBObject PickSingleProfileViewFromAutoCADDrawing(Document document) =>
            GetProfileViewSelection(document, new List<SheetGeneratorBaseDBObject>(), ObjectHostStatus.All).FirstOrDefault();
    
        // Called only by UpdateLayoutsGridForm's SaveSettingsAndUpdateLayouts (another version's update path: the
        // Finish button runs CLEANUP_ALL_LAYOUTS_ClickEvent, which updates through SiteLayouts); no piece holds them.
        internal static void CLEANUP_ALL_LAYOUTS(Autodesk.AutoCAD.DatabaseServices.Database database, UserSettings userSettings) { }
        internal static void CREATE_MATCHLINE_BLOCKS(Autodesk.AutoCAD.DatabaseServices.Database database, Classes.SiteSettings siteSettings) { }
        internal static void UPDATE_ALL_LAYOUTS(Autodesk.AutoCAD.DatabaseServices.Database database, List<AutoCADLayoutBase> layouts) { }
}
}
