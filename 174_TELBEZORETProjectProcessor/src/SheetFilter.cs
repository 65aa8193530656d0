/*
 * Picks sheets from a Revit document by whether they hold content beyond a title block, their
 * number, an inherited name property and their Drawn By value. GetElements walks every ViewSheet,
 * applies the wildcard IsMatch from StringOperators to each text test, and wraps each sheet that
 * passes every test in an ElementInfo. Set the filter properties before calling GetElements.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.Shared.Extensions;
using System.Linq;

namespace TELBEZO.RET.ProjectProcessor
{
    [Serializable()]
    public class SheetFilter : ViewOrSheetFilter
    {
        /// <summary>
        /// Holds "*" to accept any sheet; any other value is compared with the "Used" or "Empty"
        /// text from GetUseType.
        /// </summary>
        private string _usedOrEmpty;
        private string _search;
        private string _drawnBy;
        private string _number;

        public SheetFilter()
        {
            _usedOrEmpty = "*";
            _search = "DEFAULT_SEARCH_PLACEHOLDER";
            _drawnBy = "DEFAULT_FILTER_PLACEHOLDER";
            _number = "DEFAULT_FILTER_PLACEHOLDER";
        }

        public string DrawnBy
        {
            get
            {
                return _drawnBy;
            }
            set
            {
                _drawnBy = value;
            }
        }

        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        public string UsedOrEmpty
        {
            get
            {
                return _usedOrEmpty;
            }
            set
            {
                // A null assignment is ignored, so the previous value stays. Number and DrawnBy
                // have no such guard, and IsMatch treats a null there as an empty pattern, which
                // matches only an empty value.
                if (null != value)
                {
                    _usedOrEmpty = value;
                }
            }
        }


        public string Search
        {
            get
            {
                return _search;
            }
            set
            {
                if (null != value)
                {
                    _search = value;
                }
            }
        }

        internal override List<ElementInfo> GetElements(Document document)
        {
            List<ElementInfo> matches = new List<ElementInfo>();
            IEnumerable<ViewSheet> viewSheets = document.GetElementsByAnyOfClasses(new Type[] { typeof(ViewSheet) }).Cast<ViewSheet>();

            foreach (ViewSheet viewSheet in viewSheets)
            {
                //Check whether the sheet's use ('Used' or 'Empty') matches, unless any is accepted
                if (this.UsedOrEmpty == "*" || this.UsedOrEmpty == GetUseType(viewSheet))
                {
                    // Each test is an anchored, case-insensitive wildcard match. For example,
                    // Number "A1*" keeps sheet "A101" but not "BA101", and an empty pattern
                    // against an empty value passes.
                    if (viewSheet.SheetNumber.IsMatch(Number)
                            && ProjectProcessor.GetParameterByPropertyName(viewSheet, Property).IsMatch(Name)
                            && GetDrawnBy(viewSheet).IsMatch(DrawnBy))
                        matches.Add(new ElementInfo(viewSheet.Id,
                                                   "Sheets",
                                                   GetDrawnBy(viewSheet),
                                                    viewSheet.Name,
                                                   "Sheet#: " + viewSheet.SheetNumber,
                                                   false));
                }
            };

            return matches;
        }

        /// <summary>
        /// Counts the non-type elements owned by the sheet, then subtracts its title blocks and
        /// title-block revision schedules, so a sheet holding only these counts as empty. Example:
        /// one title block and one revision schedule give 2 - 1 - 1 = 0, which returns "Empty"; one
        /// more element gives 3 - 1 - 1 = 1, which returns "Used".
        /// </summary>
        private static string GetUseType(ViewSheet viewSheet)
        {
            var viewCount = new FilteredElementCollector(viewSheet.Document, viewSheet.Id)
                .WhereElementIsNotElementType()
                .Count();
            
            var titleBlockCount = new FilteredElementCollector(viewSheet.Document, viewSheet.Id)
                .WhereElementIsNotElementType()
                .OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_TitleBlocks)
                .Count();
            
            var vsiCount = new FilteredElementCollector(viewSheet.Document, viewSheet.Id)
                .WhereElementIsNotElementType()
                .OfClass(typeof(ScheduleSheetInstance))
                .Cast<ScheduleSheetInstance>()
                .Count(ssi => ssi.IsTitleblockRevisionSchedule);
            
            if ((viewCount - titleBlockCount - vsiCount) != 0) { return "Used";} 
            return "Empty";
        }

        private static string GetDrawnBy(ViewSheet viewSheet)
        {
     
            // Falls back to an empty string when the parameter is missing or has no value, so an
            // empty or "*" DrawnBy pattern still matches.
            string sheetDrawnBy = String.Empty;

            Parameter nullableParameter = viewSheet.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.SHEET_DRAWN_BY);
            if (nullableParameter != null && nullableParameter.HasValue)
                sheetDrawnBy = nullableParameter.AsString();
            
            return sheetDrawnBy;
        }

    }
}
