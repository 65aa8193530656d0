/*
 * Keeps the sheet and sheet-view lists behind the assistant's pages, and moves items between them
 * depending on which page a call names. The sheet side pairs the displayed lists (NewSheets,
 * TargetSheets, SourceSheets) with ExistingSheets and AllExistingSheets, and
 * SelectOrDeselectTheSheetsFromTheses marks displayed sheets whose SheetID appears in the matching
 * list. The view side uses TargetViews as the full list for the target page, NewViews as the
 * currently selected views and SourceViews as the result of a text search. Selection colours are
 * Brushes values assigned to the items directly, so the code that shows these objects sees the
 * changes. Callers reach the shared lists through Instance, so every page that uses it works on
 * the same state.
 */
using Autodesk.Revit.DB;
using System;
using TELBEZO.RET.SheetAssistant.Models;
using System.Collections.Generic;
using TELBEZO.RET.SheetAssistant.Enums;
using System.Windows.Media;
using System.Windows.Controls;
using System.Linq;

namespace TELBEZO.RET.SheetAssistant.Helpers
{
    class SheetsHandler
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static SheetsHandler instance;
        /// <summary>
        /// Creates the instance lazily on first access and hands back that same object afterwards,
        /// so all callers share one set of lists.
        /// </summary>
        public static SheetsHandler Instance
        {
            get
            {
                if (SheetsHandler.instance == null)
                {
                    SheetsHandler.instance = new SheetsHandler();
                }

                return SheetsHandler.instance;
            }
        }

        /// <summary>
        /// Starts every list empty rather than null, so the add, remove and search methods can run
        /// before anything is loaded.
        /// </summary>
        public SheetsHandler()
        {
            NewSheets = new List<SheetType>();
            ExistingSheets = new List<SheetType>();
            SourceSheets = new List<SheetType>();
            TargetSheets = new List<SheetType>();
            AllExistingSheets = new List<SheetType>();
            TargetViews = new List<SheetViewType>();
            SourceViews = new List<SheetViewType>();
            NewViews = new List<SheetViewType>();
        }

        #region variables
        private List<SheetType> sourceSheets;
        public List<SheetType> SourceSheets
        {
            get { return sourceSheets; }
            set { sourceSheets = value; }
        }
        private List<SheetType> newSheets;
        public List<SheetType> NewSheets
        {
            get { return newSheets; }
            set { newSheets = value; }
        }
        private List<SheetType> targetSheets;
        public List<SheetType> TargetSheets
        {
            get { return targetSheets; }
            set { targetSheets = value; }
        }
        private List<SheetType> existingSheets;
        public List<SheetType> ExistingSheets
        {
            get { return existingSheets; }
            set { existingSheets = value; }
        }
        private List<SheetType> allExistingSheets;
        public List<SheetType> AllExistingSheets
        {
            get { return allExistingSheets; }
            set { allExistingSheets = value; }
        }
        private List<SheetViewType> newViews;
        public List<SheetViewType> NewViews
        {
            get { return newViews; }
            set { newViews = value; }
        }
        private List<SheetViewType> sourceViews;
        public List<SheetViewType> SourceViews
        {
            get { return sourceViews; }
            set { sourceViews = value; }
        }
        private List<SheetViewType> targetViews;
        public List<SheetViewType> TargetViews
        {
            get { return targetViews; }
            set { targetViews = value; }
        }
        /// <summary>
        /// Only stored and returned here; nothing in this class reads or updates these list views.
        /// </summary>
        private ListView sheetsListViewTargetSheets;
        public ListView SheetsListViewTargetSheets
        {
            get { return sheetsListViewTargetSheets; }
            set { sheetsListViewTargetSheets = value; }
        }
        private ListView sheetsListViewNewSheets;
        public ListView SheetsListViewNewSheets
        {
            get { return sheetsListViewNewSheets; }
            set { sheetsListViewNewSheets = value; }
        }

