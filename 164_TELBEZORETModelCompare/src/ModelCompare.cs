/*
 * Prepares a comparison of two model datasets: a dialog bound to a Revit document picks the pair
 * along with category, parameter-group and compare options, and the saved extraction settings of
 * both datasets are merged into one filter. BuildCombinedFilter reads the settings XML from the
 * first snapshot row of each dataset. It passes the exclusion lists through CombineLists,
 * intersects the inclusion lists through IntersectFilterLists, and ANDs most include switches.
 * Each point where the two settings disagree, or leave nothing in common, is returned to the
 * caller as a FilterIncompatibility. The constructor resets the static StopRequested flag and sets
 * up row colours and a parallelism cap, and OnProgress raises the Progress event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using TELBEZO.Products.Data;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardDALFile;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DataSetTools;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using Color = System.Drawing.Color;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        /// <summary>
        /// Four alternating background colours, set once in the constructor.
        /// </summary>
        private Color[] rowColors;
        /// <summary>
        /// Caps parallel work so that one processor is left free for the host application.
        /// </summary>
        private ParallelOptions parallelOptions;
        private object firstSyncRoot;
        private object secondSyncRoot;
        /// <summary>
        /// Static, so one flag is shared by every instance; constructing a new ModelCompare clears
        /// it.
        /// </summary>
        internal static bool StopRequested;
        
        internal static string Text1;
        internal static string Text2;
        internal static string Text3;
        internal static string Text4;
        internal static string VariesText;
        internal static string Text5;
        internal static string Text6;
        internal static Color Color1;
        internal static Color Color2;
        internal static string Text7;
        internal static string Text8;
        internal static string Text9;
        internal static string Text10;
        internal static string Text11;
        internal static string Text12;
        internal static double NumericSetting;
        internal static Color Color3;
        internal static Color Color4;
        internal static Color Color5;
        internal static Color Color6;
        internal static Color Color7;
        internal static Color Color8;
        internal static Color Color9;
        
        internal event ProgressEventHandler Progress;
        
        internal ModelCompare()
        {
            rowColors = new Color[] { Color.Silver, Color.LightGray, Color.AliceBlue, Color.White };
            // Uses processor count minus one, floored at one. For example, 8 cores give 7 workers,
            // and a single-core machine gives 1 instead of 0, which ParallelOptions would reject.
            parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1) };
            firstSyncRoot = new object();
            secondSyncRoot = new object();
            // Resets the shared stop flag so a stop request from an earlier run does not cancel
            // the new one.
            ModelCompare.StopRequested = false;
        }
        
        /// <summary>
        /// Shows the pair-selection dialog and returns true only when the user confirms with OK.
        /// The out values then hold the dialog's choices; otherwise they keep the defaults set
        /// below.
        /// </summary>
        internal bool TryCreateNewPair(Document document, out DashboardDS secondModel, out DashboardDS firstModel, out bool compareOption, out List<BuiltInCategory> includedCategories, out List<BuiltInCategory> excludedCategories, out List<BuiltInParameterGroup> parameterGroups)
        {
            // A null document is rejected before any dialog is shown.
            if (document == null)
                throw new ArgumentNullException(EncodedStrings.Get(4844));
            // Every out parameter gets a default first, so callers receive null lists and false
            // when the user cancels or an exception occurs.
            bool created = false;
            firstModel = null;
            secondModel = null;
            includedCategories = null;
            excludedCategories = null;
            parameterGroups = null;
            compareOption = false;
            try
            {
                NewPairForm pairForm = new NewPairForm(document);
                if (pairForm.ShowDialog() == DialogResult.OK)
                {
                    firstModel = pairForm.FirstModel;
                    secondModel = pairForm.SecondModel;
                    includedCategories = pairForm.IncludedCategories;
                    excludedCategories = pairForm.ExcludedCategories;
                    parameterGroups = pairForm.ParameterGroups;
                    compareOption = pairForm.CompareOption;
                    // The form is read completely before it is disposed, because the out values
                    // come from its properties.
                    pairForm.Dispose();
                    pairForm = null;
                    created = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the dialog is reported through the shared
                // exception handler and turned into a false result rather than thrown.
                created = false;
                Common.HandleException(ex, EncodedStrings.Get(5936), null);
            }
            return created;
        }
        
        /// <summary>
        /// Merges the extraction settings of two datasets into one filter so both sides are
        /// compared on the same terms. Incompatibilities are reported through the out list instead
        /// of by throwing.
        /// </summary>
        internal DashboardDSFilter BuildCombinedFilter(DashboardDS first, DashboardDS second, out List<FilterIncompatibility> incompatibilities)
        {
        
	        // First() throws InvalidOperationException if a dataset has no snapshot rows, so both
	        // datasets must each hold at least one snapshot.
	        GetProjectDataFilters firstFilters = GetProjectDataFilters.FromXML(first.ProjectFileSnapshot.First().Settings);
	        GetProjectDataFilters secondFilters = GetProjectDataFilters.FromXML(second.ProjectFileSnapshot.First().Settings);
	        DashboardDSFilter filter = new DashboardDSFilter();
	        incompatibilities = new List<FilterIncompatibility>();
	        // Exclusion lists go through CombineLists, while the name and category inclusion lists
	        // below are intersected.
	        filter.ExcludeBuiltInParametersByBuiltInCategories = CombineLists(firstFilters.ExcludeBuiltInParametersByBuiltInCategories, secondFilters.ExcludeBuiltInParametersByBuiltInCategories);
	        filter.ExcludeVirtualParametersByBuiltInCategories = CombineLists(firstFilters.ExcludeVirtualParametersByBuiltInCategories, secondFilters.ExcludeVirtualParametersByBuiltInCategories);
	        // The out flag records whether either side filtered at all, which tells "no filter"
	        // apart from "filters with no overlap".
	        filter.FilterParametersByName = IntersectFilterLists(firstFilters.FilterParametersByName, secondFilters.FilterParametersByName, out filter.HasParameterNameFilter);
	        filter.FilterVirtualParametersByName = IntersectFilterLists(firstFilters.FilterVirtualParametersByName, secondFilters.FilterVirtualParametersByName, out filter.HasVirtualParameterNameFilter);
	        filter.FilterProjectFamiliesByBuiltInCategories = IntersectFilterLists(firstFilters.FilterProjectFamiliesByBuiltInCategories, secondFilters.FilterProjectFamiliesByBuiltInCategories, out filter.HasBuiltInCategoryFilter);
	        // Both sides filtered by built-in category, but the intersection is empty, so the
	        // combined filter would match nothing.
	        if (filter.HasBuiltInCategoryFilter && filter.FilterProjectFamiliesByBuiltInCategories.Count == 0)
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(5998), false));
	        }
	        filter.FilterProjectFamiliesByVirtualCategories = IntersectFilterLists(firstFilters.FilterProjectFamiliesByVirtualCategories, secondFilters.FilterProjectFamiliesByVirtualCategories, out filter.HasVirtualCategoryFilter);
	        if (filter.HasVirtualCategoryFilter && filter.FilterProjectFamiliesByVirtualCategories.Count == 0)
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(6150), false));
	        }
	        // A side counts as using level filtering only when it has level names and also
	        // includes project levels.
	        bool firstUsesLevels = firstFilters.FilterProjectFamiliesByLevelNames != null && firstFilters.FilterProjectFamiliesByLevelNames.Count > 0 && firstFilters.IncludeProjectLevels;
	        bool secondUses = secondFilters.FilterProjectFamiliesByLevelNames != null && secondFilters.FilterProjectFamiliesByLevelNames.Count > 0 && secondFilters.IncludeProjectLevels;
	        if (firstUsesLevels != secondUses)
	        {
		        // In this check, and in the phase, view and design-option checks below, the flag
		        // passed is true when only one side uses that kind of filter. The checks for empty
		        // or varying combined values pass false.
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(6318), true));
	        }
	        filter.FilterProjectFamiliesByLevelNames = IntersectFilterLists(firstFilters.FilterProjectFamiliesByLevelNames, secondFilters.FilterProjectFamiliesByLevelNames, out filter.HasLevelNameFilter);
	        // Levels are included only if both settings ask for them and both datasets actually
	        // contain level rows.
	        filter.IncludeProjectLevels = firstFilters.IncludeProjectLevels && first.ProjectLevel.Count > 0 && secondFilters.IncludeProjectLevels && second.ProjectLevel.Count > 0;
	        if (filter.HasLevelNameFilter && filter.FilterProjectFamiliesByLevelNames.Count == 0)
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(6432), false));
	        }
	        if (filter.HasLevelNameFilter && !filter.IncludeProjectLevels)
	        {
		        // A level-name filter with no level data on both sides cannot be applied.
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(6576), false));
	        }
	        // Phase use needs IncludeProjectPhases plus at least one of the created, demolished or
	        // existed phase names. The second side reuses the secondUses variable.
	        bool firstUsesPhases = firstFilters.IncludeProjectPhases && (!String.IsNullOrEmpty(firstFilters.FilterProjectFamiliesByPhaseCreatedName) || !String.IsNullOrEmpty(firstFilters.FilterProjectFamiliesByPhaseDemolishedName) || !String.IsNullOrEmpty(firstFilters.FilterProjectFamiliesByPhaseExistedName));
	        secondUses = secondFilters.IncludeProjectPhases && (!String.IsNullOrEmpty(secondFilters.FilterProjectFamiliesByPhaseCreatedName) || !String.IsNullOrEmpty(secondFilters.FilterProjectFamiliesByPhaseDemolishedName) || !String.IsNullOrEmpty(secondFilters.FilterProjectFamiliesByPhaseExistedName));
	        if (firstUsesPhases != secondUses)
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(6814), true));
	        }
	        filter.FilterProjectFamiliesByPhaseCreatedName = CombineValues(firstFilters.FilterProjectFamiliesByPhaseCreatedName, secondFilters.FilterProjectFamiliesByPhaseCreatedName);
	        filter.FilterProjectFamiliesByPhaseDemolishedName = CombineValues(firstFilters.FilterProjectFamiliesByPhaseDemolishedName, secondFilters.FilterProjectFamiliesByPhaseDemolishedName);
	        // The existed phase name is formatted from both sides' values whenever either one is
	        // set. When both are empty it becomes an empty string.
	        if (!String.IsNullOrEmpty(firstFilters.FilterProjectFamiliesByPhaseExistedName) || !String.IsNullOrEmpty(secondFilters.FilterProjectFamiliesByPhaseExistedName))
	        {
		        filter.FilterProjectFamiliesByPhaseExistedName = String.Format(EncodedStrings.Get(6928), firstFilters.FilterProjectFamiliesByPhaseExistedName, secondFilters.FilterProjectFamiliesByPhaseExistedName);
	        }
	        else
	        {
		        filter.FilterProjectFamiliesByPhaseExistedName = string.Empty;
	        }
	        // Phases are included only when both settings ask for them and both datasets hold
	        // phase rows.
	        filter.IncludeProjectPhases = firstFilters.IncludeProjectPhases && first.ProjectPhase.Count > 0 && secondFilters.IncludeProjectPhases && second.ProjectPhase.Count > 0;
	        if (!filter.IncludeProjectPhases)
	        {
		        // Phase names were given, but the phase data needed to apply them is missing on at
		        // least one side.
		        if (!String.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseCreatedName) || !String.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseDemolishedName) || !String.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseExistedName))
		        {
			        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(6946), false));
		        }
	        }
	        // A combined created-phase name equal to VariesText is reported as an incompatibility,
	        // and the demolished name is checked the same way below.
	        if (string.Equals(filter.FilterProjectFamiliesByPhaseCreatedName, VariesText))
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(7184), false));
	        }
	        if (string.Equals(filter.FilterProjectFamiliesByPhaseDemolishedName, VariesText))
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(7296), false));
	        }
	        // A side counts as using view filtering when IncludeProjectViews is on and it names a
	        // view title, a view element id, or the active view.
	        bool firstUsesViews = firstFilters.IncludeProjectViews && (!String.IsNullOrEmpty(firstFilters.FilterProjectFamiliesByViewTitle) || firstFilters.FilterProjectFamiliesByViewElementID.HasValue || firstFilters.FilterProjectFamiliesOnlyOnTheActiveView);
	        bool secondUsesViews = secondFilters.IncludeProjectViews && (!String.IsNullOrEmpty(secondFilters.FilterProjectFamiliesByViewTitle) || secondFilters.FilterProjectFamiliesByViewElementID.HasValue || secondFilters.FilterProjectFamiliesOnlyOnTheActiveView);
	        secondUses = secondUsesViews;
	        if (firstUsesViews != secondUses)
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(7414), true));
	        }
	        // Each active-view flag is replaced by the active view name stored in that side's
	        // snapshot, so the view can be matched by title afterwards. This changes the parsed
	        // filter objects after the mismatch check above has already read the original flags.
	        if (firstFilters.FilterProjectFamiliesOnlyOnTheActiveView)
	        {
		        firstFilters.FilterProjectFamiliesOnlyOnTheActiveView = false;
		        firstFilters.FilterProjectFamiliesByViewTitle = first.ProjectFileSnapshot.First().ActiveViewName;
	        }
	        if (secondFilters.FilterProjectFamiliesOnlyOnTheActiveView)
	        {
		        secondFilters.FilterProjectFamiliesOnlyOnTheActiveView = false;
		        secondFilters.FilterProjectFamiliesByViewTitle = second.ProjectFileSnapshot.First().ActiveViewName;
	        }
	        // Both flags have just been cleared where set, so this OR is false, and any
	        // active-view restriction reaches the combined filter as a view title.
	        filter.FilterProjectFamiliesOnlyOnTheActiveView = (firstFilters.FilterProjectFamiliesOnlyOnTheActiveView || secondFilters.FilterProjectFamiliesOnlyOnTheActiveView);
	        filter.FilterProjectFamiliesByViewElementID = CombineValues(firstFilters.FilterProjectFamiliesByViewElementID, secondFilters.FilterProjectFamiliesByViewElementID);
	        filter.FilterProjectFamiliesByViewTitle = CombineValues(firstFilters.FilterProjectFamiliesByViewTitle, secondFilters.FilterProjectFamiliesByViewTitle);
	        // Views are included only when both settings ask for them and both datasets hold view
	        // rows.
	        filter.IncludeProjectViews = firstFilters.IncludeProjectViews && first.ProjectView.Count > 0 && secondFilters.IncludeProjectViews && second.ProjectView.Count > 0;
	        // A view id or title was given, but without view data on both sides it cannot be
	        // applied.
	        if (filter.FilterProjectFamiliesByViewElementID.HasValue || !String.IsNullOrEmpty(filter.FilterProjectFamiliesByViewTitle))
	        {
		        if (!filter.IncludeProjectViews)
		        {
			        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(7526), false));
		        }
	        }
	        // A combined view element id of -1 is treated the same way as a varying view title.
	        if (string.Equals(filter.FilterProjectFamiliesByViewTitle, VariesText) || filter.FilterProjectFamiliesByViewElementID == -1)
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(7760), false));
	        }
	        // Differing design-option settings are reported, and the combined filter keeps the
	        // restriction if either side set it.
	        if (firstFilters.FilterProjectFamiliesByDesignOptionIsPrimary != secondFilters.FilterProjectFamiliesByDesignOptionIsPrimary)
	        {
		        incompatibilities.Add(new FilterIncompatibility(EncodedStrings.Get(7844), true));
	        }
	        filter.FilterProjectFamiliesByDesignOptionIsPrimary = (firstFilters.FilterProjectFamiliesByDesignOptionIsPrimary || secondFilters.FilterProjectFamiliesByDesignOptionIsPrimary);
	        // The remaining include switches are ANDed, so each kind of data is compared only when
	        // both extractions captured it.
	        filter.FindElementsForBuiltInCategories = firstFilters.FindElementsForBuiltInCategories && secondFilters.FindElementsForBuiltInCategories;
	        filter.FindElementsForVirtualCategories = firstFilters.FindElementsForVirtualCategories && secondFilters.FindElementsForVirtualCategories;
	        filter.IncludeAllVirtualParameterValues = firstFilters.IncludeAllVirtualParameterValues && secondFilters.IncludeAllVirtualParameterValues;
	        filter.IncludeLastPhaseParameterValueAsInstanceValue = (firstFilters.IncludeLastPhaseParameterValueAsInstanceValue == secondFilters.IncludeLastPhaseParameterValueAsInstanceValue);
	        filter.IncludeProjectFamilyDefinitions = firstFilters.IncludeProjectFamilyDefinitions && secondFilters.IncludeProjectFamilyDefinitions;
	        filter.IncludeProjectFamilyInstanceParameterValues = firstFilters.IncludeProjectFamilyInstanceParameterValues && secondFilters.IncludeProjectFamilyInstanceParameterValues;
	        filter.IncludeProjectFamilyInstances = firstFilters.IncludeProjectFamilyInstances && secondFilters.IncludeProjectFamilyInstances;
	        filter.IncludeProjectFamilyParameterDefinitions = firstFilters.IncludeProjectFamilyParameterDefinitions && secondFilters.IncludeProjectFamilyParameterDefinitions;
	        filter.IncludeProjectFamilyParameterValues = firstFilters.IncludeProjectFamilyParameterValues && secondFilters.IncludeProjectFamilyParameterValues;
	        filter.IncludeProjectFamilyTypeParameterValues = firstFilters.IncludeProjectFamilyTypeParameterValues && secondFilters.IncludeProjectFamilyTypeParameterValues;
	        filter.IncludeProjectFamilyTypes = firstFilters.IncludeProjectFamilyTypes && secondFilters.IncludeProjectFamilyTypes;
	        filter.IncludeProjectGroupInstanceParameterValues = firstFilters.IncludeProjectGroupInstanceParameterValues && secondFilters.IncludeProjectGroupInstanceParameterValues;
	        filter.IncludeProjectGroupInstances = firstFilters.IncludeProjectGroupInstances && secondFilters.IncludeProjectGroupInstances;
	        filter.IncludeProjectGroupParameterDefinitions = firstFilters.IncludeProjectGroupParameterDefinitions && secondFilters.IncludeProjectGroupParameterDefinitions;
	        filter.IncludeProjectGroupTypes = firstFilters.IncludeProjectGroupTypes && secondFilters.IncludeProjectGroupTypes;
	        filter.IncludeProjectInfoParameters = firstFilters.IncludeProjectInfoParameters && secondFilters.IncludeProjectInfoParameters;
	        filter.IncludeProjectKeyScheduleParameterValue = firstFilters.IncludeProjectKeyScheduleParameterValue && secondFilters.IncludeProjectKeyScheduleParameterValue;
	        filter.IncludeProjectLinePatterns = firstFilters.IncludeProjectLinePatterns && secondFilters.IncludeProjectLinePatterns;
	        filter.IncludeProjectLinePatternSegments = firstFilters.IncludeProjectLinePatternSegments && secondFilters.IncludeProjectLinePatternSegments;
	        filter.IncludeProjectLineStyles = firstFilters.IncludeProjectLineStyles && secondFilters.IncludeProjectLineStyles;
	        filter.IncludeProjectParameters = firstFilters.IncludeProjectParameters && secondFilters.IncludeProjectParameters;
	        filter.IncludeProjectScheduleDefinition = firstFilters.IncludeProjectScheduleDefinition && secondFilters.IncludeProjectScheduleDefinition;
	        filter.IncludeProjectScheduleField = firstFilters.IncludeProjectScheduleField && secondFilters.IncludeProjectScheduleField;
	        filter.IncludeProjectScheduleFilter = firstFilters.IncludeProjectScheduleFilter && secondFilters.IncludeProjectScheduleFilter;
	        filter.IncludeProjectScheduleGroup = firstFilters.IncludeProjectScheduleGroup && secondFilters.IncludeProjectScheduleGroup;
	        filter.IncludeProjectSubCategories = firstFilters.IncludeProjectSubCategories && secondFilters.IncludeProjectSubCategories;
	        filter.IncludeProjectWorksets = firstFilters.IncludeProjectWorksets && secondFilters.IncludeProjectWorksets;
	        return filter;
        }
        
        /// <summary>
        /// Returns the inclusion list both sides agree on. If only one side has entries, that list
        /// is returned as is, the same instance and not a copy. If both have entries, only the
        /// shared items are kept. isFiltered is false only when both lists are null or empty, in
        /// which case a new empty list comes back.
        /// </summary>
        private List<T> IntersectFilterLists<T>(List<T> firstList, List<T> secondList, out bool isFiltered)
        {
	        List<T> result = new List<T>();
	        isFiltered = true;
	        if ((firstList == null || firstList.Count == 0) && (secondList == null || secondList.Count == 0))
	        {
		        isFiltered = false;
	        }
	        else if (firstList == null || firstList.Count == 0)
	        {
		        result = secondList;
	        }
	        else if (secondList == null || secondList.Count == 0)
	        {
		        result = firstList;
	        }
	        else
	        {
		        // Intersect uses default equality, drops duplicates and keeps the order of the
		        // first list. For example, {A, B, C} and {B, C, D} give {B, C}, while {A} and {D}
		        // give an empty list with isFiltered still true, which the caller reports.
		        result = firstList.Intersect(secondList).ToList<T>();
	        }
	        return result;
        }
        
        /// <summary>
        /// Raises Progress only when at least one handler is attached, because invoking a null
        /// event delegate would throw.
        /// </summary>
        protected virtual void OnProgress(ProgressEventArgs e)
        {
	        if (Progress != null)
	        {
		        Progress(this, e);
	        }
        }
    }
    
}
