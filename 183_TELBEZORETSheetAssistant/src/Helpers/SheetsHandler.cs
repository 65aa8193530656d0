/*
 * Holds the sheet and sheet-view lists that the add-in's pages share, and changes them according
 * to the calling page's PageType. Pages feed loaded sheets and views in through the Add methods.
 * Clicks move items into or out of the selection lists through the Select and Deselect methods.
 * The highlight, select-all and clear methods then write IsSelected and BgColor back onto the
 * loaded items for display. One shared instance from Instance keeps this state, so every page
 * reads and writes the same lists.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace TELBEZO.RET.SheetAssistant.Helpers
{
    /// <summary>
    /// Sheets Handler
    /// </summary>
    internal partial class SheetsHandler
    {
        #region Variables

        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static SheetsHandler instance;
        #endregion

        #region Properties
        /// <summary>
        /// Selected Sheets As Target Sheets
        /// </summary>
        public List<SheetType> SheetsAsSource { get; set; }

        /// <summary>
        /// Selected New Sheets
        /// </summary>
        public List<SheetType> SheetsAsNewSheets { get; set; }

        /// <summary>
        ///  Loaded New Sheets
        /// </summary>
        public List<SheetType> NewSheets { get; set; }

        /// <summary>
        /// Loaded Target Sheets
        /// </summary>
        public List<SheetType> TargetSheets { get; set; }

        /// <summary>
        /// Loaded Source Sheets
        /// </summary>
        public List<SheetType> SourceSheets { get; set; }

        /// <summary>
        /// Filtered Sheet Views(Views on Sheets)
        /// </summary>
        public List<SheetViewType> SourceSheetViews { get; set; }

        /// <summary>
        /// Loaded SheetViewports
        /// </summary>
        public List<SheetViewType> TargetSheetViews { get; set; }

        /// <summary>
        /// Selected SheetViewports
        /// </summary>
        public List<SheetViewType> SheetViewsAsNewSheetViews { get; set; }

        /// <summary>
        /// GUI ListView for Target Sheets
        /// </summary>
        private ListView sheetsListViewTargetSheets { get; set; }

        /// <summary>
        /// GUI ListView for New Sheets
        /// </summary>
        private ListView sheetsListViewNewSheets { get; set; }
        #endregion

        /// <summary>
        /// Sheets Handler Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SheetsHandler()
        {
            // Every list starts empty and non-null, so the Add, Remove and query methods can run
            // before any page has loaded data.
            SheetsAsSource = new List<SheetType>();
            SheetsAsNewSheets = new List<SheetType>();
            SourceSheets = new List<SheetType>();
            TargetSheets = new List<SheetType>();
            NewSheets = new List<SheetType>();
            TargetSheetViews = new List<SheetViewType>();
            SourceSheetViews = new List<SheetViewType>();
            SheetViewsAsNewSheetViews = new List<SheetViewType>();
        }

        #region Singleton
        /// <summary>
        /// Sheets Handler Singleton
        /// </summary>
        public static SheetsHandler Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The first read creates the handler, and every later read returns that same
                // object, so all pages see one set of lists.
                if (instance == null)
                {
                    instance = new SheetsHandler();
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// GUI ListView for Target Sheets
        /// </summary>
        public ListView SheetsListViewTargetSheets
        {
            // These accessors only pass the private ListView properties through and do no other
            // work.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sheetsListViewTargetSheets; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { sheetsListViewTargetSheets = value; }
        }

        /// <summary>
        /// GUI ListView for New Sheets
        /// </summary>
        public ListView SheetsListViewNewSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return sheetsListViewNewSheets; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { sheetsListViewNewSheets = value; }
        }


        /// <summary>
        /// Add Sheet to the Loaded Sheets of a Page
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSheet(SheetType sheet, PageType pageType)
        {
            // On the new-sheets page a loaded sheet goes into SheetsAsSource, not NewSheets. A
            // PageType that matches no branch adds nothing.
            if (pageType == PageType.Page_NewSheets)
            {
                SheetsAsSource.Add(sheet);
            }
            else if (pageType == PageType.Page_SourceSheets)
            {
                SourceSheets.Add(sheet);
            }
            else if (pageType == PageType.Page_TargetSheets)
            {
                TargetSheets.Add(sheet);
            }
        }

        /// <summary>
        /// Add Selected Sheet
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectSheet(SheetType sheet, PageType pageType)
        {
            // On the target-sheets page a selected sheet is stored in NewSheets. Any other
            // PageType leaves every list unchanged.
            if (pageType == PageType.Page_NewSheets)
            {
                SheetsAsNewSheets.Add(sheet);
            }
            else if (pageType == PageType.Page_TargetSheets)
            {
                NewSheets.Add(sheet);
            }
        }

        /// <summary>
        /// Remove Selected Sheets
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeselectSheet(SheetType sheet, PageType pageType)
        {
            if (pageType == PageType.Page_NewSheets)
            {
                SheetType foundSheet;
                // Matches by SheetID rather than by object, so a different SheetType instance with
                // the same ID still removes the stored entry. If nothing matches, Remove receives
                // null, which removes nothing unless the list holds a null item.
                foundSheet = SheetsAsNewSheets.Where(i => i.SheetID == sheet.SheetID).FirstOrDefault();
                SheetsAsNewSheets.Remove(foundSheet);
            }
            else if (pageType == PageType.Page_TargetSheets)
            {
                SheetType foundSheet;
                // Same SheetID match as above, applied to NewSheets for the target-sheets page.
                foundSheet = NewSheets.Where(i => i.SheetID == sheet.SheetID).FirstOrDefault();
                NewSheets.Remove(foundSheet);
            }
        }

        /// <summary>
        /// Add Sheet View
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSheetView(SheetViewType sheetView, PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                // Only the target-sheets page has a loaded view list; other pages are ignored.
                TargetSheetViews.Add(sheetView);
            }
        }

        /// <summary>
        /// Add Sheets Views
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSheetViews(List<SheetViewType> sheetViews, PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                // AddRange appends every entry, duplicates included, and does not check for items
                // already loaded.
                TargetSheetViews.AddRange(sheetViews);
            }
        }

        /// <summary>
        /// Remove Sheet View
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSheetView(SheetViewType sheetView, PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                // Uses the list's own equality, unlike RemoveSheetViews, which matches on view,
                // sheet and viewport IDs.
                TargetSheetViews.Remove(sheetView);
            }
        }

        /// <summary>
        /// Remove Sheets Views
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSheetViews(List<SheetViewType> sheetViews, PageType pageType)
        {
            foreach (SheetViewType sheetView in sheetViews)
            {
                // Each view is removed through the three-key match, so copies that only share
                // those IDs are still found.
                RemoveMatchingSheetView(sheetView, pageType);
            }

        }

        /// <summary>
        /// Add Selected Sheet View (or remove it from the Loaded Sheet Views when loading a configuration)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectSheetView(SheetViewType sheetView, PageType pageType)
        {
            // On the load-configuration page this method drops the view from the loaded list
            // instead of selecting it.
            if (pageType == PageType.Page_LoadConfiguration)
            {
                TargetSheetViews.Remove(sheetView);
            }
            else if (pageType == PageType.Page_TargetSheets)
            {
                SheetViewsAsNewSheetViews.Add(sheetView);
            }
        }

        /// <summary>
        /// Remove Selected Sheet View
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeselectSheetView(SheetViewType sheetView, PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                SheetViewType foundSheetView;
                // Matches on ViewElementID alone, so the first selected entry with that view ID is
                // removed even if it sits on another sheet.
                foundSheetView = SheetViewsAsNewSheetViews.Where(i => i.ViewElementID == sheetView.ViewElementID).FirstOrDefault();
                SheetViewsAsNewSheetViews.Remove(foundSheetView);
            }
        }

        /// <summary>
        /// Get the Element Ids of the Selected Sheet Views
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<SheetViewType> GetSelectedSheetViewIds(PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                // Builds new SheetViewType objects that carry only ViewElementID, so callers get
                // IDs without the rest of each selected entry. Any other page returns null rather
                // than an empty list.
                List<SheetViewType> result = new List<SheetViewType>();
                foreach (var selectedSheetView in SheetViewsAsNewSheetViews)
                {
                    ElementId viewElementId = selectedSheetView.ViewElementID;
                    SheetViewType currentSheetViewType = new SheetViewType();
                    currentSheetViewType.ViewElementID = viewElementId;
                    result.Add(currentSheetViewType);
                }
                return result;
            }
            else
                return null;
        }

        /// <summary>
        /// Select all Sheet Views on Target Sheet Views GUI
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectAllSheetViews(PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                // The existing selection list is emptied before it is replaced, so any other
                // reference to that old list also sees it empty.
                SheetViewsAsNewSheetViews.Clear();
                foreach (var sheetView in TargetSheetViews)
                {
                    sheetView.IsSelected = true;
                    // BlanchedAlmond is the selected colour, the same one HighlightSelectedSheets
                    // uses.
                    sheetView.BgColor = System.Windows.Media.Brushes.BlanchedAlmond;
                }
                // ToList makes a new list holding the same view objects. Later adds or removes on
                // TargetSheetViews then do not change the selection, while edits to a shared item
                // show in both.
                SheetViewsAsNewSheetViews = TargetSheetViews.ToList();
            }
        }

        /// <summary>
        /// Clear Selections on Target Sheet Views GUI
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSheetViewSelection(PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                foreach (var sheetView in TargetSheetViews)
                {
                    sheetView.IsSelected = false;
                    // White restores the unselected look that SelectAllSheetViews and the
                    // highlight methods override.
                    sheetView.BgColor = System.Windows.Media.Brushes.White;
                }
                SheetViewsAsNewSheetViews.Clear();
            }
        }

        /// <summary>
        /// Return if atleast one Sheet View is Selected
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasSelectedSheetViews(PageType pageType)
        {
            bool hasSelection = false;
            if (pageType == PageType.Page_TargetSheets)
            {
                // The query only counts SheetViewsAsNewSheetViews. Any page other than
                // target-sheets always reports false.
                if ((from aa in SheetViewsAsNewSheetViews select aa).Count() > 0)
                {
                    hasSelection = true;
                }

            }
            return hasSelection;
        }

        /// <summary>
        /// Remove the Loaded Sheet View matching view, sheet and viewport
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveMatchingSheetView(SheetViewType sheetView, PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                SheetViewType foundSheetView;
                // A loaded view is matched only when view ID, sheet ID and viewport ID all agree,
                // so the same view placed on two sheets is removed only from the sheet named.
                foundSheetView = TargetSheetViews.Where(i => i.ViewElementID == sheetView.ViewElementID
                                                             && i.SheetID == sheetView.SheetID
                                                             && i.GetViewportId() == sheetView.GetViewportId()).FirstOrDefault();
                TargetSheetViews.Remove(foundSheetView);
            }
        }

        /// <summary>
        /// Highlight Selected Sheets
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HighlightSelectedSheets(PageType pageType)
        {
            // Marks every source sheet whose SheetID appears among the selected ones. For example,
            // source IDs 1, 2 and 3 with selected ID 2 mark only sheet 2.
            if (pageType == PageType.Page_NewSheets)
            {
                foreach (var newSheet in SheetsAsSource)
                {
                    foreach (var evalNewSheet in SheetsAsNewSheets)
                    {
                        if (evalNewSheet.SheetID == newSheet.SheetID)
                        {
                            // This method only sets items to selected and never clears them.
                            // Unselected sheets keep whatever IsSelected and BgColor they already
                            // had.
                            newSheet.IsSelected = true;
                            newSheet.BgColor = System.Windows.Media.Brushes.BlanchedAlmond;
                        }
                    }
                }
            }
            else if (pageType == PageType.Page_TargetSheets)
            {
                // The target-sheets page compares loaded TargetSheets with the NewSheets selection
                // in the same nested way, checking every pair.
                foreach (var targetSheet in TargetSheets)
                {
                    foreach (var selectedSheet in NewSheets)
                    {
                        if (selectedSheet.SheetID == targetSheet.SheetID)
                        {
                            targetSheet.IsSelected = true;
                            targetSheet.BgColor = System.Windows.Media.Brushes.BlanchedAlmond;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filter SheetViewports based on a search string
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FilterSheetViews(string searchText, PageType pageType)
        {
            if (pageType == PageType.Page_TargetSheets)
            {
                // SourceSheetViews is rebuilt from scratch on each call, so it holds only the
                // matches for the current text.
                SourceSheetViews.Clear();
                foreach (var sheetView in TargetSheetViews)
                {
                    bool isMatch = false;
                    // Null entries and entries whose term list is null never match and are left
                    // out of the result.
                    if (sheetView != null)
                    {
                        if (sheetView.GetSearchTerms() != null)
                        {
                            foreach (string ss in sheetView.GetSearchTerms())
                            {
                                // A view matches when any of its search terms contains the text as
                                // a case-insensitive substring. An empty search text matches every
                                // view that has at least one term.
                                if (ss.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                                    isMatch = true;
                            }
                        }
                    }
                    if (isMatch)
                        SourceSheetViews.Add(sheetView);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuiltInParameter GetBuiltInParameter(string parameterName)
        {
            // SHEET_NUMBER is the default for every name that does not match the compared string.
            BuiltInParameter res = BuiltInParameter.SHEET_NUMBER;
            // Only a name exactly equal to the string this call returns maps to SHEET_SCALE. The
            // comparison is ordinal and case-sensitive.
            if (parameterName == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7084))
            {
                res = BuiltInParameter.SHEET_SCALE;
                return res;
            }
            return res;
        }
    }
}
