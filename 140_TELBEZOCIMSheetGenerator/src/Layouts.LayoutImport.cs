/*
 * Imports drawing layouts into an AutoCAD sheet set and gives each layout reference its sheet
 * name, number and neighbours. ImportNewLayouts reads the set first and fills layout name
 * placeholders from existing sheet numbers or from new numbers. ImportLayouts then adds or updates
 * one sheet per reference while the sheet set database is locked, and links each matched reference
 * to the matched sheets before and after it. Sheets are matched to references by
 * IsMatchingLayoutName. Each entry point opens the sheet set through GetSheetSet and closes it
 * with the sheet set manager when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ACSMCOMPONENTS23Lib;

using TELBEZO.Analytics.Shared.Elements;
using TELBEZO.CIM.SheetGenerator.ProfileMatchlines;
using TELBEZO.CIM.SheetGenerator.Views;
using TELBEZO.Products.Framework;
using TELBEZO.CIM.AutoCAD.Extensions;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LicensedComponent = TELBEZO.CIM.SheetGenerator.Views.LicensedComponent;
using LineWeight = Autodesk.AutoCAD.DatabaseServices.LineWeight;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportLayouts(List<LayoutReference> layoutReferences, List<string> layoutNameExcludeFromChange)
        {
            AcSmSheetSetMgr sheetSetManager;
            AcSmDatabase sheetSetDatabase;
            AcSmSheetSet sheetSet;
            GetSheetSet(mSettings.SheetSetFile, out sheetSetManager, out sheetSetDatabase, out sheetSet);

            try
            {
                try
                {
                    // All adds and edits made by ImportLayout happen under this lock. The linking
                    // pass below runs after the unlock and only writes to the LayoutReference
                    // objects.
                    sheetSetDatabase.LockDb(sheetSetDatabase);

                    foreach (LayoutReference layout in layoutReferences)
                    {
                        ImportLayout(layout, layoutNameExcludeFromChange, sheetSetManager, sheetSetDatabase, sheetSet);
                    }
                }
                finally
                {
                    // Runs even when an import throws, so the lock is never left held; true asks
                    // the database to commit the changes.
                    sheetSetDatabase.UnlockDb(sheetSetDatabase, true);
                }

                LayoutReference previousLayoutReference = null;
                AdjacentSheetInfo previousAdjacentSheetInfo = null;

                // Second pass over every sheet in the order GetSheets yields them. Unmatched
                // sheets are skipped, so they break no chain: for sheets A, B, C where only A and
                // C match, A's NextLayout becomes C's info and C's PreviousLayout becomes A's
                // info.
                foreach (AcSmSheet sheet in GetSheets(sheetSet))
                {
                    AcSmAcDbLayoutReference acDbLayoutRefSheet = sheet.GetLayout();
                    // Same rule as IsMatchingLayoutName: the drawing path must match, and the
                    // sheet's layout name must equal either the title or the default name, all
                    // ignoring case.
                    LayoutReference layoutReference = layoutReferences.FirstOrDefault(lr =>
                        string.Equals(lr.DrawingPath(), sheet.GetLayout().GetFileName(),
                            StringComparison.InvariantCultureIgnoreCase)
                        && (string.Equals(lr.LayoutTitle,
                            sheet.GetLayout().GetName(), StringComparison.InvariantCultureIgnoreCase)
                            || string.Equals(lr.DefaultLayoutName(),
                                sheet.GetLayout().GetName(),
                                StringComparison.InvariantCultureIgnoreCase)));

                    // Built for every sheet, but only kept when the sheet matches a reference.
                    var nextAdjacentSheetInfo = new AdjacentSheetInfo(sheet.GetObjectId().GetHandle(), 
                        acDbLayoutRefSheet.GetFileName(), 
                        acDbLayoutRefSheet.GetName());

                    if (layoutReference != null)
                    {
                        layoutReference.SheetSetHandle = sheetSet.GetObjectId().GetHandle();
                        // Cleared first so links left from an earlier run do not survive.
                        layoutReference.NextLayout = null;

                        // AdjacentSheet is set to the sheet's own info, and PreviousLayout to the
                        // info of the preceding matched sheet. NextLayout of the preceding
                        // reference is then pointed at this sheet, so each matched sheet is linked
                        // to its matched neighbours.
                        layoutReference.PreviousLayout = null;
                        layoutReference.AdjacentSheet = nextAdjacentSheetInfo;

                        // The first matched sheet keeps PreviousLayout null. The last one keeps
                        // NextLayout null because nothing later sets it.
                        if (previousAdjacentSheetInfo != null)
                        {
                            layoutReference.PreviousLayout = previousAdjacentSheetInfo;
                            // previousLayoutReference is never null here, because it is assigned
                            // together with previousAdjacentSheetInfo.
                            previousLayoutReference.NextLayout = nextAdjacentSheetInfo;
                        }

                        previousLayoutReference = layoutReference;
                        previousAdjacentSheetInfo = nextAdjacentSheetInfo;
                    }
                }
            }
            finally
            {
                // Closes the database on every path through the try, including a failed import.
                sheetSetManager.Close(sheetSetDatabase);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsMatchingLayoutName(AcSmSheet sheet, LayoutReference layoutReference)
        {
            sheet.GetTitle();
            var layoutName = sheet.GetLayout().GetName();
            var drawingPath = sheet.GetLayout().GetFileName();
            // A sheet in C:\a.dwg with layout "Sheet 1" matches a reference whose path is c:\A.DWG
            // and whose title or default name is "sheet 1".
            return string.Equals(layoutReference.DrawingPath(), drawingPath,
                       StringComparison.InvariantCultureIgnoreCase)
                   && (string.Equals(layoutReference.LayoutTitle,
                           layoutName, StringComparison.InvariantCultureIgnoreCase)
                       || string.Equals(layoutReference.DefaultLayoutName(),
                           layoutName,
                           StringComparison.InvariantCultureIgnoreCase));
        }      

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportLayout(LayoutReference layoutReference, List<string> layoutNameExcludeFromChange,
            AcSmSheetSetMgr sheetSetManager, AcSmDatabase sheetSetDatabase, AcSmSheetSet sheetSet)
        {
            // Must run inside ImportLayouts' lock, because it may add a sheet and always edits
            // one.
            AcSmSheet sheet = FindImportSheet(layoutReference, sheetSet);

            if (sheet == null)
            {
                // Add sheet to the set.
                var sheetLayoutReference =
                    (AcSmAcDbLayoutReference)Activator.CreateInstance(
                            Type.GetTypeFromCLSID(new Guid(Constants.CLSID.ACSMACDBLAYOUT_REFERENCE)));

                sheetLayoutReference.InitNew(sheetSetDatabase);
                sheetLayoutReference.SetFileName(layoutReference.DrawingPath());
                sheetLayoutReference.SetName(layoutReference.LayoutTitle);

                sheet = sheetSet.ImportSheet(sheetLayoutReference);

                // The new sheet is placed after the last sheet GetSheets yields. It goes into the
                // container that owns that sheet, either the set itself or a subset. An owner of
                // any other type leaves the sheet where ImportSheet put it.
                IAcSmComponent parentComponent = GetSheets(sheetSet).LastOrDefault();
                if (parentComponent != null)
                {
                    switch (parentComponent.GetOwner())
                    {
                        case AcSmSheetSet ssp:
                            sheetSet.InsertComponentAfter(sheet, parentComponent);
                            parentComponent = sheet;
                            break;
                        case AcSmSubset subset:
                            subset.InsertComponentAfter(sheet, parentComponent);
                            parentComponent = sheet;
                            break;

                    }
                }
                else
                {
                    // No sheets exist, so the sheet is inserted into the set with no reference
                    // component.
                    sheetSet.InsertComponent(sheet, null);
                }
            }
            else
            {
                // Only an existing sheet's number fills the name placeholders here. A newly added
                // sheet keeps the reference's name as it stands.
                var layoutName = sheet.GetNumber();
                layoutReference.UpdateLayoutNamePlaceholders(layoutName, mSettings.LayoutNameTemplate,
                    layoutNameExcludeFromChange);
            }

            // Both new and existing sheets are overwritten. The reference's LayoutName supplies
            // the sheet name, the layout name and the title, and its Number supplies the sheet
            // number.
            sheet.SetDesc(Constants.SHEETSET_SHEET_DESC_IMPORTED_LAYOUT);
            sheet.SetName(layoutReference.LayoutName());
            sheet.SetNumber(layoutReference.Number);

            // Set the Layout title
            sheet.GetLayout().SetName(layoutReference.LayoutName());
            sheet.SetTitle(layoutReference.LayoutName());
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportNewLayouts(List<LayoutReference> layoutReferences,
            List<string> layoutNameExcludeFromChange)
        {
            AcSmSheetSetMgr sheetSetManager;
            AcSmDatabase sheetSetDatabase;
            AcSmSheetSet sheetSet;
            // Unlike ImportLayouts, this method only reads the sheet set and never changes it.
            GetSheetSet(mSettings.SheetSetFile, out sheetSetManager, out sheetSetDatabase, out sheetSet);

            // New numbering starts after the count of all sheets. For example, with 5
            // sheets, the first two unmatched layouts get "6" and "7", and matched layouts keep
            // their sheet numbers. This pass reads only and takes no lock.
            var layoutIndex = GetLayoutIndex(sheetSet);
            
            try
            {
                foreach (LayoutReference layout in layoutReferences)
                {
                    AcSmSheet sheet = FindImportSheet(layout, sheetSet);

                    string layoutName;
                    if (sheet != null)
                    {
                        layoutName = sheet.GetNumber();
                    }
                    else
                    {
                        // Incremented before use, so numbering starts at count + 1 and each
                        // unmatched layout gets the next number.
                        layoutIndex++;
                        layoutName = layoutIndex.ToString();
                    }

                    layout.UpdateLayoutNamePlaceholders(layoutName, mSettings.LayoutNameTemplate,
                        layoutNameExcludeFromChange);
                }
            }
            finally
            {
                // Closes the database even if updating a placeholder throws.
                sheetSetManager.Close(sheetSetDatabase);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static AcSmSheet FindImportSheet(LayoutReference layout, AcSmSheetSet sheetSet)
        {
            // Returns the first matching sheet GetSheets yields, or null when none match.
            return GetSheets(sheetSet).FirstOrDefault(sheet => IsMatchingLayoutName(sheet, layout));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static AcSmSheet FindSheetByLayout(LayoutReference layoutReference, IAcSmEnumComponent enumerator)
        {
            // Depth-first search: Next returns null at the end of each enumerator, and subsets are
            // searched recursively as they are met, so the first match in enumeration order wins.
            // Components that are neither sheets nor subsets are passed over.
            for (IAcSmComponent component = enumerator.Next(); component != null; component = enumerator.Next())
            {
                switch (component)
                {
                    case AcSmSheet sheet:

                    {
                        // This SheetSetLayout reference is confusing. Used to delineate this from our rendering "layouts".
                        AcSmAcDbLayoutReference sheetSetLayout = sheet.GetLayout();

                        if (IsMatchingLayoutName(sheet, layoutReference))
                            return sheet;

                        break;
                    }
                    case AcSmSubset subset:
                    {
                        AcSmSheet foundSheet = FindSheetByLayout(layoutReference, subset.GetSheetEnumerator());

                        if (foundSheet != null)
                            return foundSheet;

                        break;
                    }
                }
            }

            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int GetLayoutIndex(AcSmSheetSet sheetSet)
        {
            // Every sheet counts, including sheets inside subsets.
            return EnumerateSheets(sheetSet.GetSheetEnumerator()).Count();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetNewSheetLocation(string mSettingsSheetSetFile)
        {
            AcSmSheetSetMgr sheetSetManager;
            AcSmDatabase sheetSetDatabase;
            AcSmSheetSet sheetSet;
            GetSheetSet(mSettingsSheetSetFile, out sheetSetManager, out sheetSetDatabase, out sheetSet);

            // Returns the folder path stored as the set's location for new sheets, read from the
            // file name of that location.
            string sheetSetFolder = sheetSet.GetNewSheetLocation().GetFileName();

            sheetSetManager.Close(sheetSetDatabase);

            return sheetSetFolder;
        }

        #region Matchline

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsMatchLineMatchlineFlipState(DynamicBlockReferenceProperty property)
        {
            // True when the dynamic block property's name equals the configured flip-state
            // attribute name, ignoring case.
            return string.Equals(property.PropertyName, mSettings.MatchlineBlockFlipStateAttribute,
                StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion
    }
}
