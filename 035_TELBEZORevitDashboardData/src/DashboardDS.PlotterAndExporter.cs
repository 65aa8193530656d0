// Written from the callers (PlotterAndExporter): the DashboardDS members it reads that no piece holds: a view's title on
// sheets, a view discipline's display name and the unit symbol of a family instance parameter value. The added columns are
// put on their tables when the table ends its initialisation, so the other pieces stay as they are.
namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS {
        public partial class ProjectViewDataTable {
            public override void EndInit() { AddStringColumns(this, "Title"); base.EndInit(); }
        }
        public partial class ProjectViewRow {
            public string Title { get { return ColumnValue<string>(this, this.Table.Columns["Title"]); } set { this["Title"] = value; } }
            public bool IsTitleNull() { return this.IsNull("Title"); }
        }
        public partial class ViewDisciplineDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayName"); base.EndInit(); }
        }
        public partial class ViewDisciplineRow {
            public string DisplayName { get { return ColumnValue<string>(this, this.Table.Columns["DisplayName"]); } set { this["DisplayName"] = value; } }
        }
        public partial class ProjectFamilyInstanceParameterValueDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayUnitsSymbol"); base.EndInit(); }
        }
        public partial class ProjectFamilyInstanceParameterValueRow {
            public string DisplayUnitsSymbol { get { return ColumnValue<string>(this, this.Table.Columns["DisplayUnitsSymbol"]); } set { this["DisplayUnitsSymbol"] = value; } }
            public bool IsDisplayUnitsSymbolNull() { return this.IsNull("DisplayUnitsSymbol"); }
        }
    }
}
namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS {
        public partial class ProjectFamilyParameterDefinitionDataTable {
            /// <summary>
            /// A parameter definition as the snapshot builders add it (written from their calls): the definition's element,
            /// snapshot and family, its name, group, type and storage rows, seven flags (read-only, shared, instance, built-in,
            /// visible, family, phase-specific), the shared parameter's GUID, the built-in and virtual parameter ids, its
            /// category row (or none), a description the table does not keep, whether it may be in place, and its spec, group
            /// and parameter type ids.
            /// </summary>
            public ProjectFamilyParameterDefinitionRow AddProjectFamilyParameterDefinitionRow(int ElementID, global::System.Guid ProjectFileSnapshotID, int ProjectFamilyElementID,
                string Name, ParameterGroupRow parameterGroupRow, ParameterTypeRow parameterTypeRow, StorageTypeRow storageTypeRow, bool IsReadOnly, bool IsShared,
                bool IsInstance, bool IsBuiltIn, bool IsVisible, bool IsFamily, bool IsPhaseSpecific, string SharedParameterGUID, int BuiltInParameterID,
                int VirtualParameterID, CategoryRow categoryRow, string description, bool allowsBeingInPlace, SpecTypeIdRow specTypeIdRow, GroupTypeIdRow groupTypeIdRow,
                string ParameterTypeIdTypeID) {
                return AddProjectFamilyParameterDefinitionRow(ElementID, ProjectFileSnapshotID, ProjectFamilyElementID, categoryRow == null ? -1 : categoryRow.ID,
                    storageTypeRow == null ? -1 : storageTypeRow.ID, parameterTypeRow == null ? -1 : parameterTypeRow.ID, parameterGroupRow == null ? -1 : parameterGroupRow.ID,
                    specTypeIdRow == null ? null : specTypeIdRow.TypeId, groupTypeIdRow == null ? null : groupTypeIdRow.TypeId, BuiltInParameterID, ParameterTypeIdTypeID,
                    SharedParameterGUID, Name, IsReadOnly, IsBuiltIn, IsInstance, VirtualParameterID, IsFamily, IsPhaseSpecific);
            }
        }
    }
}
namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS {
        public partial class ProjectFamilyInstanceParameterValueDataTable {
            /// <summary>
            /// A parameter value of a family instance as the snapshot builders add it (written from their calls): the
            /// definition, snapshot, instance and family, two flags the table does not keep, the value as element id and text,
            /// in system and display units, and its unit symbol row, symbol and whether the symbol goes first.
            /// </summary>
            public ProjectFamilyInstanceParameterValueRow AddProjectFamilyInstanceParameterValueRow(int ProjectFamilyParameterDefinitionElementID, global::System.Guid ProjectFileSnapshotID,
                int ProjectFamilyInstanceElementID, int ProjectFamilyElementID, bool hasValue, bool isUserModifiable, int ValueAsElementID, string ValueAsString,
                double ValueInSystemUnits, double ValueInDisplayUnits, UnitSymbolRow unitSymbolRow, string DisplayUnitsSymbol, bool DisplayUnitsSymbolIsPrefixed) {
                ProjectFamilyInstanceParameterValueRow row = AddProjectFamilyInstanceParameterValueRow(ProjectFamilyInstanceElementID, ProjectFileSnapshotID, ProjectFamilyParameterDefinitionElementID,
                    ProjectFamilyElementID, unitSymbolRow == null ? -1 : unitSymbolRow.ID, DisplayUnitsSymbolIsPrefixed, ValueAsElementID, ValueInSystemUnits, ValueInDisplayUnits, null, ValueAsString);
                row.DisplayUnitsSymbol = DisplayUnitsSymbol;
                return row;
            }
        }
    }
}
