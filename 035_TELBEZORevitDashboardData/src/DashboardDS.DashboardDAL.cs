// Written from the callers (TELBEZO.Revit.DashboardDAL's table functions): the DashboardDS members they call in
// forms no piece holds: the Add...Row argument lists they write rows with, look-ups by 64-bit element ids (the DAL
// keeps Revit's 64-bit ids; the tables keep 32-bit ones), FindByID with a fallback, the virtual constants rows, the
// look-ups by name and symbol, and the columns they write that the tables lack (added when a table ends its
// initialisation, as the other partial pieces do). Arguments "-1"/int.MinValue/double.MinValue and null stand for
// "no value"; the callers null those columns after adding the row.
namespace TELBEZO.Revit.DashboardData {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    public partial class DashboardDS {
        /// <summary>Name of the workset rows of elements of a model that is not workshared are kept under.</summary>
        public static class DefaultWorkset {
            public const string DEFAULT_WORKSET_NAME = "Workset1";
        }

        /// <summary>TypeIds of the virtual constants rows: no spec or group (an empty id) and the spec of a family type parameter.</summary>
        public const string VirtualInvalidTypeId = "";
        public const string VirtualFamilyTypeSpecTypeId = "autodesk.revit.category.family";

        internal static void AddColumns(DataTable table, Type type, params string[] names) {
            foreach (string name in names) {
                if (!table.Columns.Contains(name)) { table.Columns.Add(new DataColumn(name, type, null, MappingType.Element)); }
            }
        }

        /// <summary>Sets a column, keeping DBNull for null.</summary>
        internal static void Set(DataRow row, string column, object value) {
            row[column] = value ?? Convert.DBNull;
        }

        internal static T Get<T>(DataRow row, string column) {
            return ColumnValue<T>(row, row.Table.Columns[column]);
        }

        /// <summary>The ID (key) of a constants row, or null.</summary>
        internal static object IdOf(DataRow row) {
            return row == null ? null : row[row.Table.PrimaryKey[0]];
        }

        internal static int ToInt32(long value) {
            return value < int.MinValue || value > int.MaxValue ? int.MinValue : (int)value;
        }

        // ---- constants tables -------------------------------------------------------------------------------------

