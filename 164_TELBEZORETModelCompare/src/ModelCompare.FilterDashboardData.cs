/*
 * Trims a DashboardDS data set in place according to a DashboardDSFilter, taking the first
 * ProjectFileSnapshot row as the snapshot that most row queries are scoped to. Each filter option
 * is checked in a fixed sequence. Some steps pick rows and hand them to RemoveRows, some clear a
 * whole table, and some null out reference columns on family instance rows before clearing the
 * table those columns point at. Because the steps run in order, rows dropped by an earlier step
 * are not seen by later ones. Nothing is returned; the caller sees the result through the data set
 * it passed in.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.ModelCompare;
using TELBEZO.Util.LoggingTools;

using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.ScheduledTaskTools;
using System.Data;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using System.Runtime.CompilerServices;
using TELBEZO.Licensing.Client;
#endregion

namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FilterDashboardData(DashboardDS dataSet, DashboardDSFilter filter) {
// First() throws InvalidOperationException when ProjectFileSnapshot is empty, so the data set must
// hold at least one snapshot row.
DashboardDS.ProjectFileSnapshotRow snapshot = dataSet.ProjectFileSnapshot.First();
// A null category list skips this step entirely.
if (filter.ExcludeBuiltInParametersByBuiltInCategories != null)
foreach (BuiltInCategory builtInCategory in filter.ExcludeBuiltInParametersByBuiltInCategories) {
DashboardDS.CategoryRow category = dataSet.Category.FindByBuiltInCategory(builtInCategory);var rows = category.GetCategoryBuiltInParameterRows();
RemoveRows(rows);
// Only definitions whose parent project parameter owns exactly one definition row are taken; a
// parameter with definitions under two categories keeps its definition here.
var frows = category.GetProjectFamilyParameterDefinitionRows()
.Where(x =>x.ProjectParameterRowParent.ProjectFamilyParameterDefinitionRows.Count() == 1)
.ToArray();
RemoveRows(frows);
}
if (filter.ExcludeVirtualParametersByBuiltInCategories != null)
foreach (VirtualCategory virtualCategory in filter.ExcludeVirtualParametersByBuiltInCategories) {
// The virtual category enum value is cast to int and used as the Category row ID; unlike the
// built-in case, all of the category's family parameter definitions are taken, not only single
// ones.
DashboardDS.CategoryRow category = dataSet.Category.FindByID((int)virtualCategory);DataRow[] rows = category.GetCategoryBuiltInParameterRows();
RemoveRows(rows);
rows = category.GetProjectFamilyParameterDefinitionRows();
RemoveRows(rows);
}
// Picks definitions whose project parameter has exactly one definition row in the whole data set.
if (filter.ExcludeSingleFamilyParameterDefinitions)
{var rows = dataSet.ProjectFamilyParameterDefinition.GetValidRows(snapshot)
.Where(x =>x.ProjectParameterRowParent.ProjectFamilyParameterDefinitionRows.Count() == 1)
.ToArray();
RemoveRows(rows);
}
// Picks families that own at least one parameter value row.
if (filter.ExcludeProjectFamiliesWithParameterValues)
{var rows = dataSet.ProjectFamily.GetValidRows(snapshot)
.Where(x =>x.ProjectFamilyParameterValueRows.Count() > 0)
.ToArray();
RemoveRows(rows);
}
// Instance rows with no design option, or whose design option is primary, are the ones passed to
// RemoveRows.
if (filter.FilterProjectFamiliesByDesignOptionIsPrimary)
{var rows = dataSet.ProjectFamilyInstance.GetValidRows(snapshot)
.Where(x =>x.IsDesignOptionIdNull() || x.DesignOptionIsPrimary)
.ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectLevels)
{
// Every instance row, in all snapshots, loses its level reference before ProjectLevel is cleared,
// so no instance still refers to a level row that is gone.
foreach (DashboardDS.ProjectFamilyInstanceRow instance in dataSet.ProjectFamilyInstance)
{
instance.SetLevelElementIDNull();
}
dataSet.ProjectLevel.Clear();
}
else
{
if (filter.FilterProjectFamiliesByLevels)
{var levelElementIds = new List<int>();
// Names are matched with case-sensitive ==, only the first matching level is used, and names with
// no match are ignored. Instances with no level, or on one of the matched levels, are passed to
// RemoveRows.
foreach (string levelName in filter.FilterProjectFamiliesByLevelNames)
{var foundRow = dataSet.ProjectLevel.FirstOrDefault(x => x.Name == levelName);if (foundRow != null) { levelElementIds.Add(foundRow.ElementID); }}
var rows = dataSet.ProjectFamilyInstance.GetValidRows(snapshot)
.Where(x =>x.IsLevelElementIDNull() || levelElementIds.Contains(x.LevelElementID))
.ToArray();
RemoveRows(rows);
}
}
if (!filter.IncludeProjectPhases)
{
foreach (DashboardDS.ProjectFamilyInstanceRow instance in dataSet.ProjectFamilyInstance)
{
instance.SetCreatedPhaseIDNull();
instance.SetDemolishedPhaseIDNull();
}
dataSet.ProjectPhase.Clear();
}
else if (!string.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseCreatedName) || !string.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseDemolishedName) || !string.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseExistedName)) {
var extRows = new List<DashboardDS.ProjectFamilyInstanceRow>();
var existedNames = new List<string>();
if (!string.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseExistedName))
{
// The existed name holds colon-separated phase names, and empty pieces are dropped. For example,
// "Existing::New" gives two names, and an instance must span both of them.
var splitNames = filter.FilterProjectFamiliesByPhaseExistedName.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
if (splitNames.Length > 0) { existedNames = splitNames.ToList(); }
}
// An instance whose created phase, demolished phase or existed span matches is kept. Each instance
// that matches none of the three is collected and passed to RemoveRows.
foreach (var r in dataSet.ProjectFamilyInstance.GetValidRows(snapshot)) {
bool usefilter = false;
// Phase names are compared case-insensitively under the invariant culture. The phase is looked up
// by element ID within the current snapshot.
usefilter = usefilter || (!string.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseCreatedName) && !r.IsCreatedPhaseIDNull() &&  String.Equals(dataSet.ProjectPhase.FindByElementIDProjectFileSnapshotID(r.CreatedPhaseID, snapshot.ID).Name, filter.FilterProjectFamiliesByPhaseCreatedName, StringComparison.InvariantCultureIgnoreCase));
usefilter = usefilter || (!string.IsNullOrEmpty(filter.FilterProjectFamiliesByPhaseDemolishedName) && !r.IsDemolishedPhaseIDNull() && String.Equals(dataSet.ProjectPhase.FindByElementIDProjectFileSnapshotID(r.DemolishedPhaseID, snapshot.ID).Name, filter.FilterProjectFamiliesByPhaseDemolishedName, StringComparison.InvariantCultureIgnoreCase));
// The span is the half-open index range [start, end) in ProjectPhase. With no created phase it
// starts at 0, and with no demolished phase it ends at Count. Example: with phases P0..P3, created
// P1 and demolished P3, the indexes 1 and 2 are scanned, so "P2" is found but "P3" is not.
if(!usefilter && existedNames.Count>0) { int startPhaseIndex = 0, endPhaseIndex = dataSet.ProjectPhase.Count; if (!r.IsCreatedPhaseIDNull()) { startPhaseIndex = dataSet.ProjectPhase.FindIndexByElementID(r.CreatedPhaseID, snapshot); }  if (!r.IsDemolishedPhaseIDNull()) { endPhaseIndex = dataSet.ProjectPhase.FindIndexByElementID(r.DemolishedPhaseID, snapshot); }
// phasecheck stays true only if every existed name is found inside the span.
bool phasecheck = true; foreach (string sphc in existedNames) { bool found = false; for (int ndx = startPhaseIndex; ndx < endPhaseIndex; ndx++) { if (String.Equals(sphc, dataSet.ProjectPhase[ndx].Name, StringComparison.InvariantCultureIgnoreCase)) { found = true; break; } } phasecheck = phasecheck && found; }
usefilter = usefilter || phasecheck; }
if (!usefilter) { extRows.Add(r); } }
var rows = extRows.ToArray();
RemoveRows(rows);
}
// This follows the level pattern: owner view references are nulled on all instances before
// ProjectView is cleared.
if (!filter.IncludeProjectViews) {
foreach (DashboardDS.ProjectFamilyInstanceRow instance in dataSet.ProjectFamilyInstance) {
instance.SetOwnerViewElementIDNull();
}
dataSet.ProjectView.Clear();
} else {
if (filter.FilterProjectFamiliesByViewElementID != null ||
!string.IsNullOrEmpty(filter.FilterProjectFamiliesByViewTitle) ||
filter.FilterProjectFamiliesOnlyOnTheActiveView) {
// Only non-null IDs are ever added. Instances with no owner view map to null, which never matches,
// so they are never picked here.
var viewElementIds = new List<int?>();
if (filter.FilterProjectFamiliesByViewElementID != null) {
viewElementIds.Add(filter.FilterProjectFamiliesByViewElementID);
}
if (!string.IsNullOrEmpty(filter.FilterProjectFamiliesByViewTitle)) {
// Title matching is exact and case-sensitive, and several views may share a title, so this can add
// more than one ID.
viewElementIds.AddRange(dataSet.ProjectView.Where(x => x.Title == filter.FilterProjectFamiliesByViewTitle).Select(x => (int?)x.ElementID));
}
if (filter.FilterProjectFamiliesOnlyOnTheActiveView) {
// Only the first view flagged active is used; if none is active, nothing is added.
var foundRow = dataSet.ProjectView.FirstOrDefault(x => x.IsActive);
if (foundRow != null) {
viewElementIds.Add((int?)foundRow.ElementID);
}
}
var rows = dataSet.ProjectFamilyInstance.GetValidRows(snapshot)
.Where(x => viewElementIds.Contains(x.IsOwnerViewElementIDNull() ? (int?)null : x.OwnerViewElementID)).ToArray();
RemoveRows(rows);
}
}
// Each nullable flag is tested for null before it is read, because typed DataSet getters throw
// StrongTypingException on DBNull.
if (filter.ExcludeInPlacePartAndSchematicFamilies)
{var rows = dataSet.ProjectFamily.GetValidRows(snapshot)
.Where(x =>(!x.IsIsInPlaceNull() && x.IsInPlace) || (!x.IsTelbezoIsPartNull() && x.TelbezoIsPart) || (!x.IsTelbezoIsSchematicNull() && x.TelbezoIsSchematic))
.ToArray();
RemoveRows(rows);
}
if (filter.ExcludeParametersHiddenFromSchedules)
{var rows = dataSet.ProjectFamilyParameterDefinition.GetValidRows(snapshot)
.Where(x =>x.ProjectParameterRowParent.IsBuiltInParameterRowParentNull() && !x.ProjectParameterRowParent.IsExcludeFromSchedulesNull() && true == x.ProjectParameterRowParent.ExcludeFromSchedules)
.ToArray();
RemoveRows(rows);
}
if (!filter.FindElementsForBuiltInCategories)
{var rows = dataSet.Category.GetValidRows()
.Where(x =>!x.IsBuiltInCategoryNull() && x.BuiltInCategory != BuiltInCategory.INVALID)
.ToArray();
RemoveRows(rows);
}
if (!filter.FindElementsForVirtualCategories)
{var rows = dataSet.Category.GetValidRows()
.Where(x =>!x.IsVirtualCategoryNull() && x.VirtualCategory != 0)
.ToArray();
RemoveRows(rows);
}
#region Project Family Parameter Values
if (!filter.IncludeAllVirtualParameterValues)
{var rows = dataSet.ProjectFamilyParameterValue.GetValidRows(snapshot)
.Where(x =>x.IsValueNull() && x.ProjectParameterRowParent.IsCategoryNameNull() && x.ProjectParameterRowParent.IsBuiltInParameterRowParentNull())
.ToArray();
RemoveRows(rows);
}
if (!filter.IncludeAllVirtualParameterValues)
{var rows = dataSet.ProjectFamilyTypeParameterValue.GetValidRows(snapshot)
.Where(x =>x.IsValueNull() && x.ProjectParameterRowParent.IsCategoryNameNull() && x.ProjectParameterRowParent.IsBuiltInParameterRowParentNull())
.ToArray();
RemoveRows(rows);
}
if (!filter.IncludeAllVirtualParameterValues)
{var rows = dataSet.ProjectFamilyInstanceParameterValue.GetValidRows(snapshot)
.Where(x =>x.IsValueNull() && x.ProjectParameterRowParent.IsCategoryNameNull() && x.ProjectParameterRowParent.IsBuiltInParameterRowParentNull())
.ToArray();
RemoveRows(rows);
}
#endregion
// Instance parameter values survive only if both this flag and
// IncludeProjectFamilyInstanceParameterValues are true, since either one being false clears the
// table.
if (!filter.IncludeLastPhaseParameterValueAsInstanceValue) {dataSet.ProjectFamilyInstanceParameterValue.Clear();}
if (!filter.IncludeProjectFamilyDefinitions)
{var rows = dataSet.ProjectFamily.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectFamilyInstanceParameterValues) {dataSet.ProjectFamilyInstanceParameterValue.Clear();}
if (!filter.IncludeProjectFamilyInstances)
{var rows = dataSet.ProjectFamilyInstance.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectFamilyParameterDefinitions)
{var rows = dataSet.ProjectFamilyParameterDefinition.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectFamilyParameterValues) {dataSet.ProjectFamilyParameterValue.Clear();}
if (!filter.IncludeProjectFamilyTypeParameterValues) {dataSet.ProjectFamilyTypeParameterValue.Clear();}
if (!filter.IncludeProjectFamilyTypes)
{var rows = dataSet.ProjectFamilyType.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectGroupInstanceParameterValues) {dataSet.ProjectGroupInstanceParameterValue.Clear();}
// Group, line pattern and schedule tables are queried without the snapshot argument, unlike the
// family and parameter tables.
if (!filter.IncludeProjectGroupInstances) {
var rows = dataSet.ProjectGroupInstance.GetValidRows().ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectGroupParameterDefinitions)
{var rows = dataSet.ProjectGroupParameterDefinition.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectGroupTypes)
{var rows = dataSet.ProjectGroupType.GetValidRows().ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectInfoParameters) {dataSet.ProjectInfoParameter.Clear();}
if (!filter.IncludeProjectKeyScheduleParameterValue) {dataSet.ProjectKeyScheduleFieldValue.Clear();}
if (!filter.IncludeProjectLinePatterns)
{var rows = dataSet.ProjectLinePattern.GetValidRows().ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectLinePatternSegments) {dataSet.ProjectLinePatternSegment.Clear();}
if (!filter.IncludeProjectLineStyles) {dataSet.ProjectLineStyle.Clear();}
if (!filter.IncludeProjectParameters)
{var rows = dataSet.ProjectParameter.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectPhases)
{var rows = dataSet.ProjectPhase.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectScheduleDefinition)
{var rows = dataSet.ProjectScheduleDefinition.GetValidRows().ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectScheduleField)
{var rows = dataSet.ProjectScheduleField.GetValidRows().ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectScheduleFilter) {dataSet.ProjectScheduleFilter.Clear();}
if (!filter.IncludeProjectScheduleGroup) {dataSet.ProjectScheduleGroup.Clear();}
if (!filter.IncludeProjectSubCategories)
{var rows = dataSet.ProjectSubCategory.GetValidRows(snapshot).ToArray();
RemoveRows(rows);
}
if (!filter.IncludeProjectWorksets) {
// The workset with ID 0 in this snapshot serves as the default. If it is missing, it is added with
// WorksetKind row 3.
DashboardDS.ProjectWorksetRow defaultWorkset = dataSet.ProjectWorkset.FindByIDProjectFileSnapshotID(0, snapshot.ID);
if (defaultWorkset == null) {
defaultWorkset = dataSet.ProjectWorkset.AddProjectWorksetRow(0, snapshot, "DefaultWorkset", dataSet.WorksetKind.FindByID(3), "DefaultWorkset", true, true, true, true, "");
}
// Valid instances are moved onto the default workset before the other worksets are removed, so
// none still points at a removed workset row.
foreach (DashboardDS.ProjectFamilyInstanceRow instance in dataSet.ProjectFamilyInstance.GetValidRows(snapshot)) {
instance.ProjectWorksetRowParent = defaultWorkset;
}
// Every other workset of this snapshot is removed; the default row and other snapshots' worksets
// are kept.
var rows = dataSet.ProjectWorkset.Where(x => x != defaultWorkset && x.ProjectFileSnapshotID == snapshot.ID).ToArray();
RemoveRows(rows);
}
		}
   }
}
