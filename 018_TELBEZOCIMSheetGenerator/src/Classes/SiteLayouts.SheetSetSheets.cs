using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ACSMCOMPONENTS24Lib;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Acad.Shared;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.Util.CommonDialogs.CadPreview;
using TELBEZO.Util.Logging.LogGenerator;
using Exception = System.Exception;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Parcel = Autodesk.Civil.DatabaseServices.Parcel;
using Matrix3d = Autodesk.AutoCAD.Geometry.Matrix3d;
using Mline = Autodesk.AutoCAD.DatabaseServices.Mline;
using Point2D = Autodesk.AutoCAD.Geometry.Point2d;
using Point3DCollection = Autodesk.AutoCAD.Geometry.Point3dCollection;
using Dimension = Autodesk.AutoCAD.DatabaseServices.Dimension;
using Rectangle = System.Drawing.Rectangle;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
        #region PRIVATE METHODS

        /// <summary>
        ///     Removes site layout pieces as defined by the input 'List'.
        /// </summary>
        /// <param name="layoutsToDelete"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteLayouts(List<SiteLayoutReference> layoutsToDelete)
        {
            GetSheetSetInformation(_loadedSettings.SheetSetFileToUse, out var sheetSetManager, out var sheetSetDatabase, out var sheetSet);

            try
            {
                // The sheet set database is locked before any sheet is removed and always unlocked
                // and closed afterwards, even when a removal fails.
                sheetSetDatabase.LockDb(sheetSetDatabase);

                foreach (var layout in layoutsToDelete)
                {
                    var sheet = GetSheetForSiteLayout(layout, sheetSet);

                    // Layouts with no matching sheet are skipped.
                    if (sheet != null)
                        sheetSet.RemoveSheet(sheet);
                }
            }
            finally
            {
                //  close up the databases
                sheetSetDatabase.UnlockDb(sheetSetDatabase, true);
                sheetSetManager.Close(sheetSetDatabase);
            }
        }

        /// <summary>
        ///     Tests 'sheet' for being a 'layout reference' that matches the input arrangement.
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="layout"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSiteLayoutMatch(AcSmSheet sheet, SiteLayoutReference layout)
        {
            var title = sheet.GetTitle();
            var sheetLayoutName = sheet.GetLayout().GetName();
            var path = sheet.GetLayout().GetFileName();

            //  test and return the result
            return string.Equals(layout.SourceLayoutSheetPath, path, StringComparison.InvariantCultureIgnoreCase) &&
                   (string.Equals(layout.LayoutName, sheetLayoutName, StringComparison.InvariantCultureIgnoreCase) ||
                    string.Equals(layout.SheetName, sheetLayoutName, StringComparison.InvariantCultureIgnoreCase));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ModifyOrCreateSheet(SiteLayoutReference siteLayout, List<string> drawingNumbers,
            AcSmSheetSetMgr sheetSetManager, AcSmDatabase sheetSetDb, AcSmSheetSet sheetSet)
        {
            //  sheet exists?  modify existing or create new?
            var sheet = GetSheetForSiteLayout(siteLayout, sheetSet);
            
            if (sheet == null)
            {
                //  create sheet ref for this sheet..
                var newLayoutRef = new AcSmAcDbLayoutReference();
            
                newLayoutRef.InitNew(sheetSetDb);
                newLayoutRef.SetFileName(siteLayout.SourceLayoutSheetPath);
                newLayoutRef.SetName(siteLayout.LayoutName);
            
                // The imported sheet is placed explicitly below, after the last sheet found or at
                // the start of the set when there are none.
                sheet = sheetSet.ImportSheet(newLayoutRef);

                //  place the new sheet after the last sheet in the set
                IAcSmComponent lastSheet = GetAllSheetsInSheetSet(sheetSet).LastOrDefault();

                if (lastSheet != null)
                {
                    var owner = lastSheet.GetOwner();

                    // The last sheet may sit inside a subset, so the insert goes through whichever
                    // component owns it to keep the new sheet next to it.
                    if (owner is AcSmSheetSet)
                        sheetSet.InsertComponentAfter(sheet, lastSheet);
                    else if (owner is AcSmSubset subset)
                        subset.InsertComponentAfter(sheet, lastSheet);
                }
                else
                {
                    sheetSet.InsertComponent(sheet, null);
                }
            }
            else
            {
                //  re-order sheet...
                siteLayout.UpdateDrawingNumberEmbedded(sheet.GetNumber(), _loadedSettings.LayoutNameTemplate, drawingNumbers);
            }

            // Keeps only the text before the first space of the invariant-culture date-time
            // string, so the description holds the date with no time part.
            sheet.SetDesc(DateTime.Today.ToString(CultureInfo.InvariantCulture).Split(' ')[0]);
            // Sheet name, layout name and title are all set to the same sheet name so a later
            // match by sheet name still finds this sheet.
            sheet.SetName(siteLayout.SheetName);
            sheet.SetNumber(siteLayout.Number);
            sheet.GetLayout().SetName(siteLayout.SheetName);
            sheet.SetTitle(siteLayout.SheetName);
        }

        /// <summary>
        ///     Updates the drawing numbers of the input layouts.
        /// </summary>
        /// <param name="siteLayoutsFromCurrentDrawing"></param>
        /// <param name="drawingNumbers"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSitePlanSheets(List<SiteLayoutReference> siteLayoutsFromCurrentDrawing, List<string> drawingNumbers)
        {
            //  use the sheet manager to update the sheetset...
            GetSheetSetInformation(_loadedSettings.SheetSetFileToUse, out var sheetSetManager, out var sheetSetDb, out var sheetSet);

            // Counted once before the loop; numbers handed to new sheets grow from this value and
            // are not written to the set here.
            var drawingCount = CountSheetsInSheetSet(sheetSet);

            try
            {
                //  view / create a sheet for each input layout..
                foreach (var siteLayout in siteLayoutsFromCurrentDrawing)
                {
                    //  get sheet..
                    var sheet = GetSheetForSiteLayout(siteLayout, sheetSet);
                    // A sheet with no match takes the next number past the current sheet
                    // count; each unmatched layout bumps the count, so three new layouts in a set
                    // of five sheets get 6, 7 and 8.
                    var sheetNumber = sheet != null ? sheet.GetNumber() : (++drawingCount).ToString();
                    
                    //  update sheet props
                    siteLayout.UpdateDrawingNumberEmbedded(sheetNumber, _loadedSettings.LayoutNameTemplate, drawingNumbers);
                }
            }
            finally
            {
                //  close up the databases
                sheetSetManager.Close(sheetSetDb);
            }
        }

        /// <summary>
        ///     Returns an Sm sheet for the input layout..
        /// </summary>
        /// <param name="layout"></param>
        /// <param name="sheetSet"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AcSmSheet GetSheetForSiteLayout(SiteLayoutReference layout, AcSmSheetSet sheetSet)
        {
            // Returns the first match, so when two sheets match the same layout only the earlier
            // one is used.
            return GetAllSheetsInSheetSet(sheetSet).FirstOrDefault(layouts => IsSiteLayoutMatch(layouts, layout));
        }

        /// <summary>
        ///     Spelunker for 'Sm Layout' sheets..
        /// </summary>
        /// <param name="layoutReference"></param>
        /// <param name="sheetEnumerator"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AcSmSheet GetSheetWithLayout(SiteLayoutReference layoutReference, IAcSmEnumComponent sheetEnumerator)
        {
            // Walks depth first: a sheet inside a subset is returned before any sheet that follows
            // that subset at this level.
            for (var next = sheetEnumerator.Next(); next != null; next = sheetEnumerator.Next())
            {
                switch (next)
                {
                    case AcSmSheet smSheet:
                        var sheetLayout = smSheet.GetLayout();

                        if (!IsSiteLayoutMatch(smSheet, layoutReference))
                            continue;

                        return smSheet;

                    case AcSmSubset subset:
                        // Recurses into the subset's own enumerator; only a found sheet ends the
                        // search, otherwise the outer walk goes on.
                        var subsetSheet = GetSheetWithLayout(layoutReference, subset.GetSheetEnumerator());
                        if (subsetSheet != null)
                            return subsetSheet;
                        continue;
                }
            }

            return null;
        }

        /// <summary>
        ///     Returns an integer count of the # of 'Sm Sheets' present in a
        ///     sheet set.
        /// </summary>
        /// <param name="sheetSet"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CountSheetsInSheetSet(AcSmSheetSet sheetSet)
        {
            var drawingCount = 0;
            var sheetEnumerator = sheetSet.GetSheetEnumerator();
            while (true)
            {
                // Stops at the end of the enumeration; sheets nested in subsets are counted
                // too.
                var next = sheetEnumerator.Next();
                if (next == null)
                    break;

                if (next is AcSmSheet)
                    drawingCount++;
                else if (next is IAcSmSubset subset)
                    drawingCount += GetSheets(subset.GetSheetEnumerator()).Count();
            }

            return drawingCount;
        }

        /// <summary>
        ///     Returns the file name of the new sheet location of the given sheet set.
        /// </summary>
        /// <param name="sheetSetMgr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSheetSetFileName(string sheetSetMgr)
        {
            GetSheetSetInformation(sheetSetMgr, out var sheetSetManager, out var sheetSetDatabase, out var sheetSet);
            // Opens the set only to read where new sheets are stored, then closes it.
            var path = sheetSet.GetNewSheetLocation().GetFileName();
            //  close up the databases
            sheetSetManager.Close(sheetSetDatabase);
            return path;
        }

        /// <summary>
        ///     Self.
        /// </summary>
        /// <param name="property"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsMatchlineFlip(DynamicBlockReferenceProperty property) =>
            string.Equals(property.PropertyName, _loadedSettings.MatchlineBlockFlipStateAttribute, StringComparison.InvariantCultureIgnoreCase);
        
        #endregion
    }
}
