// Written in its plainest typed form from its callers: the tables, columns and row members they use.
using System;
using System.Data;

namespace TELBEZO.RET.ViewCreator
{
    public partial class ViewCreatorDS : DataSet
    {
        private PhaseAbbreviationDataTable phaseAbbreviationTable;
        private ViewTemplateAbbreviationDataTable viewTemplateAbbreviationTable;
        private PlanViewCreationErrorDataTable planViewCreationErrorTable;
        private LevelDataTable levelTable;
        private LevelCreationErrorDataTable levelCreationErrorTable;
        private DependentViewCreationErrorDataTable dependentViewCreationErrorTable;
        private ViewCreationErrorDataTable viewCreationErrorTable;
        private LevelAbbreviationDataTable levelAbbreviationTable;
        private ScheduleViewCreationErrorDataTable scheduleViewCreationErrorTable;
        private ScheduleViewDataTable scheduleViewTable;
        private SheetViewCreationErrorDataTable sheetViewCreationErrorTable;
        private ViewCreatorSettingsDataTable viewCreatorSettingsTable;
        private _3DViewDataTable view3DTable;
        private _3DViewCreationErrorDataTable view3DCreationErrorTable;
        private DuplicateViewDataTable duplicateViewTable;
        private DuplicateViewErrorDataTable duplicateViewErrorTable;

        public ViewCreatorDS()
        {
            InitializeDataSet();
        }

        public PhaseAbbreviationDataTable PhaseAbbreviation => phaseAbbreviationTable;

        public ViewTemplateAbbreviationDataTable ViewTemplateAbbreviation => viewTemplateAbbreviationTable;

        public PlanViewCreationErrorDataTable PlanViewCreationError => planViewCreationErrorTable;

        public LevelDataTable Level => levelTable;

        public LevelCreationErrorDataTable LevelCreationError => levelCreationErrorTable;

        public DependentViewCreationErrorDataTable DependentViewCreationError => dependentViewCreationErrorTable;

        public ViewCreationErrorDataTable ViewCreationError => viewCreationErrorTable;

        public LevelAbbreviationDataTable LevelAbbreviation => levelAbbreviationTable;

        public ScheduleViewCreationErrorDataTable ScheduleViewCreationError => scheduleViewCreationErrorTable;

        public ScheduleViewDataTable ScheduleView => scheduleViewTable;

        public SheetViewCreationErrorDataTable SheetViewCreationError => sheetViewCreationErrorTable;

        public ViewCreatorSettingsDataTable ViewCreatorSettings => viewCreatorSettingsTable;

        public _3DViewDataTable _3DView => view3DTable;

        public _3DViewCreationErrorDataTable _3DViewCreationError => view3DCreationErrorTable;

        public DuplicateViewDataTable DuplicateView => duplicateViewTable;

        public DuplicateViewErrorDataTable DuplicateViewError => duplicateViewErrorTable;

        public partial class PhaseAbbreviationDataTable : TypedTableBase<PhaseAbbreviationRow>
        {
            public PhaseAbbreviationDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(19950);
                InitVars();
            }

            internal PhaseAbbreviationDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public PhaseAbbreviationRow this[int index] => (PhaseAbbreviationRow)Rows[index];

            internal void InitVars()
            {
            }

            public void AddPhaseAbbreviationRow(PhaseAbbreviationRow row) => Rows.Add(row);

            public void RemovePhaseAbbreviationRow(PhaseAbbreviationRow row) => Rows.Remove(row);

            public PhaseAbbreviationRow NewPhaseAbbreviationRow() => (PhaseAbbreviationRow)NewRow();

            public override DataTable Clone() => (PhaseAbbreviationDataTable)base.Clone();

            protected override DataTable CreateInstance() => new PhaseAbbreviationDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PhaseAbbreviationRow(builder);

            protected override Type GetRowType() => typeof(PhaseAbbreviationRow);
        }

        public partial class PhaseAbbreviationRow : DataRow
        {
            private readonly PhaseAbbreviationDataTable table;

            internal PhaseAbbreviationRow(DataRowBuilder builder) : base(builder)
            {
                table = (PhaseAbbreviationDataTable)Table;
            }
        }

