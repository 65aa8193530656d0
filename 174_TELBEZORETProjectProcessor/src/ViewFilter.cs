/*
 * Selects Revit views, or view templates when IsTemplate is set, that match a set of string
 * criteria, and returns them as ElementInfo entries. GetElements first gathers the template ids
 * that non-template views point to and a map from every view id to its dependent view ids, then
 * runs each valid view through a chain of nested checks. For views, the dependency, phase, sheet
 * number and template checks all read that shared map or the view's parameters; templates skip
 * those four checks and instead get a usage check against the gathered template ids.
 * GetSheetNumberByView can recurse through dependent views when a plan view is placed in several
 * places.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ProjectProcessor
{
    [Serializable]
    public partial class ViewFilter : ViewOrSheetFilter
    {
        #region Private Fields

        private string _Discipline;
        private string _Type;
        private string _Phase;
        private string _Dependency;
        private string _Template;
        private string _SheetNumber;
        private bool _IsTemplate;
        private string _Usage;

        #endregion

        #region Constructors

        /// <summary>
        /// The enumerated criteria start as cAny and the pattern criteria as cWildcard, so a new
        /// filter constrains nothing until properties are set.
        /// </summary>
        public ViewFilter()
        {
            _Discipline = Constants.cAny;
            _Type = Constants.cAny;
            _Dependency = Constants.cAny;
            _Usage = Constants.cAny;
            _Phase = Constants.cWildcard;
            _Template = Constants.cWildcard;
            _SheetNumber = Constants.cWildcard;
        }

        #endregion

        #region Public Properties

        public string Discipline
        {
            get { return _Discipline; }
            // A null value is ignored, so the field keeps its previous value; the same applies to
            // Type, Dependency and Usage.
            set { if (value != null) { _Discipline = value; } }
        }

        public string Type
        {
            get { return _Type; }
            set { if (value != null) { _Type = value; } }
        }

        public string Phase
        {
            get { return _Phase; }
            set { _Phase = value; }
        }

        public string Dependency
        {
            get { return _Dependency; }
            set { if (value != null) { _Dependency = value; } }
        }

        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
        }

        public string SheetNumber
        {
            get { return _SheetNumber; }
            set { _SheetNumber = value; }
        }

        public bool IsTemplate
        {
            get { return _IsTemplate; }
            set { _IsTemplate = value; }
        }

        public string Usage
        {
            get { return _Usage; }
            set { if (value != null) { _Usage = value; } }
        }
        #endregion

        #region Internal Methods

        internal override List<ElementInfo> GetElements(Document document)
        {
            var elements = new List<ElementInfo>();

            // Holds the template id of every non-template view that has one, so a template used by
            // any view appears here, possibly more than once.
            var viewIdsWithTemplate = document.GetElementsByAnyOfClasses(typeof(View)).Cast<View>()
                                                                                       .Where(v => !v.IsTemplate)
                                                                                       .Select(v => v.ViewTemplateId)
                                                                                       .Where(tid => tid != ElementId.InvalidElementId)
                                                                                       .ToList();

            // Built once per call and passed to the dependency and sheet number helpers instead of
            // being queried per view.
            var viewDependencyMap = GetViewDependencies(document);

            foreach (var view in document.GetValidViews(IsTemplate))
            {
                if ((Discipline == Constants.cAny) || (Discipline == ProjectProcessor.ViewDiscipline(view)))
                {
                    if ((Type == Constants.cAny) || (Type == ViewTypeExtensions.GetDisplayString(view.ViewType)))
                    {
                        // Because != binds tighter than ||, this reads as: not a template, or
                        // Usage is cAny, or (Usage is cUsageNotAssigned) differs from (template is
                        // in use). With Usage = cUsageNotAssigned an unused template passes; with
                        // any other value a used template passes.
                        if ((!view.IsTemplate) || (Usage == Constants.cAny) || (Usage == Constants.cUsageNotAssigned) != viewIdsWithTemplate.Contains(view.Id))
                        {
                            string name;
                            // The view passes only when ViewNotDependent returns true, and the
                            // name it returns is then used as the pattern for the value read from
                            // Property.
                            if (ProjectProcessor.ViewNotDependent(view, Name, out name) && ProjectProcessor.GetValueByProperty(view, Property).IsLike(name))
                            {
                                if (view.IsTemplate || CheckViewDependency(view, viewDependencyMap, Dependency))
                                {
                                    if (view.IsTemplate || CheckViewPhase(view, Phase))
                                    {
                                        if (view.IsTemplate || GetSheetNumberByView(view, viewDependencyMap).IsLike(SheetNumber))
                                        {
                                            if (view.IsTemplate || (Template == Constants.cAny) || CheckViewTemplate(view, Template))
                                            {
                                                // The category label comes from the filter's
                                                // IsTemplate flag, while the type string and name
                                                // come from the view itself.
                                                elements.Add(new ElementInfo(
                                                    view.Id, IsTemplate ? Constants.cViewTemplate : Constants.cView, ViewExtensions.GetViewTypeDisplayString(view), view.Name, ""));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return elements;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Any unrecognised dependency value falls to the last line, which requires the view to
        /// have no dependents and not be nested, e.g. a standalone floor plan.
        /// </summary>
        private static bool CheckViewDependency(View view, Dictionary<ElementId, ICollection<ElementId>> viewDependencyMap, string dependency)
        {
            if (dependency == Constants.cAny)
                return true;

            // The map indexer is used directly, so the view's id has to be a key in the map built
            // by GetViewDependencies.
            if (dependency == Constants.cDependent)
                return viewDependencyMap[view.Id].Count > 0;

            if (dependency == Constants.cIndependent)
                return viewDependencyMap[view.Id].Count == 0;

            if (dependency == Constants.cNested || dependency == Constants.cNonNested)
                return (dependency == Constants.cNested) == CheckViewNested(view, viewDependencyMap);

            return (viewDependencyMap[view.Id].Count == 0) && !CheckViewNested(view, viewDependencyMap);
        }

        /// <summary>
        /// A view counts as nested when its id appears in any other view's list of dependent views;
        /// this scans every list, so the cost grows with the number of views.
        /// </summary>
        private static bool CheckViewNested(View view, Dictionary<ElementId, ICollection<ElementId>> viewDependencyMap)
        {
            var isNested = false;

            foreach (var dependencies in viewDependencyMap.Values)
            {
                if (dependencies.Contains(view.Id))
                {
                    isNested = true;
                    break;
                }
            }

            return isNested;
        }

        private static bool CheckViewPhase(View view, string phase)
        {
            // Views without a phase parameter, with an empty one, or whose id does not resolve to
            // a Phase are matched under the cPhaseNone name.
            var name = Constants.cPhaseNone;

            var parameter = view.get_Parameter(BuiltInParameter.VIEW_PHASE);
            if (parameter != null && parameter.HasValue)
            {
                var p = view.Document.GetElement(parameter.AsElementId()) as Phase;
                if (p != null)
                {
                    name = p.Name;
                }
            }

            return name.IsLike(phase);
        }

        /// <summary>
        /// A view with no template, or whose template id does not resolve to a View, is matched by
        /// an empty name; GetElements calls this only when Template is not cAny.
        /// </summary>
        private static bool CheckViewTemplate(View view, string template)
        {
            var name = String.Empty;

            var t = view.Document.GetElement(view.ViewTemplateId) as View;
            if (t != null)
            {
                name = t.Name;
            }

            return name.IsLike(template);
        }

        /// <summary>
        /// Returns cNone when no sheet can be found, so the caller's pattern match then runs
        /// against that constant.
        /// </summary>
        private string GetSheetNumberByView(View view, Dictionary<ElementId, ICollection<ElementId>> viewDependencyMap)
        {
            var sheetNumber = Constants.cNone;

            var viewSchedule = view as ViewSchedule;
            if (viewSchedule != null)
            {
                // Schedules carry no viewport sheet parameter, so the sheet comes from the first
                // schedule instance placed on a sheet; later placements are not considered.
                var scheduleSheetInstance = view.Document.GetElementsByAnyOfClasses(typeof(ScheduleSheetInstance)).Cast<ScheduleSheetInstance>()
                                                                                                                  .FirstOrDefault(ssi => ssi.ScheduleId.Equals(viewSchedule.Id));
                if (scheduleSheetInstance != null)
                {
                    var viewSheet = view.Document.GetElement(scheduleSheetInstance.OwnerViewId) as ViewSheet;
                    if (viewSheet != null)
                    {
                        sheetNumber = viewSheet.SheetNumber;
                    }
                }
            }
            else
            {
                var parameter = view.get_Parameter(BuiltInParameter.VIEWPORT_SHEET_NUMBER);
                if (parameter != null)
                {
                    var viewPlanNumber = parameter.AsString();
                    parameter = view.get_Parameter(BuiltInParameter.VIEWER_SHEET_NUMBER);
                    if (parameter != null && parameter.HasValue)
                    {
                        var viewerSheetNumber = parameter.AsString();
                        // When the viewer sheet number contains the viewport sheet number, the
                        // viewport number is preferred; otherwise the viewer value is kept as is.
                        if (viewerSheetNumber.Contains(viewPlanNumber))
                        {
                            sheetNumber = viewPlanNumber;
                        }
                        else
                        {
                            sheetNumber = viewerSheetNumber;

                            //THIS CHECKS FOR A MULTIPLE PLAN VIEW ON DIFFERENT SHEETS AND KEEPS THE PLAN VIEWS CORRECT
                            if (sheetNumber == Constants.cViewPlanMulti)
                            {
                                sheetNumber = Constants.cNone;
                                foreach (var viewId in viewDependencyMap[view.Id])
                                {
                                    var dependentView = view.Document.GetElement(viewId) as View;
                                    var dependentViewRecursive = GetSheetNumberByView(dependentView, viewDependencyMap);
                                    if (dependentViewRecursive != Constants.cNone)
                                    {
                                        if (sheetNumber == Constants.cNone)
                                        {
                                            sheetNumber = dependentViewRecursive;
                                            // The first real sheet number is kept as the
                                            // reference; later ones are only compared against it.
                                            continue;
                                        }

                                        if (sheetNumber != dependentViewRecursive)
                                        {
                                            sheetNumber = Constants.cViewPlanDependent;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return sheetNumber;
        }

        /// <summary>
        /// Every View element is included, templates as well, each mapped to the ids returned by
        /// GetDependentViewIds; views without dependents map to an empty collection, which the
        /// Count checks rely on.
        /// </summary>
        private Dictionary<ElementId, ICollection<ElementId>> GetViewDependencies(Document document)
        {
            var viewDependencyMap = new Dictionary<ElementId, ICollection<ElementId>>();

            foreach (var view in document.GetElementsByAnyOfClasses(typeof(View)).Cast<View>())
            {
                viewDependencyMap.Add(view.Id, view.GetDependentViewIds());
            }

            return viewDependencyMap;
        }

        #endregion
    }
}