        /// <summary>
        /// A page type other than the three handled leaves every list unchanged.
        /// </summary>
        public void AddTheSheetInTheList(SheetType obj, PageType type)
        {
            if (type == PageType.Page_NewSheets)
            {
                // NewSheets
                NewSheets.Add(obj);
            }
            else if (type == PageType.Page_SourceSheets)
            {
                // SourceSheets
                SourceSheets.Add(obj);
            }
            else if (type == PageType.Page_TargetSheets)
            {
                // TargetSheets
                TargetSheets.Add(obj);
            }
        }
        /// <summary>
        /// New-sheets page items go to ExistingSheets and target page items go to
        /// AllExistingSheets; any other page type is ignored.
        /// </summary>
        public void AddTheExistingSheetInTheList(SheetType obj, PageType type)
        {
            if (type == PageType.Page_NewSheets)
            {
                // ExistingSheets
                ExistingSheets.Add(obj);
            }
            else if (type == PageType.Page_TargetSheets)
            {
                // AllExistingSheets
                AllExistingSheets.Add(obj);
            }
        }
        /// <summary>
        /// Looks the sheet up by SheetID instead of by reference, so an equal-ID copy can remove
        /// the stored entry.
        /// </summary>
        public void RemoveTheSheetFromTheList(SheetType obj, PageType type)
        {
            if (type == PageType.Page_NewSheets)
            {
                // ExistingSheets
                SheetType foundSheet = ExistingSheets.Where(i => i.SheetID == obj.SheetID).FirstOrDefault();
                // When no sheet matches, foundSheet is null and Remove finds nothing to take out,
                // so the list stays as it was.
                ExistingSheets.Remove(foundSheet);
            }
            else if (type == PageType.Page_TargetSheets)
            {
                // AllExistingSheets
                SheetType foundSheet = AllExistingSheets.Where(i => i.SheetID == obj.SheetID).FirstOrDefault();
                AllExistingSheets.Remove(foundSheet);
            }
           
        }
        /// <summary>
        /// This method and the next two act only for the target page; any other page type does
        /// nothing.
        /// </summary>
        public void AddTheViewInTheList(SheetViewType obj, PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                TargetViews.Add(obj);
            }
        }
        public void AddRangeOfViewToTheList(List<SheetViewType> obj, PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                TargetViews.AddRange(obj);
            }
        }
        public void RemoveTheViewFromTheList(SheetViewType obj, PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                TargetViews.Remove(obj);
            }
        }
        /// <summary>
        /// Each passed view goes through AddViewSheetsInTheNewViewsListFromTheCheckedUI, which
        /// removes a match from TargetViews; NewViews itself is not touched here.
        /// </summary>
        public void AddRangeViewsToNewViews(List<SheetViewType> obj, PageType type)
        {
            // TargetViews
            foreach (SheetViewType s in obj)
            {
                AddViewSheetsInTheNewViewsListFromTheCheckedUI(s, type);
            }
        }
        /// <summary>
        /// The effect depends on the page: for the new-sheets page the view is removed from
        /// TargetViews by reference, and for the target page it is added to NewViews with no
        /// duplicate check.
        /// </summary>
        public void AddTheViewInTheNewViews(SheetViewType obj, PageType type)
        {
            if (type == PageType.Page_NewSheets)
            {
                // TargetViews
                TargetViews.Remove(obj);
            }
            else if (type == PageType.Page_TargetSheets)
            {
                // NewViews
                NewViews.Add(obj);
            }
        }
        /// <summary>
        /// Matches only on ViewElementID, so if NewViews holds several views with the same element
        /// ID, only the first is removed.
        /// </summary>
        public void RemoveTheViewFromTheNewViewsList(SheetViewType obj, PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // NewViews
                SheetViewType foundView = NewViews.Where(i => i.ViewElementID == obj.ViewElementID).FirstOrDefault();
                NewViews.Remove(foundView);
            }
        }
        /// <summary>
        /// Returns null for any page other than the target page, so callers must check for null.
        /// </summary>
        public List<SheetViewType> GetSelectedViewsFromTheList(PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                List<SheetViewType> allSelected = new List<SheetViewType>();
                foreach(SheetViewType s in NewViews)
                {
                    ElementId id = s.ViewElementID;
                    // Each result is a new object with only ViewElementID copied, so selection
                    // state and the other fields keep their defaults.
                    SheetViewType x = new SheetViewType();
                    x.ViewElementID = id;
                    allSelected.Add(x);
                }
                return allSelected;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Marks every target view selected and then makes NewViews a new list holding the same
        /// view objects, so later changes to a view show in both lists.
        /// </summary>
        public void SelectAllSheetsInTheList(PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                NewViews.Clear();
                foreach (SheetViewType s in TargetViews)
                {
                    s.IsSelected = true;
                    s.BgColor = Brushes.BlanchedAlmond;
                }
                // ToList gives NewViews its own list, so later adds to or removals from NewViews
                // do not change TargetViews.
                NewViews = TargetViews.ToList();
            }
        }
        /// <summary>
        /// Resets each target view to unselected on a white background and empties NewViews.
        /// </summary>
        public void DeselectAllSheetsViewsList(PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                foreach (SheetViewType s in TargetViews)
                {
                    s.IsSelected = false;
                    s.BgColor = Brushes.White;
                }
                NewViews.Clear();
            }
        }
        /// <summary>
        /// Returns true only for the target page when NewViews has at least one view; in all other
        /// cases it returns false.
        /// </summary>
        public bool AreAllViewsDeselectedFromTheList(PageType type)
        {
            bool retVal = false;
            if (type == PageType.Page_TargetSheets && NewViews.Count > 0)
            {
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Removes the first TargetViews entry that matches on element ID, sheet ID and view name
        /// together; if none matches, the list stays the same.
        /// </summary>
        private void AddViewSheetsInTheNewViewsListFromTheCheckedUI(SheetViewType obj, PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                SheetViewType foundView = TargetViews.Where(i => i.ViewElementID == obj.ViewElementID && i.SheetID == obj.SheetID && i.ViewName == obj.ViewName).FirstOrDefault();
                TargetViews.Remove(foundView);
            }
        }
        /// <summary>
        /// Only sets selection and never clears it: a displayed sheet left selected earlier stays
        /// selected even if its ID is no longer in the matching list. Example: NewSheets with IDs 5
        /// and 7 and ExistingSheets with ID 7 marks only the sheet with ID 7.
        /// </summary>
        public void SelectOrDeselectTheSheetsFromTheses(PageType type)
        {
            if (type == PageType.Page_NewSheets)
            {
                // NewSheets
                foreach (SheetType v in NewSheets)
                {
                    foreach (SheetType j in ExistingSheets)
                    {
                        // Compares every pair, so the cost grows with the product of the two list
                        // sizes.
                        if (j.SheetID == v.SheetID)
                        {
                            // Select them
                            v.IsSelected = true;
                            v.BgColor = Brushes.BlanchedAlmond;
                        }
                    }
                }
            }
            else if (type == PageType.Page_TargetSheets)
            {
                // TargetSheets
                foreach (SheetType v in TargetSheets)
                {
                    foreach (SheetType j in AllExistingSheets)
                    {
                        if (j.SheetID == v.SheetID)
                        {
                            // Select them
                            v.IsSelected = true;
                            v.BgColor = Brushes.BlanchedAlmond;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds SourceViews from TargetViews using a case-insensitive substring match against
        /// each view's parameter strings.
        /// </summary>
        public void FindSheetViews(string searchedText, PageType type)
        {
            if (type == PageType.Page_TargetSheets)
            {
                // TargetViews
                SourceViews.Clear();
                // SourceViews is cleared first, so it holds only the results of the latest search
                // and keeps TargetViews' order.
                foreach (SheetViewType s in TargetViews)
                {
                    bool foundView = false;
                    // Skips null views and views without parameters, so they never appear in the
                    // results.
                    if (s != null && s.ViewParameters != null)
                    {
                        foreach (string h in s.ViewParameters)
                        {
                            // A single matching parameter is enough to include the view. An empty
                            // search text matches at index 0, so every view that has parameters is
                            // included.
                            if (h.IndexOf(searchedText, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                foundView = true;
                            }
                        }
                    }
                    if (foundView)
                    {
                        SourceViews.Add(s);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the built in param for the project
        /// </summary>
        /// <returns></returns>
        public BuiltInParameter GetSheetNumberParameter(string initialString)
        {
            // Starts from the first cast value and uses the second only when the text is exactly
            // "Project Browser", since the comparison is case-sensitive.
            BuiltInParameter builtInParam = (BuiltInParameter)(-1007401);
            if (initialString == "Project Browser")
            {
                builtInParam = (BuiltInParameter)(-1007407);
                return builtInParam;
            }
            return builtInParam;
        }
        #endregion
    }
}