        public partial class CategoryDataTable {
            public CategoryRow FindByID(int ID, bool returnNullIfNotFound) {
                CategoryRow row = FindByID(ID);
                return row == null && !returnNullIfNotFound ? FindByID(-1) : row;
            }
            /// <summary>A category row as the DAL adds one for a category of the document: id, enum name, display name and its kinds.</summary>
            public CategoryRow AddCategoryRow(int ID, string EnumName, string DisplayName, bool IsModelCategory, bool IsObsolete, bool IsAnnotationCategory, bool IsFamilyFileCreatable, bool IsAnalyticalCategory) {
                CategoryRow row = NewCategoryRow();
                row.ID = ID; row.EnumName = EnumName; row.DisplayName = DisplayName;
                row["IsObsolete"] = IsObsolete; row["IsFamilyFileCreatable"] = IsFamilyFileCreatable;
                Rows.Add(row);
                return row;
            }
        }
        public partial class StorageTypeDataTable {
            public override void EndInit() { AddStringColumns(this, "EnumName", "DisplayName"); base.EndInit(); }
            public StorageTypeRow FindByID(int ID, bool returnNullIfNotFound) {
                StorageTypeRow row = FindByID(ID);
                return row == null && !returnNullIfNotFound ? FindByID(-1) : row;
            }
        }
        public partial class DisplayUnitTypeDataTable {
            public DisplayUnitTypeRow FindByID(int ID, bool returnNullIfNotFound) {
                DisplayUnitTypeRow row = FindByID(ID);
                return row == null && !returnNullIfNotFound ? FindByID(-1) : row;
            }
        }
        public partial class ParameterTypeDataTable {
            public ParameterTypeRow FindByID(int ID, bool returnNullIfNotFound) {
                ParameterTypeRow row = FindByID(ID);
                return row == null && !returnNullIfNotFound ? FindByID(-1) : row;
            }
        }
        public partial class PathTypeDataTable {
            public override void EndInit() { AddStringColumns(this, "EnumName", "DisplayName"); base.EndInit(); }
        }
        public partial class PathTypeRow {
            public string DisplayName { get { return Get<string>(this, "DisplayName"); } set { this["DisplayName"] = value; } }
        }
        public partial class LinkedFileStatusDataTable {
            public override void EndInit() { AddStringColumns(this, "EnumName", "DisplayName"); base.EndInit(); }
        }
        public partial class LinkedFileStatusRow {
            public string DisplayName { get { return Get<string>(this, "DisplayName"); } set { this["DisplayName"] = value; } }
        }
        public partial class ExternalFileReferenceTypeDataTable {
            public override void EndInit() { AddStringColumns(this, "EnumName", "DisplayName"); base.EndInit(); }
        }
        public partial class ExternalFileReferenceTypeRow {
            public string DisplayName { get { return Get<string>(this, "DisplayName"); } set { this["DisplayName"] = value; } }
        }
        public partial class WorksetKindDataTable {
            public override void EndInit() { AddStringColumns(this, "EnumName", "DisplayName"); base.EndInit(); }
        }
        public partial class WarningSeverityDataTable {
            public override void EndInit() { AddStringColumns(this, "EnumName", "DisplayName"); base.EndInit(); }
        }
        public partial class ModelUpdatesStatusDataTable {
            public override void EndInit() { AddStringColumns(this, "EnumName", "DisplayName"); base.EndInit(); }
        }
        public partial class SpecTypeIdDataTable {
            /// <summary>The virtual row standing for "no spec" (added when the constants lack it).</summary>
            public SpecTypeIdRow GetVirtualInvalidSpecTypeIdRow() { return FindOrAdd(VirtualInvalidTypeId, "Invalid"); }
            /// <summary>The virtual row standing for the spec of family type parameters (their spec is a category).</summary>
            public SpecTypeIdRow GetVirtualFamilyTypeSpecTypeIdRow() { return FindOrAdd(VirtualFamilyTypeSpecTypeId, "Family Type"); }
            private SpecTypeIdRow FindOrAdd(string typeId, string displayName) {
                SpecTypeIdRow row = FindByTypeId(typeId);
                if (row == null) {
                    row = NewSpecTypeIdRow();
                    row.TypeId = typeId; row.DisplayName = displayName; row.IsMeasurable = false;
                    Rows.Add(row);
                }
                return row;
            }
        }
        public partial class SpecTypeIdRow {
            /// <summary>The unit symbols of the spec, through its units.</summary>
            public List<SymbolTypeIdRow> GetSymbolTypeIdRows() {
                List<SymbolTypeIdRow> rows = new List<SymbolTypeIdRow>();
                foreach (UnitTypeIdRow unit in GetUnitTypeIdRows()) {
                    foreach (SymbolTypeIdRow symbol in unit.GetSymbolTypeIdRows()) {
                        if (!rows.Contains(symbol)) { rows.Add(symbol); }
                    }
                }
                return rows;
            }
        }
        public partial class GroupTypeIdDataTable {
            /// <summary>The virtual row standing for "no group" (added when the constants lack it).</summary>
            public GroupTypeIdRow GetVirtualInvalidGroupTypeIdRow() {
                GroupTypeIdRow row = FindByTypeId(VirtualInvalidTypeId);
                if (row == null) {
                    row = NewGroupTypeIdRow();
                    row.TypeId = VirtualInvalidTypeId; row.LegacyBuiltInParameterGroupEnumValue = -1;
                    Rows.Add(row);
                }
                return row;
            }
        }
        public partial class ParameterTypeIdRow {
            public string DisplayName { get { return (string)ExtraColumnValue(this, "DisplayName"); } set { SetExtraColumnValue(this, "DisplayName", typeof(string), value); } }
            public int LegacyBuiltInParameterEnumValue { get { return Get<int>(this, "LegacyBuiltInParameterEnumValue"); } set { this["LegacyBuiltInParameterEnumValue"] = value; } }
            public bool IsLegacyBuiltInParameterEnumValueNull() { return IsNull("LegacyBuiltInParameterEnumValue"); }
        }
        public partial class SymbolTypeIdDataTable {
            /// <summary>The first symbol row showing this text.</summary>
            public SymbolTypeIdRow FindByUnitSymbol(string unitSymbol) {
                return this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && !r.IsSymbolNull() && r.Symbol == unitSymbol);
            }
        }
        public partial class UnitTypeIdRow {
            /// <summary>The key a unit (a Revit ForgeTypeId, whose text is its type id) is kept under: its type id without the version.</summary>
            public static string ToDataRowUnitTypeID(object unitTypeId) {
                return unitTypeId == null ? null : ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId.ToString());
            }
        }

        // ---- project file and snapshot ----------------------------------------------------------------------------

        public partial class ProjectFileDataTable {
            public override void EndInit() {
                AddStringColumns(this, "FileName", "LocalModelPath");
                AddBoolColumns(this, "IsLastSaveAsCentral");
                base.EndInit();
            }
            public ProjectFileRow AddProjectFileRow(Guid ID, string RootlessPathToFile, string LastFilePathRoot, byte[] LastPreviewImagePNGBytes, decimal LastSavedWithRevitVersion, string FileName, bool IsLastSaveAsCentral, string RevitServerName, ProjectRow parentProjectRow, string LocalModelPath) {
                ProjectFileRow row = NewProjectFileRow();
                row.ID = ID; row.RootlessPathToFile = RootlessPathToFile; row.LastFilePathRoot = LastFilePathRoot;
                Set(row, "LastPreviewImagePNGBytes", LastPreviewImagePNGBytes); row.LastSavedWithRevitVersion = LastSavedWithRevitVersion;
                Set(row, "FileName", FileName); row["IsLastSaveAsCentral"] = IsLastSaveAsCentral; Set(row, "RevitServerName", RevitServerName);
                if (parentProjectRow != null) { row.ProjectID = parentProjectRow.ID; }
                Set(row, "LocalModelPath", LocalModelPath);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFileRow {
            public string FileName { get { return Get<string>(this, "FileName"); } set { this["FileName"] = value; } }
        }

        // ---- families, types and instances ------------------------------------------------------------------------

        public partial class ProjectFamilyDataTable {
            public ProjectFamilyRow FindByElementIDProjectFileSnapshotID(long ElementID, Guid ProjectFileSnapshotID) { return FindByElementIDProjectFileSnapshotID(ToInt32(ElementID), ProjectFileSnapshotID); }
            /// <summary>A family row; a virtual family is told by its types (ProjectFamilyRow.IsVirtualFamily), so that flag is not kept here.</summary>
            public ProjectFamilyRow AddProjectFamilyRow(long ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, CategoryRow parentCategoryRow, bool IsSystemFamily, string Name, bool IsVirtualFamily, string UniqueID) {
                ProjectFamilyRow row = NewProjectFamilyRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID;
                if (parentCategoryRow != null) { row.CategoryID = parentCategoryRow.ID; }
                row.IsSystemFamily = IsSystemFamily; row.Name = Name; row.UniqueID = UniqueID;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFamilyTypeDataTable {
            public ProjectFamilyTypeRow FindByElementIDProjectFileSnapshotID(long ElementID, Guid ProjectFileSnapshotID) { return FindByElementIDProjectFileSnapshotID(ToInt32(ElementID), ProjectFileSnapshotID); }
            public ProjectFamilyTypeRow AddProjectFamilyTypeRow(long ElementID, Guid ProjectFileSnapshotID, long ProjectFamilyElementID, bool IsSystemFamilyType, string Name, bool IsVirtualFamilyType, string UniqueID) {
                ProjectFamilyTypeRow row = NewProjectFamilyTypeRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.ProjectFamilyElementID = ToInt32(ProjectFamilyElementID);
                row.IsSystemFamilyType = IsSystemFamilyType; row.Name = Name; row.IsVirtualFamilyType = IsVirtualFamilyType; row.UniqueID = UniqueID;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFamilyInstanceDataTable {
            public override void EndInit() { AddStringColumns(this, "CreatorUserName", "OwnerUserName", "LastChangedByUserName"); base.EndInit(); }
            public ProjectFamilyInstanceRow FindByElementIDProjectFileSnapshotID(long ElementID, Guid ProjectFileSnapshotID) { return FindByElementIDProjectFileSnapshotID(ToInt32(ElementID), ProjectFileSnapshotID); }
            public List<ProjectFamilyInstanceRow> GetValidRows() { return Common.GetValidRows<ProjectFamilyInstanceRow>(this); }
            /// <summary>The rows of one snapshot that are not deleted.</summary>
            public List<ProjectFamilyInstanceRow> GetValidRows(ProjectFileSnapshotRow snapshot) { return GetValidRows().Where(r => r.ProjectFileSnapshotID == snapshot.ID).ToList(); }
            public ProjectFamilyInstanceRow AddProjectFamilyInstanceRow(long ElementID, Guid ProjectFileSnapshotID, long ProjectFamilyTypeElementID, int CreatedPhaseID, int DemolishedPhaseID, bool IsDesignOptionPrimary, int LevelElementID, int OwnerViewElementID, int ProjectWorksetID, string UniqueID, ModelUpdatesStatusRow parentModelUpdatesStatusRow, string CreatorUserName, string OwnerUserName, string LastChangedByUserName) {
                ProjectFamilyInstanceRow row = NewProjectFamilyInstanceRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.ProjectFamilyTypeElementID = ToInt32(ProjectFamilyTypeElementID);
                row.CreatedPhaseID = CreatedPhaseID; row.DemolishedPhaseID = DemolishedPhaseID; row.IsDesignOptionPrimary = IsDesignOptionPrimary;
                row.LevelElementID = LevelElementID; row.OwnerViewElementID = OwnerViewElementID; row.ProjectWorksetID = ProjectWorksetID; row.UniqueID = UniqueID;
                Set(row, "ModelUpdatesStatusID", IdOf(parentModelUpdatesStatusRow));
                Set(row, "CreatorUserName", CreatorUserName); Set(row, "OwnerUserName", OwnerUserName); Set(row, "LastChangedByUserName", LastChangedByUserName);
                Rows.Add(row);
                return row;
            }
        }

        // ---- parameter definitions and values ---------------------------------------------------------------------

        public partial class ProjectFamilyParameterDefinitionDataTable {
            public override void EndInit() { AddStringColumns(this, "Tooltip"); base.EndInit(); }
            public ProjectFamilyParameterDefinitionRow FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(long ElementID, Guid ProjectFileSnapshotID, long ProjectFamilyElementID) {
                return FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(ToInt32(ElementID), ProjectFileSnapshotID, ToInt32(ProjectFamilyElementID));
            }
            /// <summary>
            /// A parameter definition of a family: its kind (instance, read-only, built-in; not a family's own nor
            /// phase-specific, which the DAL sets where it is), shared GUID, built-in and
            /// virtual parameter ids (int.MinValue: none), the category of a family type parameter, tooltip, spec, group
            /// and parameter type id. The other flags the callers pass are not kept.
            /// </summary>
            public ProjectFamilyParameterDefinitionRow AddProjectFamilyParameterDefinitionRow(long ElementID, Guid ProjectFileSnapshotID, long ProjectFamilyElementID, string Name,
                    ParameterGroupRow parentParameterGroupRow, ParameterTypeRow parentParameterTypeRow, StorageTypeRow parentStorageTypeRow, bool IsInstance, bool IsUserModifiable,
                    bool IsReadOnly, bool IsBuiltIn, bool IsShared, bool IsVisible, bool IsSharedParameter, string SharedParameterGUID, int BuiltInParameterID, int VirtualParameterID,
                    CategoryRow parentFamilyTypeParameterCategoryRow, string Tooltip, bool IsUserModifiableParameter, SpecTypeIdRow parentSpecTypeIdRow, GroupTypeIdRow parentGroupTypeIdRow, string ParameterTypeIdTypeID) {
                ProjectFamilyParameterDefinitionRow row = NewProjectFamilyParameterDefinitionRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.ProjectFamilyElementID = ToInt32(ProjectFamilyElementID); row.Name = Name;
                Set(row, "ParameterGroupID", IdOf(parentParameterGroupRow)); Set(row, "ParameterTypeID", IdOf(parentParameterTypeRow)); Set(row, "StorageTypeID", IdOf(parentStorageTypeRow));
                row.IsInstance = IsInstance; row.IsReadOnly = IsReadOnly; row.IsBuiltIn = IsBuiltIn; Set(row, "SharedParameterGUID", SharedParameterGUID);
                row.IsFamily = false; row.IsPhaseSpecific = false;
                Set(row, "BuiltInParameterID", BuiltInParameterID == int.MinValue ? null : (object)BuiltInParameterID);
                Set(row, "VirtualParameterID", VirtualParameterID == int.MinValue ? null : (object)VirtualParameterID);
                Set(row, "FamilyTypeParameterCategoryID", IdOf(parentFamilyTypeParameterCategoryRow)); Set(row, "Tooltip", Tooltip);
                Set(row, "SpecTypeIdTypeId", parentSpecTypeIdRow?.TypeId); Set(row, "GroupTypeIdTypeId", parentGroupTypeIdRow?.TypeId); Set(row, "ParameterTypeIdTypeID", ParameterTypeIdTypeID);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFamilyParameterDefinitionRow {
            /// <summary>A virtual parameter's definition (one the DAL computes) has a virtual parameter id.</summary>
            public bool IsVirtual { get { return !IsVirtualParameterIDNull(); } }
        }
        public partial class ProjectFamilyParameterValueDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayUnitsSymbol"); AddBoolColumns(this, "IsReadOnly"); base.EndInit(); }
            public ProjectFamilyParameterValueRow FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyElementID(long ProjectFamilyParameterDefinitionElementID, Guid ProjectFileSnapshotID, long ProjectFamilyElementID) {
                return FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyElementID(ToInt32(ProjectFamilyParameterDefinitionElementID), ProjectFileSnapshotID, ToInt32(ProjectFamilyElementID));
            }
            /// <summary>A family's value of a parameter (whether it has one is told by its text).</summary>
            public ProjectFamilyParameterValueRow AddProjectFamilyParameterValueRow(long ProjectFamilyParameterDefinitionElementID, Guid ProjectFileSnapshotID, long ProjectFamilyElementID, bool HasValue, bool IsReadOnly,
                    long ValueAsElementID, string ValueAsString, double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow parentUnitSymbolRow, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
                ProjectFamilyParameterValueRow row = NewProjectFamilyParameterValueRow();
                row.ProjectFamilyParameterDefinitionElementID = ToInt32(ProjectFamilyParameterDefinitionElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.ProjectFamilyElementID = ToInt32(ProjectFamilyElementID);
                SetValue(row, IsReadOnly, ValueAsElementID, ValueAsString, ValueInSystemUnits, ValueInDisplayUnits, parentUnitSymbolRow, DisplayUnitsSymbol, DisplayUnitsSymbolIsPrefixed);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFamilyTypeParameterValueDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayUnitsSymbol"); AddBoolColumns(this, "IsReadOnly"); base.EndInit(); }
            public ProjectFamilyTypeParameterValueRow FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyTypeElementID(long ProjectFamilyParameterDefinitionElementID, Guid ProjectFileSnapshotID, long ProjectFamilyTypeElementID) {
                return FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyTypeElementID(ToInt32(ProjectFamilyParameterDefinitionElementID), ProjectFileSnapshotID, ToInt32(ProjectFamilyTypeElementID));
            }
            public ProjectFamilyTypeParameterValueRow AddProjectFamilyTypeParameterValueRow(long ProjectFamilyParameterDefinitionElementID, Guid ProjectFileSnapshotID, long ProjectFamilyTypeElementID, long ProjectFamilyElementID, bool HasValue, bool IsReadOnly,
                    long ValueAsElementID, string ValueAsString, double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow parentUnitSymbolRow, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
                ProjectFamilyTypeParameterValueRow row = NewProjectFamilyTypeParameterValueRow();
                row.ProjectFamilyParameterDefinitionElementID = ToInt32(ProjectFamilyParameterDefinitionElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID;
                row.ProjectFamilyTypeElementID = ToInt32(ProjectFamilyTypeElementID); row.ProjectFamilyElementID = ToInt32(ProjectFamilyElementID);
                SetValue(row, IsReadOnly, ValueAsElementID, ValueAsString, ValueInSystemUnits, ValueInDisplayUnits, parentUnitSymbolRow, DisplayUnitsSymbol, DisplayUnitsSymbolIsPrefixed);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFamilyInstanceParameterValueDataTable {
            public ProjectFamilyInstanceParameterValueRow FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(long ProjectFamilyParameterDefinitionElementID, Guid ProjectFileSnapshotID, long ProjectFamilyInstanceElementID) {
                return FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(ToInt32(ProjectFamilyParameterDefinitionElementID), ProjectFileSnapshotID, ToInt32(ProjectFamilyInstanceElementID));
            }
            public ProjectFamilyInstanceParameterValueRow AddProjectFamilyInstanceParameterValueRow(long ProjectFamilyParameterDefinitionElementID, Guid ProjectFileSnapshotID, long ProjectFamilyInstanceElementID, long ProjectFamilyElementID, bool HasValue, bool IsReadOnly,
                    long ValueAsElementID, string ValueAsString, double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow parentUnitSymbolRow, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
                ProjectFamilyInstanceParameterValueRow row = NewProjectFamilyInstanceParameterValueRow();
                row.ProjectFamilyParameterDefinitionElementID = ToInt32(ProjectFamilyParameterDefinitionElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID;
                row.ProjectFamilyInstanceElementID = ToInt32(ProjectFamilyInstanceElementID); row.ProjectFamilyElementID = ToInt32(ProjectFamilyElementID);
                SetValue(row, IsReadOnly, ValueAsElementID, ValueAsString, ValueInSystemUnits, ValueInDisplayUnits, parentUnitSymbolRow, DisplayUnitsSymbol, DisplayUnitsSymbolIsPrefixed);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFamilyInstanceParameterValueRow {
            public void SetDisplayUnitsSymbolNull() { this["DisplayUnitsSymbol"] = Convert.DBNull; }
        }
        public partial class ProjectFamilyInstancePhaseParameterValueDataTable {
            public ProjectFamilyInstancePhaseParameterValueRow AddProjectFamilyInstancePhaseParameterValueRow(long ProjectFamilyParameterDefinitionElementID, Guid ProjectFileSnapshotID, long ProjectFamilyInstanceElementID, long ProjectPhaseElementID, long ProjectFamilyElementID, bool HasValue, bool IsReadOnly,
                    long ValueAsElementID, string ValueAsString, double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow parentUnitSymbolRow, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
                ProjectFamilyInstancePhaseParameterValueRow row = NewProjectFamilyInstancePhaseParameterValueRow();
                row.ProjectFamilyParameterDefinitionElementID = ToInt32(ProjectFamilyParameterDefinitionElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID;
                row.ProjectFamilyInstanceElementID = ToInt32(ProjectFamilyInstanceElementID); row.ProjectPhaseElementID = ToInt32(ProjectPhaseElementID); row.ProjectFamilyElementID = ToInt32(ProjectFamilyElementID);
                row.ValueAsString = ValueAsString; row.ValueInSystemUnits = ValueInSystemUnits; row.ValueInDisplayUnits = ValueInDisplayUnits;
                Set(row, "DisplayUnitsSymbolID", IdOf(parentUnitSymbolRow)); row.DisplayUnitsSymbolIsPrefixed = DisplayUnitsSymbolIsPrefixed;
                SetExtraColumnValue(row, "IsReadOnly", typeof(bool), IsReadOnly); SetExtraColumnValue(row, "ValueAsElementID", typeof(int), ToInt32(ValueAsElementID));
                SetExtraColumnValue(row, "DisplayUnitsSymbol", typeof(string), DisplayUnitsSymbol);
                Rows.Add(row);
                return row;
            }
        }
        /// <summary>The value columns the three value tables share.</summary>
        internal static void SetValue(DataRow row, bool IsReadOnly, long ValueAsElementID, string ValueAsString, double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow parentUnitSymbolRow, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
            row["IsReadOnly"] = IsReadOnly; row["ValueAsElementID"] = ToInt32(ValueAsElementID); Set(row, "ValueAsString", ValueAsString);
            row["ValueInSystemUnits"] = ValueInSystemUnits; row["ValueInDisplayUnits"] = ValueInDisplayUnits;
            Set(row, "DisplayUnitsSymbolID", IdOf(parentUnitSymbolRow)); Set(row, "DisplayUnitsSymbol", DisplayUnitsSymbol); row["DisplayUnitsSymbolIsPrefixed"] = DisplayUnitsSymbolIsPrefixed;
        }

        // ---- construction layers and dimension segments -----------------------------------------------------------

        public partial class ProjectFamilyTypeConstructionLayerDataTable {
            public override void EndInit() {
                AddColumns(this, typeof(int), "LayerIndex");
                AddBoolColumns(this, "IsCoreBoundary", "LayerCapFlag", "StructuralMaterial", "IsPartOfTheCore");
                AddStringColumns(this, "Function", "MaterialName", "ValueAsString", "DisplayUnitsSymbol", "Notes", "Description");
                AddColumns(this, typeof(double), "ValueInSystemUnits", "ValueInDisplayUnits");
                AddColumns(this, typeof(int), "MaterialElementID");
                base.EndInit();
            }
            /// <summary>A layer of a type's compound structure: its place, function, material, thickness, flags and notes.</summary>
            public ProjectFamilyTypeConstructionLayerRow AddProjectFamilyTypeConstructionLayerRow(long ProjectFamilyTypeElementID, Guid ProjectFileSnapshotID, int LayerIndex, bool IsCoreBoundary, string Function, string MaterialName,
                    double ValueInSystemUnits, double ValueInDisplayUnits, string ValueAsString, string DisplayUnitsSymbol, bool LayerCapFlag, bool StructuralMaterial, bool IsPartOfTheCore, string Notes, int MaterialElementID, string Description) {
                ProjectFamilyTypeConstructionLayerRow row = NewProjectFamilyTypeConstructionLayerRow();
                row.ProjectFamilyTypeElementID = ToInt32(ProjectFamilyTypeElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID;
                row["LayerIndex"] = LayerIndex; row["IsCoreBoundary"] = IsCoreBoundary; Set(row, "Function", Function); Set(row, "MaterialName", MaterialName);
                row["ValueInSystemUnits"] = ValueInSystemUnits; row["ValueInDisplayUnits"] = ValueInDisplayUnits; Set(row, "ValueAsString", ValueAsString); Set(row, "DisplayUnitsSymbol", DisplayUnitsSymbol);
                row["LayerCapFlag"] = LayerCapFlag; row["StructuralMaterial"] = StructuralMaterial; row["IsPartOfTheCore"] = IsPartOfTheCore; Set(row, "Notes", Notes);
                row["MaterialElementID"] = MaterialElementID; Set(row, "Description", Description);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectFamilyInstanceDimensionSegmentDataTable {
            public override void EndInit() {
                AddColumns(this, typeof(int), "SegmentIndex", "SegmentQuantity");
                AddBoolColumns(this, "ValueIsOverridden");
                AddColumns(this, typeof(double), "ValueInSystemUnits", "ValueInDisplayUnits");
                AddStringColumns(this, "DisplayValue", "SystemUnitsSymbol", "ValueOverride", "Above", "Below", "Prefix", "Suffix");
                base.EndInit();
            }
            /// <summary>A segment of a dimension: its place among the segments, value (as measured and shown) and texts.</summary>
            public ProjectFamilyInstanceDimensionSegmentRow AddProjectFamilyInstanceDimensionSegmentRow(long ProjectFamilyInstanceElementID, Guid ProjectFileSnapshotID, int SegmentIndex, int SegmentQuantity, bool ValueIsOverridden,
                    double ValueInSystemUnits, double ValueInDisplayUnits, string DisplayValue, string SystemUnitsSymbol, string ValueOverride, string Above, string Below, string Prefix, string Suffix) {
                ProjectFamilyInstanceDimensionSegmentRow row = NewProjectFamilyInstanceDimensionSegmentRow();
                row.ProjectFamilyInstanceElementID = ToInt32(ProjectFamilyInstanceElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID;
                row["SegmentIndex"] = SegmentIndex; row["SegmentQuantity"] = SegmentQuantity; row["ValueIsOverridden"] = ValueIsOverridden;
                row["ValueInSystemUnits"] = ValueInSystemUnits; row["ValueInDisplayUnits"] = ValueInDisplayUnits; Set(row, "DisplayValue", DisplayValue); Set(row, "SystemUnitsSymbol", SystemUnitsSymbol);
                Set(row, "ValueOverride", ValueOverride); Set(row, "Above", Above); Set(row, "Below", Below); Set(row, "Prefix", Prefix); Set(row, "Suffix", Suffix);
                Rows.Add(row);
                return row;
            }
        }

        // ---- levels, views, phases, worksets, warnings ------------------------------------------------------------

        public partial class ProjectLevelDataTable {
            public ProjectLevelRow AddProjectLevelRow(int ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, double ElevationInFeet, bool Pinned, double ProjectElevationInFeet, string UniqueID) {
                return AddProjectLevelRow(ElementID, parentProjectFileSnapshotRow.ID, Name, ElevationInFeet, Pinned, ProjectElevationInFeet, UniqueID);
            }
        }
        public partial class ProjectViewDataTable {
            public ProjectViewRow AddProjectViewRow(long ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, bool IsActiveView, ViewDetailLevelRow parentViewDetailLevelRow, ViewDisciplineRow parentViewDisciplineRow,
                    DisplayStyleRow parentDisplayStyleRow, long GeneratedByLevelElementID, bool IsAssemblyView, bool IsTemplate, double OriginX, double OriginY, double OriginZ, bool Pinned, bool RevealConstraintsMode,
                    double RightDirectionX, double RightDirectionY, double RightDirectionZ, int Scale, string Title, string UniqueID, double UpDirectionX, double UpDirectionY, double UpDirectionZ,
                    double ViewDirectionX, double ViewDirectionY, double ViewDirectionZ, ViewTypeRow parentViewTypeRow, bool IsOnSheet) {
                ProjectViewRow row = NewProjectViewRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; row.Name = Name; row.IsActiveView = IsActiveView;
                Set(row, "ViewDetailLevelID", IdOf(parentViewDetailLevelRow)); Set(row, "ViewDisciplineID", IdOf(parentViewDisciplineRow)); Set(row, "DisplayStyleID", IdOf(parentDisplayStyleRow));
                row.GeneratedByLevelElementID = ToInt32(GeneratedByLevelElementID); row.IsAssemblyView = IsAssemblyView; row.IsTemplate = IsTemplate;
                row.OriginX = OriginX; row.OriginY = OriginY; row.OriginZ = OriginZ; row.Pinned = Pinned; row.RevealConstraintsMode = RevealConstraintsMode;
                row.RightDirectionX = RightDirectionX; row.RightDirectionY = RightDirectionY; row.RightDirectionZ = RightDirectionZ; row.Scale = Scale;
                Set(row, "Title", Title); Set(row, "UniqueID", UniqueID);
                row.UpDirectionX = UpDirectionX; row.UpDirectionY = UpDirectionY; row.UpDirectionZ = UpDirectionZ;
                row.ViewDirectionX = ViewDirectionX; row.ViewDirectionY = ViewDirectionY; row.ViewDirectionZ = ViewDirectionZ;
                Set(row, "ViewTypeID", IdOf(parentViewTypeRow)); row.IsOnSheet = IsOnSheet;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectPhaseDataTable {
            public override void EndInit() { AddStringColumns(this, "UniqueID"); base.EndInit(); }
            public ProjectPhaseRow AddProjectPhaseRow(int ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, string UniqueID) {
                ProjectPhaseRow row = AddProjectPhaseRow(parentProjectFileSnapshotRow.ID, ElementID, Name);
                Set(row, "UniqueID", UniqueID);
                return row;
            }
            /// <summary>The snapshot's phases, in the order they were read (chronological).</summary>
            private List<ProjectPhaseRow> PhasesOf(ProjectFileSnapshotRow snapshot) {
                return this.Where(r => r.RowState != DataRowState.Deleted && r.ProjectFileSnapshotID == snapshot.ID).ToList();
            }
            public List<ProjectPhaseRow> FindByName(string Name, ProjectFileSnapshotRow snapshot) {
                return PhasesOf(snapshot).Where(r => !r.IsNameNull() && r.Name == Name).ToList();
            }
            /// <summary>The place of the first phase of that name in the snapshot's phase order (-1: none).</summary>
            public int FindFirstIndexByName(string Name, ProjectFileSnapshotRow snapshot) {
                return PhasesOf(snapshot).FindIndex(r => !r.IsNameNull() && r.Name == Name);
            }
            public int FindIndexByElementID(int ElementID, ProjectFileSnapshotRow snapshot) {
                return PhasesOf(snapshot).FindIndex(r => r.ElementID == ElementID);
            }
        }
        public partial class ProjectWorksetDataTable {
            public override void EndInit() {
                AddStringColumns(this, "Name", "Description", "UniqueID");
                AddBoolColumns(this, "IsOpen", "IsDefaultWorkset", "IsEditable", "IsVisibleByDefault");
                base.EndInit();
            }
            public ProjectWorksetRow AddProjectWorksetRow(int ID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, WorksetKindRow parentWorksetKindRow, string Description, bool IsOpen, bool IsDefaultWorkset, bool IsEditable, bool IsVisibleByDefault, string UniqueID) {
                ProjectWorksetRow row = NewProjectWorksetRow();
                row.ID = ID; row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; Set(row, "WorksetKindID", IdOf(parentWorksetKindRow));
                Set(row, "Name", Name); Set(row, "Description", Description); row["IsOpen"] = IsOpen; row["IsDefaultWorkset"] = IsDefaultWorkset;
                row["IsEditable"] = IsEditable; row["IsVisibleByDefault"] = IsVisibleByDefault; Set(row, "UniqueID", UniqueID);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectWorksetRow {
            public string Name { get { return Get<string>(this, "Name"); } set { this["Name"] = value; } }
        }
        public partial class ProjectWarningDataTable {
            public override void EndInit() {
                AddColumns(this, typeof(Guid), "ID", "WarningID");
                AddStringColumns(this, "ElementName");
                base.EndInit();
                // The texts are kept to the lengths the DAL cuts them to.
                DescriptionColumn.MaxLength = 4000;
                DefaultResolutionColumn.MaxLength = 1000;
            }
            /// <summary>A warning on one failing element: its workset, severity, text, the element and its level, and the default resolution.</summary>
            public ProjectWarningRow AddProjectWarningRow(Guid ID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, int ProjectWorksetID, WarningSeverityRow parentWarningSeverityRow, Guid WarningID, string Description,
                    long FailingElementID, string ElementName, long ProjectLevelElementID, string DefaultResolution) {
                ProjectWarningRow row = NewProjectWarningRow();
                row["ID"] = ID; row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; row.ProjectWorksetID = ProjectWorksetID; Set(row, "WarningSeverityID", IdOf(parentWarningSeverityRow));
                // Each failing element of a warning is a row of its own (the warning's id groups them).
                row["WarningID"] = WarningID; row.ElementID = ToInt32(FailingElementID);
                row.Description = Description; Set(row, "ElementName", ElementName);
                row.ProjectLevelElementID = ToInt32(ProjectLevelElementID); row.DefaultResolution = DefaultResolution;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectUnusedItemDataTable {
            public override void EndInit() {
                AddColumns(this, typeof(Guid), "ID");
                AddColumns(this, typeof(int), "ElementID", "CategoryID");
                AddStringColumns(this, "GroupName", "Description");
                base.EndInit();
            }
            /// <summary>An item of the project nothing uses (a revision on no sheet, say): its element, category, group and description.</summary>
            public ProjectUnusedItemRow AddProjectUnusedItemRow(Guid ID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, int ElementID, int CategoryID, string GroupName, string Description) {
                ProjectUnusedItemRow row = NewProjectUnusedItemRow();
                row["ID"] = ID; row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; row["ElementID"] = ElementID; row["CategoryID"] = CategoryID;
                Set(row, "GroupName", GroupName); Set(row, "Description", Description);
                Rows.Add(row);
                return row;
            }
        }

        public partial class ProjectUnusedItemRow {
            public void SetCategoryIDNull() { this["CategoryID"] = Convert.DBNull; }
        }

        // ---- project parameters, schedules, line patterns ---------------------------------------------------------

        public partial class ProjectParameterDataTable {
            public override void EndInit() { AddStringColumns(this, "SharedParameterGUID", "Description"); AddBoolColumns(this, "IsUserModifiable", "IsReadOnly"); base.EndInit(); }
            public ProjectParameterRow FindByElementIDProjectFileSnapshotID(long ElementID, Guid ProjectFileSnapshotID) { return FindByElementIDProjectFileSnapshotID(ToInt32(ElementID), ProjectFileSnapshotID); }
            public ProjectParameterRow AddProjectParameterRow(long ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, string SharedParameterGUID, ParameterGroupRow parentParameterGroupRow, ParameterTypeRow parentParameterTypeRow,
                    bool IsUserModifiable, string Description, bool IsReadOnly, bool IsVisible, bool HasDuplicateName, SpecTypeIdRow parentSpecTypeIdRow, GroupTypeIdRow parentGroupTypeIdRow) {
                ProjectParameterRow row = NewProjectParameterRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; row.Name = Name; Set(row, "SharedParameterGUID", SharedParameterGUID);
                Set(row, "ParameterGroupID", IdOf(parentParameterGroupRow)); Set(row, "ParameterTypeID", IdOf(parentParameterTypeRow));
                row["IsUserModifiable"] = IsUserModifiable; Set(row, "Description", Description); row["IsReadOnly"] = IsReadOnly; row.IsVisible = IsVisible; row.HasDuplicateName = HasDuplicateName;
                Set(row, "SpecTypeIdTypeId", parentSpecTypeIdRow?.TypeId); Set(row, "GroupTypeIdTypeId", parentGroupTypeIdRow?.TypeId);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectParameterCategoryDataTable {
            public override void EndInit() { AddStringColumns(this, "ProjectParameterName", "SharedParameterGUID"); base.EndInit(); }
            public ProjectParameterCategoryRow AddProjectParameterCategoryRow(int ProjectParameterElementID, Guid ProjectFileSnapshotID, CategoryRow parentCategoryRow, string ProjectParameterName, string SharedParameterGUID) {
                ProjectParameterCategoryRow row = NewProjectParameterCategoryRow();
                row.ProjectParameterElementID = ProjectParameterElementID; row.ProjectFileSnapshotID = ProjectFileSnapshotID; Set(row, "CategoryID", IdOf(parentCategoryRow));
                Set(row, "ProjectParameterName", ProjectParameterName); Set(row, "SharedParameterGUID", SharedParameterGUID);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectScheduleDefinitionDataTable {
            public ProjectScheduleDefinitionRow FindByElementIDProjectFileSnapshotID(long ElementID, Guid ProjectFileSnapshotID) { return FindByElementIDProjectFileSnapshotID(ToInt32(ElementID), ProjectFileSnapshotID); }
            /// <summary>A schedule: its element, name (its view's name, see ProjectScheduleDefinitionRow.Name), category and kind.</summary>
            public ProjectScheduleDefinitionRow AddProjectScheduleDefinitionRow(long ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, long CategoryElementID, bool HasEmbeddedSchedule, bool IncludeLinkedFiles,
                    bool IsEmbedded, bool IsKeySchedule, bool IsItemized, bool IsMaterialTakeOff, bool IsInternalKeynoteSchedule, bool IsTitleblockRevisionSchedule, string KeyScheduleParameterName) {
                ProjectScheduleDefinitionRow row = NewProjectScheduleDefinitionRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; row.CategoryElementID = ToInt32(CategoryElementID);
                row.HasEmbeddedSchedule = HasEmbeddedSchedule; row.IncludeLinkedFiles = IncludeLinkedFiles; row.IsEmbedded = IsEmbedded; row.IsKeySchedule = IsKeySchedule;
                row.IsItemized = IsItemized; row.IsMaterialTakeOff = IsMaterialTakeOff; row.IsInternalKeynoteSchedule = IsInternalKeynoteSchedule;
                row.IsTitleblockRevisionSchedule = IsTitleblockRevisionSchedule; row.KeyScheduleParameterName = KeyScheduleParameterName;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectScheduleFieldDataTable {
            public override void EndInit() {
                AddBoolColumns(this, "CanTotal", "IsScheduleBodyField", "IsHidden", "TotalByAssemblyType", "IsBuiltInParameter", "IsParameterInDocument");
                AddStringColumns(this, "ColumnHeading", "Name");
                AddColumns(this, typeof(int), "FieldIndex", "HeadingOrientation", "HorizontalAlignment", "ParameterElementID");
                AddColumns(this, typeof(double), "GridColumnWidth", "SheetColumnWidth");
                base.EndInit();
            }
            /// <summary>A field (column) of a schedule: its heading, place, widths, alignment, parameter and totals.</summary>
            public ProjectScheduleFieldRow AddProjectScheduleFieldRow(int ID, int ProjectScheduleDefinitionElementID, Guid ProjectFileSnapshotID, bool CanTotal, string ColumnHeading, int FieldIndex, string Name, double GridColumnWidth,
                    bool IsScheduleBodyField, int HeadingOrientation, int HorizontalAlignment, bool IsCalculatedField, bool IsHidden, long ParameterElementID, double SheetColumnWidth, bool TotalByAssemblyType,
                    StorageTypeRow parentStorageTypeRow, ParameterTypeRow parentParameterTypeRow, bool IsBuiltInParameter, bool IsParameterInDocument, string SharedParameterGUID, SpecTypeIdRow parentSpecTypeIdRow) {
                ProjectScheduleFieldRow row = NewProjectScheduleFieldRow();
                row.ID = ID; row.ProjectScheduleDefinitionElementID = ProjectScheduleDefinitionElementID; row.ProjectFileSnapshotID = ProjectFileSnapshotID;
                row["CanTotal"] = CanTotal; Set(row, "ColumnHeading", ColumnHeading); row["FieldIndex"] = FieldIndex; Set(row, "Name", Name); row.FieldName = Name;
                row["GridColumnWidth"] = GridColumnWidth; row["IsScheduleBodyField"] = IsScheduleBodyField; row["HeadingOrientation"] = HeadingOrientation; row["HorizontalAlignment"] = HorizontalAlignment;
                row.IsCalculatedField = IsCalculatedField; row["IsHidden"] = IsHidden; row["ParameterElementID"] = ToInt32(ParameterElementID); row["SheetColumnWidth"] = SheetColumnWidth;
                row["TotalByAssemblyType"] = TotalByAssemblyType; Set(row, "StorageTypeID", IdOf(parentStorageTypeRow)); Set(row, "ParameterTypeID", IdOf(parentParameterTypeRow));
                row["IsBuiltInParameter"] = IsBuiltInParameter; row["IsParameterInDocument"] = IsParameterInDocument; Set(row, "SharedParameterGUID", SharedParameterGUID);
                Set(row, "SpecTypeIdTypeId", parentSpecTypeIdRow?.TypeId);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectKeyScheduleFieldValueDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayUnitsSymbol"); base.EndInit(); }
            public ProjectKeyScheduleFieldValueRow AddProjectKeyScheduleFieldValueRow(int ElementID, int ProjectScheduleFieldID, int ProjectScheduleDefinitionElementID, Guid ProjectFileSnapshotID, bool HasValue, string ValueAsString,
                    long ValueAsElementID, double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow parentUnitSymbolRow, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
                ProjectKeyScheduleFieldValueRow row = NewProjectKeyScheduleFieldValueRow();
                row.ElementID = ElementID; row.ProjectScheduleFieldID = ProjectScheduleFieldID; row.ProjectScheduleDefinitionElementID = ProjectScheduleDefinitionElementID; row.ProjectFileSnapshotID = ProjectFileSnapshotID;
                row.ValueAsString = ValueAsString; row.ValueAsElementID = ToInt32(ValueAsElementID); row.ValueInSystemUnits = ValueInSystemUnits; row.ValueInDisplayUnits = ValueInDisplayUnits;
                Set(row, "DisplayUnitsSymbolID", IdOf(parentUnitSymbolRow)); Set(row, "DisplayUnitsSymbol", DisplayUnitsSymbol); row.DisplayUnitsSymbolIsPrefixed = DisplayUnitsSymbolIsPrefixed;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectLinePatternDataTable {
            public ProjectLinePatternRow AddProjectLinePatternRow(Guid ID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, bool IsUsed) {
                ProjectLinePatternRow row = NewProjectLinePatternRow();
                row["ID"] = ID.GetHashCode(); row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; row.ProjectSnapshotID = parentProjectFileSnapshotRow.ID; row.Name = Name; row.IsUsed = IsUsed;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectLinePatternSegmentDataTable {
            public override void EndInit() { AddColumns(this, typeof(Guid), "ID"); AddColumns(this, typeof(double), "Length"); AddColumns(this, typeof(int), "SegmentIndex"); base.EndInit(); }
            public ProjectLinePatternSegmentRow AddProjectLinePatternSegmentRow(Guid ID, int ProjectLinePatternID, Guid ProjectFileSnapshotID, double Length, string SegmentType, int SegmentIndex) {
                ProjectLinePatternSegmentRow row = NewProjectLinePatternSegmentRow();
                row["ID"] = ID; row.ProjectLinePatternID = ProjectLinePatternID; row.ProjectFileSnapshotID = ProjectFileSnapshotID; row["Length"] = Length; row.SegmentType = SegmentType; row["SegmentIndex"] = SegmentIndex;
                Rows.Add(row);
                return row;
            }
        }

        public partial class ProjectScheduleFilterDataTable {
            public override void EndInit() { AddColumns(this, typeof(int), "FilterIndex", "ProjectScheduleFieldID", "FilterType"); AddStringColumns(this, "Value"); base.EndInit(); }
        }
        public partial class ProjectScheduleGroupDataTable {
            public override void EndInit() { AddColumns(this, typeof(int), "GroupIndex", "ProjectScheduleFieldID", "SortOrder"); AddBoolColumns(this, "ShowHeader", "ShowFooter", "ShowBlankLine"); base.EndInit(); }
        }

        // ---- external files, imports and links --------------------------------------------------------------------

        public partial class ProjectExternalFileReferenceDataTable {
            public override void EndInit() { AddStringColumns(this, "AbsolutePath", "RelativePath", "LocalAlias"); AddColumns(this, typeof(long), "FileSizeInBytes"); base.EndInit(); }
            public ProjectExternalFileReferenceRow FindByElementIDProjectFileSnapshotID(long ElementID, Guid ProjectFileSnapshotID) { return FindByElementIDProjectFileSnapshotID(ToInt32(ElementID), ProjectFileSnapshotID); }
            /// <summary>The snapshot's reference of that name (null: none).</summary>
            public ProjectExternalFileReferenceRow FindByName(string Name, ProjectFileSnapshotRow snapshot) {
                return this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.ProjectFileSnapshotID == snapshot.ID && !r.IsNameNull() && r.Name == Name);
            }
            /// <summary>A file the model refers to: its name, paths, path kind, size, status, kind, local alias (the central file's local copy) and time last changed.</summary>
            public ProjectExternalFileReferenceRow AddProjectExternalFileReferenceRow(long ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, string AbsolutePath, string RelativePath, PathTypeRow parentPathTypeRow,
                    long FileSizeInBytes, LinkedFileStatusRow parentLinkedFileStatusRow, ExternalFileReferenceTypeRow parentExternalFileReferenceTypeRow, string LocalAlias, DateTime LastModifiedTime) {
                ProjectExternalFileReferenceRow row = NewProjectExternalFileReferenceRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = parentProjectFileSnapshotRow.ID; row.Name = Name;
                Set(row, "AbsolutePath", AbsolutePath); Set(row, "RelativePath", RelativePath); Set(row, "PathTypeID", IdOf(parentPathTypeRow)); row["FileSizeInBytes"] = FileSizeInBytes;
                Set(row, "LinkedFileStatusID", IdOf(parentLinkedFileStatusRow)); Set(row, "ExternalFileReferenceTypeID", IdOf(parentExternalFileReferenceTypeRow));
                Set(row, "LocalAlias", LocalAlias); row.LastModifiedTime = LastModifiedTime;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectExternalFileReferenceRow {
            public string AbsolutePath { get { return Get<string>(this, "AbsolutePath"); } set { this["AbsolutePath"] = value; } }
            public string RelativePath { get { return Get<string>(this, "RelativePath"); } set { this["RelativePath"] = value; } }
            public string LocalAlias { get { return Get<string>(this, "LocalAlias"); } set { this["LocalAlias"] = value; } }
            public long FileSizeInBytes { get { return Get<long>(this, "FileSizeInBytes"); } set { this["FileSizeInBytes"] = value; } }
        }
        public partial class ProjectImportAndLinkDataTable {
            public override void EndInit() { AddStringColumns(this, "TypeName"); AddColumns(this, typeof(int), "OwnerViewElementID"); base.EndInit(); }
            /// <summary>A placed import or link: its reference, type name, whether it is linked (shown in views), attachment, view-specific host view, sheet and pinning.</summary>
            public ProjectImportAndLinkRow AddProjectImportAndLinkRow(long ElementID, Guid ProjectFileSnapshotID, long ProjectExternalFileReferenceElementID, string TypeName, bool IsLinked, AttachmentTypeRow parentAttachmentTypeRow,
                    bool IsViewSpecific, string HostViewName, long OwnerViewElementID, string ReferencingSheetName, string ReferencingSheetNumber, long SingleHostViewElementID, bool Pinned) {
                ProjectImportAndLinkRow row = NewProjectImportAndLinkRow();
                row.ElementID = ToInt32(ElementID); row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.ProjectExternalFileReferenceElementID = ToInt32(ProjectExternalFileReferenceElementID);
                Set(row, "TypeName", TypeName); row.IsLinked = IsLinked; Set(row, "AttachmentTypeID", IdOf(parentAttachmentTypeRow)); row.IsViewSpecific = IsViewSpecific;
                row.HostViewName = HostViewName; row["OwnerViewElementID"] = ToInt32(OwnerViewElementID); row.ReferencingSheetName = ReferencingSheetName;
                row.ReferencingSheetNumber = ReferencingSheetNumber; row.SingleHostViewElementID = ToInt32(SingleHostViewElementID); row.Pinned = Pinned;
                Rows.Add(row);
                return row;
            }
        }

        // ---- groups ----------------------------------------------------------------------------------------------

        public partial class ProjectGroupTypeDataTable {
            public override void EndInit() { AddStringColumns(this, "Name", "UniqueID"); base.EndInit(); }
            public ProjectGroupTypeRow AddProjectGroupTypeRow(int ElementID, ProjectFileSnapshotRow parentProjectFileSnapshotRow, string Name, string UniqueID) {
                ProjectGroupTypeRow row = AddProjectGroupTypeRow(ElementID, parentProjectFileSnapshotRow.ID);
                Set(row, "Name", Name); Set(row, "UniqueID", UniqueID);
                return row;
            }
        }
        public partial class ProjectGroupInstanceDataTable {
            public override void EndInit() { AddStringColumns(this, "UniqueID"); AddBoolColumns(this, "IsAttached"); base.EndInit(); }
            public ProjectGroupInstanceRow AddProjectGroupInstanceRow(int ElementID, Guid ProjectFileSnapshotID, int ProjectGroupTypeElementID, long LevelElementID, string UniqueID, long OwnerViewElementID, bool IsAttached, string ParentModelGroupName) {
                ProjectGroupInstanceRow row = NewProjectGroupInstanceRow();
                row.ElementID = ElementID; row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.ProjectGroupTypeElementID = ProjectGroupTypeElementID;
                row.LevelElementID = ToInt32(LevelElementID); Set(row, "UniqueID", UniqueID); row.OwnerViewElementID = ToInt32(OwnerViewElementID);
                row["IsAttached"] = IsAttached; row.ParentModelGroupName = ParentModelGroupName;
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectGroupInstanceFamilyInstanceDataTable {
            public ProjectGroupInstanceFamilyInstanceRow FindByProjectGroupInstanceElementIDProjectFamilyInstanceElementIDProjectFileSnapshotID(long ProjectGroupInstanceElementID, long ProjectFamilyInstanceElementID, Guid ProjectFileSnapshotID) {
                return FindByProjectGroupInstanceElementIDProjectFamilyInstanceElementIDProjectFileSnapshotID(ToInt32(ProjectGroupInstanceElementID), ToInt32(ProjectFamilyInstanceElementID), ProjectFileSnapshotID);
            }
            public ProjectGroupInstanceFamilyInstanceRow AddProjectGroupInstanceFamilyInstanceRow(long ProjectGroupInstanceElementID, Guid ProjectFileSnapshotID, long ProjectFamilyInstanceElementID) {
                return AddProjectGroupInstanceFamilyInstanceRow(ToInt32(ProjectGroupInstanceElementID), ProjectFileSnapshotID, ToInt32(ProjectFamilyInstanceElementID));
            }
        }
        public partial class ProjectGroupParameterDefinitionDataTable {
            public override void EndInit() { AddBoolColumns(this, "IsInstance", "IsShared", "IsUserModifiable"); base.EndInit(); }
            /// <summary>A parameter definition of a group type: its kind, built-in and virtual parameter ids (int.MinValue: none), spec, group and parameter type id.</summary>
            public ProjectGroupParameterDefinitionRow AddProjectGroupParameterDefinitionRow(int ElementID, int ProjectGroupTypeElementID, Guid ProjectFileSnapshotID, string Name, ParameterGroupRow parentParameterGroupRow,
                    ParameterTypeRow parentParameterTypeRow, StorageTypeRow parentStorageTypeRow, bool IsInstance, bool IsReadOnly, bool IsShared, bool IsUserModifiable, int BuiltInParameterID, int VirtualParameterID,
                    CategoryRow parentFamilyTypeParameterCategoryRow, SpecTypeIdRow parentSpecTypeIdRow, GroupTypeIdRow parentGroupTypeIdRow, string ParameterTypeIdTypeID) {
                ProjectGroupParameterDefinitionRow row = NewProjectGroupParameterDefinitionRow();
                row.ElementID = ElementID; row.ProjectGroupTypeElementID = ProjectGroupTypeElementID; row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.Name = Name;
                Set(row, "ParameterGroupID", IdOf(parentParameterGroupRow)); Set(row, "ParameterTypeID", IdOf(parentParameterTypeRow)); Set(row, "StorageTypeID", IdOf(parentStorageTypeRow));
                row["IsInstance"] = IsInstance; row.IsReadOnly = IsReadOnly; row["IsShared"] = IsShared; row["IsUserModifiable"] = IsUserModifiable;
                Set(row, "BuiltInParameterID", BuiltInParameterID == int.MinValue ? null : (object)BuiltInParameterID);
                Set(row, "VirtualParameterID", VirtualParameterID == int.MinValue ? null : (object)VirtualParameterID);
                Set(row, "FamilyTypeParameterCategoryID", IdOf(parentFamilyTypeParameterCategoryRow));
                Set(row, "SpecTypeIdTypeId", parentSpecTypeIdRow?.TypeId); Set(row, "GroupTypeIdTypeId", parentGroupTypeIdRow?.TypeId); Set(row, "ParameterTypeIdTypeID", ParameterTypeIdTypeID);
                Rows.Add(row);
                return row;
            }
        }
        public partial class ProjectGroupInstanceParameterValueDataTable {
            public override void EndInit() { AddBoolColumns(this, "IsReadOnly"); base.EndInit(); }
            public ProjectGroupInstanceParameterValueRow AddProjectGroupInstanceParameterValueRow(int ProjectGroupParameterDefinitionElementID, int ProjectGroupInstanceElementID, Guid ProjectFileSnapshotID, int ProjectGroupTypeElementID,
                    bool ValueHasValue, bool ProjectGroupParameterDefinitionIsReadonly, long ValueAsElementID, string ValueAsString, double ValueInSystemUnits, double ValueInDisplayUnits, int? DisplayUnitsSymbolID,
                    string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
                ProjectGroupInstanceParameterValueRow row = NewProjectGroupInstanceParameterValueRow();
                row.ProjectGroupParameterDefinitionElementID = ProjectGroupParameterDefinitionElementID; row.ProjectGroupInstanceElementID = ProjectGroupInstanceElementID;
                row.ProjectFileSnapshotID = ProjectFileSnapshotID; row.ProjectGroupTypeElementID = ProjectGroupTypeElementID; row["IsReadOnly"] = ProjectGroupParameterDefinitionIsReadonly;
                row.ValueAsElementID = ToInt32(ValueAsElementID); row.ValueAsString = ValueAsString; row.ValueInSystemUnits = ValueInSystemUnits; row.ValueInDisplayUnits = ValueInDisplayUnits;
                Set(row, "DisplayUnitsSymbolID", DisplayUnitsSymbolID); row.DisplayUnitsSymbol = DisplayUnitsSymbol; row.DisplayUnitsSymbolIsPrefixed = DisplayUnitsSymbolIsPrefixed;
                Rows.Add(row);
                return row;
            }
        }
    }
}
