/*
 * Records, for one revision cloud seen in one view, whether the cloud is hidden there, whether a
 * collector limited to that view finds it, and which sheet the view belongs to. The constructor
 * resolves the sheet once, either by the sheet's own Id or by the view's sheet number.
 * UpdateHiddenState sets the hidden flag that ProcessCloudVisibility reads to decide whether to
 * unhide the cloud inside a rolled-back transaction before RefreshIncludedState queries the view.
 * IsActiveOnSheet combines both flags, and the processed flag limits the collector query to one
 * run per instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
    class RevisionCloudVisibilityInViewAndSheet
    {
        internal RevisionCloudData CloudData;
        private readonly string _viewName;
        private bool _isHiddenInView;
        /// <summary>
        /// Starts true, so a cloud counts as included until RefreshIncludedState runs, including
        /// when ProcessCloudVisibility skips it or its query throws.
        /// </summary>
        private bool _isIncluded = true;
        private bool _isProcessed;
        private readonly string _viewNumber;
        private readonly ElementId _viewId;
        private readonly SheetData _sheet;

        internal RevisionCloudVisibilityInViewAndSheet(RevisionCloudData host, View view, List<SheetData> allSheets)
        {
            _isIncluded = true;
            CloudData = host;
            _viewId = view.Id;
            _viewName = view.Name;
            _viewNumber = RevisionManager.GetParameterText(view, BuiltInParameter.VIEWPORT_DETAIL_NUMBER);
            if (view is ViewSheet)
            {
                // A sheet view is matched to its SheetData by its own Id; _sheet stays null if no
                // entry matches.
                _sheet = allSheets.FirstOrDefault(s => s.Id.Equals(GetViewId()));
                return;
            }
            //if the view is on a sheet then it will have a sheet number parameter
            var sheetNumberParam = view.get_Parameter(BuiltInParameter.VIEWPORT_SHEET_NUMBER);
            if (sheetNumberParam != null && sheetNumberParam.HasValue)
            {
                var sheetNumber = sheetNumberParam.AsString();
                if (sheetNumber != null)
                {
                    var s = allSheets.FirstOrDefault(delegate (SheetData sheet) {
                        // Other views are matched by sheet number, ignoring case, so "a101"
                        // matches "A101"; when numbers repeat, the first entry in the list wins.
                        return string.Equals(sheetNumber, sheet.Number, StringComparison.InvariantCultureIgnoreCase);
                    });
                    if (s != null)
                    {
                        _sheet = s;
                    }
                }

            }
        }

        internal void UpdateHiddenState(RevisionCloud rc, View view)
        {
            SetIsHiddenInView(rc.IsHidden(view));
        }

        internal void ProcessCloudVisibility(Document doc)
        {
            if (!CloudData.GetIsExcluded() && !GetIsProcessed())
            {
                var rc = doc.GetElement(CloudData.Id) as RevisionCloud;
                if (rc != null)
                {
                    // Any exception is swallowed, which leaves the processed flag false and the
                    // included flag at its previous value.
                    try
                    {
                        if (GetIsHiddenInView())
                        {
                            // A linked document can't be modified, so a hidden cloud there skips
                            // the unhide and is queried as it stands.
                            if (!doc.IsLinked)
                            {
                                using (Transaction t = new Transaction(doc))
                                {
                                    t.Start("Temp unhide");
                                    var v = doc.GetElement(GetViewId()) as View;
                                    v.UnhideElements(new List<ElementId> { rc.Id });
                                    // Regenerate applies the unhide before the collector runs.
                                    // RollBack then discards the unhide in the model, but the
                                    // included and processed flags already set on this object are
                                    // kept.
                                    doc.Regenerate();
                                    RefreshIncludedState(rc);
                                    t.RollBack();
                                }
                                return;
                            }
                        }
                        RefreshIncludedState(rc);
                    }
                    catch
                    {
                        //just ignore it
                    }
                }
            }
        }

        internal void RefreshIncludedState(RevisionCloud rc)
        {
            if (!GetIsProcessed())
            {
                // Included means a collector scoped to this view returns the cloud's Id among its
                // non-type RevisionCloud elements.
                SetIsIncluded(new FilteredElementCollector(rc.Document, GetViewId()).WhereElementIsNotElementType().OfClass(typeof(RevisionCloud)).ToElementIds().Contains(rc.Id));
                SetIsProcessed(true);
            }
        }

        internal string GetViewName()
        {
            return _viewName;
        }

        internal bool GetIsHiddenInView()
        {
            return _isHiddenInView;
        }

        internal void SetIsHiddenInView(bool value)
        {
            _isHiddenInView = value;
        }

        internal bool GetIsIncluded()
        {
            return _isIncluded;
        }

        private void SetIsIncluded(bool value)
        {
            _isIncluded = value;
        }

        internal bool GetIsProcessed()
        {
            return _isProcessed;
        }

        private void SetIsProcessed(bool value)
        {
            _isProcessed = value;
        }

        internal bool IsActiveOnSheet()
        {
            // Active means the cloud is not hidden in the view and the view's collector found it.
            return !GetIsHiddenInView() && GetIsIncluded();
        }

        internal bool HasMatchingSheet()
        {
            // True only when the view is itself the resolved sheet, not a view placed on a sheet.
            return GetSheet() != null && GetViewId().Equals(GetSheet().Id);
        }

        internal string GetViewNumber()
        {
            return _viewNumber;
        }

        internal ElementId GetViewId()
        {
            return _viewId;
        }

        internal SheetData GetSheet()
        {
            return _sheet;
        }
    }
}