        public partial class ViewTemplateAbbreviationDataTable : TypedTableBase<ViewTemplateAbbreviationRow>
        {
            public ViewTemplateAbbreviationDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42752);
                InitVars();
            }

            internal ViewTemplateAbbreviationDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public ViewTemplateAbbreviationRow this[int index] => (ViewTemplateAbbreviationRow)Rows[index];

            internal void InitVars()
            {
            }

            public void AddViewTemplateAbbreviationRow(ViewTemplateAbbreviationRow row) => Rows.Add(row);

            public void RemoveViewTemplateAbbreviationRow(ViewTemplateAbbreviationRow row) => Rows.Remove(row);

            public ViewTemplateAbbreviationRow NewViewTemplateAbbreviationRow() => (ViewTemplateAbbreviationRow)NewRow();

            public override DataTable Clone() => (ViewTemplateAbbreviationDataTable)base.Clone();

            protected override DataTable CreateInstance() => new ViewTemplateAbbreviationDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ViewTemplateAbbreviationRow(builder);

            protected override Type GetRowType() => typeof(ViewTemplateAbbreviationRow);
        }

        public partial class ViewTemplateAbbreviationRow : DataRow
        {
            private readonly ViewTemplateAbbreviationDataTable table;

            internal ViewTemplateAbbreviationRow(DataRowBuilder builder) : base(builder)
            {
                table = (ViewTemplateAbbreviationDataTable)Table;
            }
        }

        public partial class PlanViewCreationErrorDataTable : TypedTableBase<PlanViewCreationErrorRow>
        {
            public PlanViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42804);
                InitializeColumns();
            }

            internal PlanViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public PlanViewCreationErrorRow this[int index] => (PlanViewCreationErrorRow)Rows[index];

            internal void InitializeColumns()
            {
            }

            public void AddPlanViewCreationErrorRow(PlanViewCreationErrorRow row) => Rows.Add(row);

            public void RemovePlanViewCreationErrorRow(PlanViewCreationErrorRow row) => Rows.Remove(row);

            public PlanViewCreationErrorRow NewPlanViewCreationErrorRow() => (PlanViewCreationErrorRow)NewRow();

            public override DataTable Clone() => (PlanViewCreationErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new PlanViewCreationErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PlanViewCreationErrorRow(builder);

            protected override Type GetRowType() => typeof(PlanViewCreationErrorRow);
        }

        public partial class PlanViewCreationErrorRow : DataRow
        {
            private readonly PlanViewCreationErrorDataTable table;

            internal PlanViewCreationErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (PlanViewCreationErrorDataTable)Table;
            }
        }

        public partial class LevelDataTable : TypedTableBase<LevelRow>
        {
            public LevelDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(27402);
                InitColumnReferences();
            }

            internal LevelDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public LevelRow this[int index] => (LevelRow)Rows[index];

            internal void InitColumnReferences()
            {
            }

            public void AddLevelRow(LevelRow row) => Rows.Add(row);

            public void RemoveLevelRow(LevelRow row) => Rows.Remove(row);

            public LevelRow NewLevelRow() => (LevelRow)NewRow();

            public override DataTable Clone() => (LevelDataTable)base.Clone();

            protected override DataTable CreateInstance() => new LevelDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LevelRow(builder);

            protected override Type GetRowType() => typeof(LevelRow);
        }

        public partial class LevelRow : DataRow
        {
            private readonly LevelDataTable table;

            internal LevelRow(DataRowBuilder builder) : base(builder)
            {
                table = (LevelDataTable)Table;
            }
        }

        public partial class LevelCreationErrorDataTable : TypedTableBase<LevelCreationErrorRow>
        {
            public LevelCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42850);
                InitColumns();
            }

            internal LevelCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public LevelCreationErrorRow this[int index] => (LevelCreationErrorRow)Rows[index];

            internal void InitColumns()
            {
            }

            public void AddLevelCreationErrorRow(LevelCreationErrorRow row) => Rows.Add(row);

            public void RemoveLevelCreationErrorRow(LevelCreationErrorRow row) => Rows.Remove(row);

            public LevelCreationErrorRow NewLevelCreationErrorRow() => (LevelCreationErrorRow)NewRow();

            public override DataTable Clone() => (LevelCreationErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new LevelCreationErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LevelCreationErrorRow(builder);

            protected override Type GetRowType() => typeof(LevelCreationErrorRow);
        }

        public partial class LevelCreationErrorRow : DataRow
        {
            private readonly LevelCreationErrorDataTable table;

            internal LevelCreationErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (LevelCreationErrorDataTable)Table;
            }
        }

        public partial class DependentViewCreationErrorDataTable : TypedTableBase<DependentViewCreationErrorRow>
        {
            public DependentViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42890);
                InitColumns();
            }

            internal DependentViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public DependentViewCreationErrorRow this[int index] => (DependentViewCreationErrorRow)Rows[index];

            internal void InitColumns()
            {
            }

            public void AddDependentViewCreationErrorRow(DependentViewCreationErrorRow row) => Rows.Add(row);

            public void RemoveDependentViewCreationErrorRow(DependentViewCreationErrorRow row) => Rows.Remove(row);

            public DependentViewCreationErrorRow NewDependentViewCreationErrorRow() => (DependentViewCreationErrorRow)NewRow();

            public override DataTable Clone() => (DependentViewCreationErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new DependentViewCreationErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DependentViewCreationErrorRow(builder);

            protected override Type GetRowType() => typeof(DependentViewCreationErrorRow);
        }

        public partial class DependentViewCreationErrorRow : DataRow
        {
            private readonly DependentViewCreationErrorDataTable table;

            internal DependentViewCreationErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (DependentViewCreationErrorDataTable)Table;
            }
        }

        public partial class ViewCreationErrorDataTable : TypedTableBase<ViewCreationErrorRow>
        {
            public ViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42946);
                BindColumns();
            }

            internal ViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public ViewCreationErrorRow this[int index] => (ViewCreationErrorRow)Rows[index];

            internal void BindColumns()
            {
            }

            public void AddViewCreationErrorRow(ViewCreationErrorRow row) => Rows.Add(row);

            public void RemoveViewCreationErrorRow(ViewCreationErrorRow row) => Rows.Remove(row);

            public ViewCreationErrorRow NewViewCreationErrorRow() => (ViewCreationErrorRow)NewRow();

            public override DataTable Clone() => (ViewCreationErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new ViewCreationErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ViewCreationErrorRow(builder);

            protected override Type GetRowType() => typeof(ViewCreationErrorRow);
        }

        public partial class ViewCreationErrorRow : DataRow
        {
            private readonly ViewCreationErrorDataTable table;

            internal ViewCreationErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (ViewCreationErrorDataTable)Table;
            }
        }

        public partial class LevelAbbreviationDataTable : TypedTableBase<LevelAbbreviationRow>
        {
            public LevelAbbreviationDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42984);
                InitVars();
            }

            internal LevelAbbreviationDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public LevelAbbreviationRow this[int index] => (LevelAbbreviationRow)Rows[index];

            internal void InitVars()
            {
            }

            public void AddLevelAbbreviationRow(LevelAbbreviationRow row) => Rows.Add(row);

            public void RemoveLevelAbbreviationRow(LevelAbbreviationRow row) => Rows.Remove(row);

            public LevelAbbreviationRow NewLevelAbbreviationRow() => (LevelAbbreviationRow)NewRow();

            public override DataTable Clone() => (LevelAbbreviationDataTable)base.Clone();

            protected override DataTable CreateInstance() => new LevelAbbreviationDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LevelAbbreviationRow(builder);

            protected override Type GetRowType() => typeof(LevelAbbreviationRow);
        }

        public partial class LevelAbbreviationRow : DataRow
        {
            private readonly LevelAbbreviationDataTable table;

            internal LevelAbbreviationRow(DataRowBuilder builder) : base(builder)
            {
                table = (LevelAbbreviationDataTable)Table;
            }
        }

        public partial class ScheduleViewCreationErrorDataTable : TypedTableBase<ScheduleViewCreationErrorRow>
        {
            public ScheduleViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43022);
                InitColumns();
            }

            internal ScheduleViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public ScheduleViewCreationErrorRow this[int index] => (ScheduleViewCreationErrorRow)Rows[index];

            internal void InitColumns()
            {
            }

            public void AddScheduleViewCreationErrorRow(ScheduleViewCreationErrorRow row) => Rows.Add(row);

            public void RemoveScheduleViewCreationErrorRow(ScheduleViewCreationErrorRow row) => Rows.Remove(row);

            public ScheduleViewCreationErrorRow NewScheduleViewCreationErrorRow() => (ScheduleViewCreationErrorRow)NewRow();

            public override DataTable Clone() => (ScheduleViewCreationErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new ScheduleViewCreationErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ScheduleViewCreationErrorRow(builder);

            protected override Type GetRowType() => typeof(ScheduleViewCreationErrorRow);
        }

        public partial class ScheduleViewCreationErrorRow : DataRow
        {
            private readonly ScheduleViewCreationErrorDataTable table;

            internal ScheduleViewCreationErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (ScheduleViewCreationErrorDataTable)Table;
            }
        }

        public partial class ScheduleViewDataTable : TypedTableBase<ScheduleViewRow>
        {
            public ScheduleViewDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43076);
                InitializeColumns();
            }

            internal ScheduleViewDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public ScheduleViewRow this[int index] => (ScheduleViewRow)Rows[index];

            internal void InitializeColumns()
            {
            }

            public void AddScheduleViewRow(ScheduleViewRow row) => Rows.Add(row);

            public void RemoveScheduleViewRow(ScheduleViewRow row) => Rows.Remove(row);

            public ScheduleViewRow NewScheduleViewRow() => (ScheduleViewRow)NewRow();

            public override DataTable Clone() => (ScheduleViewDataTable)base.Clone();

            protected override DataTable CreateInstance() => new ScheduleViewDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ScheduleViewRow(builder);

            protected override Type GetRowType() => typeof(ScheduleViewRow);
        }

        public partial class ScheduleViewRow : DataRow
        {
            private readonly ScheduleViewDataTable table;

            internal ScheduleViewRow(DataRowBuilder builder) : base(builder)
            {
                table = (ScheduleViewDataTable)Table;
            }
        }

        public partial class SheetViewCreationErrorDataTable : TypedTableBase<SheetViewCreationErrorRow>
        {
            public SheetViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43104);
                BindColumns();
            }

            internal SheetViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public SheetViewCreationErrorRow this[int index] => (SheetViewCreationErrorRow)Rows[index];

            internal void BindColumns()
            {
            }

            public void AddSheetViewCreationErrorRow(SheetViewCreationErrorRow row) => Rows.Add(row);

            public void RemoveSheetViewCreationErrorRow(SheetViewCreationErrorRow row) => Rows.Remove(row);

            public SheetViewCreationErrorRow NewSheetViewCreationErrorRow() => (SheetViewCreationErrorRow)NewRow();

            public override DataTable Clone() => (SheetViewCreationErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new SheetViewCreationErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SheetViewCreationErrorRow(builder);

            protected override Type GetRowType() => typeof(SheetViewCreationErrorRow);
        }

        public partial class SheetViewCreationErrorRow : DataRow
        {
            private readonly SheetViewCreationErrorDataTable table;

            internal SheetViewCreationErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (SheetViewCreationErrorDataTable)Table;
            }
        }

        public partial class ViewCreatorSettingsDataTable : TypedTableBase<ViewCreatorSettingsRow>
        {
            public ViewCreatorSettingsDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(3806);
                InitVars();
            }

            internal ViewCreatorSettingsDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public ViewCreatorSettingsRow this[int index] => (ViewCreatorSettingsRow)Rows[index];

            internal void InitVars()
            {
            }

            public void AddViewCreatorSettingsRow(ViewCreatorSettingsRow row) => Rows.Add(row);

            public void RemoveViewCreatorSettingsRow(ViewCreatorSettingsRow row) => Rows.Remove(row);

            public ViewCreatorSettingsRow NewViewCreatorSettingsRow() => (ViewCreatorSettingsRow)NewRow();

            public override DataTable Clone() => (ViewCreatorSettingsDataTable)base.Clone();

            protected override DataTable CreateInstance() => new ViewCreatorSettingsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ViewCreatorSettingsRow(builder);

            protected override Type GetRowType() => typeof(ViewCreatorSettingsRow);
        }

        public partial class ViewCreatorSettingsRow : DataRow
        {
            private readonly ViewCreatorSettingsDataTable table;

            internal ViewCreatorSettingsRow(DataRowBuilder builder) : base(builder)
            {
                table = (ViewCreatorSettingsDataTable)Table;
            }
        }

        public partial class _3DViewDataTable : TypedTableBase<_3DViewRow>
        {
            public _3DViewDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43152);
                InitVars();
            }

            internal _3DViewDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public _3DViewRow this[int index] => (_3DViewRow)Rows[index];

            internal void InitVars()
            {
            }

            public void Add_3DViewRow(_3DViewRow row) => Rows.Add(row);

            public void Remove_3DViewRow(_3DViewRow row) => Rows.Remove(row);

            public _3DViewRow New_3DViewRow() => (_3DViewRow)NewRow();

            public override DataTable Clone() => (_3DViewDataTable)base.Clone();

            protected override DataTable CreateInstance() => new _3DViewDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new _3DViewRow(builder);

            protected override Type GetRowType() => typeof(_3DViewRow);
        }

        public partial class _3DViewRow : DataRow
        {
            private readonly _3DViewDataTable table;

            internal _3DViewRow(DataRowBuilder builder) : base(builder)
            {
                table = (_3DViewDataTable)Table;
            }
        }

        public partial class _3DViewCreationErrorDataTable : TypedTableBase<_3DViewCreationErrorRow>
        {
            public _3DViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43168);
                InitVars();
            }

            internal _3DViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public _3DViewCreationErrorRow this[int index] => (_3DViewCreationErrorRow)Rows[index];

            internal void InitVars()
            {
            }

            public void Add_3DViewCreationErrorRow(_3DViewCreationErrorRow row) => Rows.Add(row);

            public void Remove_3DViewCreationErrorRow(_3DViewCreationErrorRow row) => Rows.Remove(row);

            public _3DViewCreationErrorRow New_3DViewCreationErrorRow() => (_3DViewCreationErrorRow)NewRow();

            public override DataTable Clone() => (_3DViewCreationErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new _3DViewCreationErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new _3DViewCreationErrorRow(builder);

            protected override Type GetRowType() => typeof(_3DViewCreationErrorRow);
        }

        public partial class _3DViewCreationErrorRow : DataRow
        {
            private readonly _3DViewCreationErrorDataTable table;

            internal _3DViewCreationErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (_3DViewCreationErrorDataTable)Table;
            }
        }

        public partial class DuplicateViewDataTable : TypedTableBase<DuplicateViewRow>
        {
            public DuplicateViewDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43210);
                InitVars();
            }

            internal DuplicateViewDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public DuplicateViewRow this[int index] => (DuplicateViewRow)Rows[index];

            internal void InitVars()
            {
            }

            public void AddDuplicateViewRow(DuplicateViewRow row) => Rows.Add(row);

            public void RemoveDuplicateViewRow(DuplicateViewRow row) => Rows.Remove(row);

            public DuplicateViewRow NewDuplicateViewRow() => (DuplicateViewRow)NewRow();

            public override DataTable Clone() => (DuplicateViewDataTable)base.Clone();

            protected override DataTable CreateInstance() => new DuplicateViewDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DuplicateViewRow(builder);

            protected override Type GetRowType() => typeof(DuplicateViewRow);
        }

        public partial class DuplicateViewRow : DataRow
        {
            private readonly DuplicateViewDataTable table;

            internal DuplicateViewRow(DataRowBuilder builder) : base(builder)
            {
                table = (DuplicateViewDataTable)Table;
            }
        }

        public partial class DuplicateViewErrorDataTable : TypedTableBase<DuplicateViewErrorRow>
        {
            public DuplicateViewErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43240);
                InitVars();
            }

            internal DuplicateViewErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }


            public int Count => Rows.Count;

            public DuplicateViewErrorRow this[int index] => (DuplicateViewErrorRow)Rows[index];

            internal void InitVars()
            {
            }

            public void AddDuplicateViewErrorRow(DuplicateViewErrorRow row) => Rows.Add(row);

            public void RemoveDuplicateViewErrorRow(DuplicateViewErrorRow row) => Rows.Remove(row);

            public DuplicateViewErrorRow NewDuplicateViewErrorRow() => (DuplicateViewErrorRow)NewRow();

            public override DataTable Clone() => (DuplicateViewErrorDataTable)base.Clone();

            protected override DataTable CreateInstance() => new DuplicateViewErrorDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DuplicateViewErrorRow(builder);

            protected override Type GetRowType() => typeof(DuplicateViewErrorRow);
        }

        public partial class DuplicateViewErrorRow : DataRow
        {
            private readonly DuplicateViewErrorDataTable table;

            internal DuplicateViewErrorRow(DataRowBuilder builder) : base(builder)
            {
                table = (DuplicateViewErrorDataTable)Table;
            }
        }
    }
}
