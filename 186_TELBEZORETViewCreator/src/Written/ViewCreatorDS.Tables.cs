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
                Columns.Add(new DataColumn("IsChecked", typeof(bool)));
                Columns.Add(new DataColumn("PhaseId", typeof(int)));
                Columns.Add(new DataColumn("Phase", typeof(string)));
                Columns.Add(new DataColumn("Abbreviation", typeof(string)));
                Columns.Add(new DataColumn("No_Abbreviation", typeof(bool)));
                InitVars();
            }

            internal PhaseAbbreviationDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn IsCheckedColumn { get; private set; }
            public DataColumn PhaseIdColumn { get; private set; }
            public DataColumn PhaseColumn { get; private set; }
            public DataColumn AbbreviationColumn { get; private set; }
            public DataColumn No_AbbreviationColumn { get; private set; }

            public int Count => Rows.Count;

            public PhaseAbbreviationRow this[int index] => (PhaseAbbreviationRow)Rows[index];

            internal void InitVars()
            {
                IsCheckedColumn = Columns["IsChecked"];
                PhaseIdColumn = Columns["PhaseId"];
                PhaseColumn = Columns["Phase"];
                AbbreviationColumn = Columns["Abbreviation"];
                No_AbbreviationColumn = Columns["No_Abbreviation"];
            }

            public PhaseAbbreviationRow AddPhaseAbbreviationRow(bool IsChecked, int PhaseId, string Phase, string Abbreviation, bool No_Abbreviation)
            {
                var row = NewPhaseAbbreviationRow();
                row.ItemArray = new object[] { IsChecked, PhaseId, Phase, Abbreviation, No_Abbreviation };
                Rows.Add(row);
                return row;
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

            public bool IsChecked
            {
                get => (bool)this[table.IsCheckedColumn];
                set => this[table.IsCheckedColumn] = value;
            }

            public bool IsIsCheckedNull() => IsNull(table.IsCheckedColumn);

            public void SetIsCheckedNull() => this[table.IsCheckedColumn] = Convert.DBNull;

            public int PhaseId
            {
                get => (int)this[table.PhaseIdColumn];
                set => this[table.PhaseIdColumn] = value;
            }

            public bool IsPhaseIdNull() => IsNull(table.PhaseIdColumn);

            public void SetPhaseIdNull() => this[table.PhaseIdColumn] = Convert.DBNull;

            public string Phase
            {
                get => (string)this[table.PhaseColumn];
                set => this[table.PhaseColumn] = value;
            }

            public bool IsPhaseNull() => IsNull(table.PhaseColumn);

            public void SetPhaseNull() => this[table.PhaseColumn] = Convert.DBNull;

            public string Abbreviation
            {
                get => (string)this[table.AbbreviationColumn];
                set => this[table.AbbreviationColumn] = value;
            }

            public bool IsAbbreviationNull() => IsNull(table.AbbreviationColumn);

            public void SetAbbreviationNull() => this[table.AbbreviationColumn] = Convert.DBNull;

            public bool No_Abbreviation
            {
                get => (bool)this[table.No_AbbreviationColumn];
                set => this[table.No_AbbreviationColumn] = value;
            }

            public bool IsNo_AbbreviationNull() => IsNull(table.No_AbbreviationColumn);

            public void SetNo_AbbreviationNull() => this[table.No_AbbreviationColumn] = Convert.DBNull;
        }

        public partial class ViewTemplateAbbreviationDataTable : TypedTableBase<ViewTemplateAbbreviationRow>
        {
            public ViewTemplateAbbreviationDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42752);
                Columns.Add(new DataColumn("IsChecked", typeof(bool)));
                Columns.Add(new DataColumn("ViewTemplateId", typeof(int)));
                Columns.Add(new DataColumn("View_Template", typeof(string)));
                Columns.Add(new DataColumn("Abbreviation", typeof(string)));
                InitVars();
            }

            internal ViewTemplateAbbreviationDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn IsCheckedColumn { get; private set; }
            public DataColumn ViewTemplateIdColumn { get; private set; }
            public DataColumn View_TemplateColumn { get; private set; }
            public DataColumn AbbreviationColumn { get; private set; }

            public int Count => Rows.Count;

            public ViewTemplateAbbreviationRow this[int index] => (ViewTemplateAbbreviationRow)Rows[index];

            internal void InitVars()
            {
                IsCheckedColumn = Columns["IsChecked"];
                ViewTemplateIdColumn = Columns["ViewTemplateId"];
                View_TemplateColumn = Columns["View_Template"];
                AbbreviationColumn = Columns["Abbreviation"];
            }

            public ViewTemplateAbbreviationRow AddViewTemplateAbbreviationRow(bool IsChecked, int ViewTemplateId, string View_Template, string Abbreviation)
            {
                var row = NewViewTemplateAbbreviationRow();
                row.ItemArray = new object[] { IsChecked, ViewTemplateId, View_Template, Abbreviation };
                Rows.Add(row);
                return row;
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

            public bool IsChecked
            {
                get => (bool)this[table.IsCheckedColumn];
                set => this[table.IsCheckedColumn] = value;
            }

            public bool IsIsCheckedNull() => IsNull(table.IsCheckedColumn);

            public void SetIsCheckedNull() => this[table.IsCheckedColumn] = Convert.DBNull;

            public int ViewTemplateId
            {
                get => (int)this[table.ViewTemplateIdColumn];
                set => this[table.ViewTemplateIdColumn] = value;
            }

            public bool IsViewTemplateIdNull() => IsNull(table.ViewTemplateIdColumn);

            public void SetViewTemplateIdNull() => this[table.ViewTemplateIdColumn] = Convert.DBNull;

            public string View_Template
            {
                get => (string)this[table.View_TemplateColumn];
                set => this[table.View_TemplateColumn] = value;
            }

            public bool IsView_TemplateNull() => IsNull(table.View_TemplateColumn);

            public void SetView_TemplateNull() => this[table.View_TemplateColumn] = Convert.DBNull;

            public string Abbreviation
            {
                get => (string)this[table.AbbreviationColumn];
                set => this[table.AbbreviationColumn] = value;
            }

            public bool IsAbbreviationNull() => IsNull(table.AbbreviationColumn);

            public void SetAbbreviationNull() => this[table.AbbreviationColumn] = Convert.DBNull;
        }

        public partial class PlanViewCreationErrorDataTable : TypedTableBase<PlanViewCreationErrorRow>
        {
            public PlanViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42804);
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("LevelName", typeof(string)));
                Columns.Add(new DataColumn("PhaseName", typeof(string)));
                Columns.Add(new DataColumn("NamingTemplate", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                InitializeColumns();
            }

            internal PlanViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn LevelNameColumn { get; private set; }
            public DataColumn PhaseNameColumn { get; private set; }
            public DataColumn NamingTemplateColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public PlanViewCreationErrorRow this[int index] => (PlanViewCreationErrorRow)Rows[index];

            internal void InitializeColumns()
            {
                ViewNameColumn = Columns["ViewName"];
                LevelNameColumn = Columns["LevelName"];
                PhaseNameColumn = Columns["PhaseName"];
                NamingTemplateColumn = Columns["NamingTemplate"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public PlanViewCreationErrorRow AddPlanViewCreationErrorRow(string ViewName, string LevelName, string PhaseName, string NamingTemplate, string ErrorMessage)
            {
                var row = NewPlanViewCreationErrorRow();
                row.ItemArray = new object[] { ViewName, LevelName, PhaseName, NamingTemplate, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public string LevelName
            {
                get => (string)this[table.LevelNameColumn];
                set => this[table.LevelNameColumn] = value;
            }

            public bool IsLevelNameNull() => IsNull(table.LevelNameColumn);

            public void SetLevelNameNull() => this[table.LevelNameColumn] = Convert.DBNull;

            public string PhaseName
            {
                get => (string)this[table.PhaseNameColumn];
                set => this[table.PhaseNameColumn] = value;
            }

            public bool IsPhaseNameNull() => IsNull(table.PhaseNameColumn);

            public void SetPhaseNameNull() => this[table.PhaseNameColumn] = Convert.DBNull;

            public string NamingTemplate
            {
                get => (string)this[table.NamingTemplateColumn];
                set => this[table.NamingTemplateColumn] = value;
            }

            public bool IsNamingTemplateNull() => IsNull(table.NamingTemplateColumn);

            public void SetNamingTemplateNull() => this[table.NamingTemplateColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }

        public partial class LevelDataTable : TypedTableBase<LevelRow>
        {
            public LevelDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(27402);
                Columns.Add(new DataColumn("LevelId", typeof(int)));
                Columns.Add(new DataColumn("Name", typeof(string)));
                Columns.Add(new DataColumn("Elevation", typeof(string)));
                Columns.Add(new DataColumn("ElevationAsDouble", typeof(double)));
                InitColumnReferences();
            }

            internal LevelDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn LevelIdColumn { get; private set; }
            public DataColumn NameColumn { get; private set; }
            public DataColumn ElevationColumn { get; private set; }
            public DataColumn ElevationAsDoubleColumn { get; private set; }

            public int Count => Rows.Count;

            public LevelRow this[int index] => (LevelRow)Rows[index];

            internal void InitColumnReferences()
            {
                LevelIdColumn = Columns["LevelId"];
                NameColumn = Columns["Name"];
                ElevationColumn = Columns["Elevation"];
                ElevationAsDoubleColumn = Columns["ElevationAsDouble"];
            }

            public LevelRow AddLevelRow(int LevelId, string Name, string Elevation, double ElevationAsDouble)
            {
                var row = NewLevelRow();
                row.ItemArray = new object[] { LevelId, Name, Elevation, ElevationAsDouble };
                Rows.Add(row);
                return row;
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

            public int LevelId
            {
                get => (int)this[table.LevelIdColumn];
                set => this[table.LevelIdColumn] = value;
            }

            public bool IsLevelIdNull() => IsNull(table.LevelIdColumn);

            public void SetLevelIdNull() => this[table.LevelIdColumn] = Convert.DBNull;

            public string Name
            {
                get => (string)this[table.NameColumn];
                set => this[table.NameColumn] = value;
            }

            public bool IsNameNull() => IsNull(table.NameColumn);

            public void SetNameNull() => this[table.NameColumn] = Convert.DBNull;

            public string Elevation
            {
                get => (string)this[table.ElevationColumn];
                set => this[table.ElevationColumn] = value;
            }

            public bool IsElevationNull() => IsNull(table.ElevationColumn);

            public void SetElevationNull() => this[table.ElevationColumn] = Convert.DBNull;

            public double ElevationAsDouble
            {
                get => (double)this[table.ElevationAsDoubleColumn];
                set => this[table.ElevationAsDoubleColumn] = value;
            }

            public bool IsElevationAsDoubleNull() => IsNull(table.ElevationAsDoubleColumn);

            public void SetElevationAsDoubleNull() => this[table.ElevationAsDoubleColumn] = Convert.DBNull;
        }

        public partial class LevelCreationErrorDataTable : TypedTableBase<LevelCreationErrorRow>
        {
            public LevelCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42850);
                Columns.Add(new DataColumn("SystemName", typeof(string)));
                Columns.Add(new DataColumn("SystemNumber", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                InitColumns();
            }

            internal LevelCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn SystemNameColumn { get; private set; }
            public DataColumn SystemNumberColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public LevelCreationErrorRow this[int index] => (LevelCreationErrorRow)Rows[index];

            internal void InitColumns()
            {
                SystemNameColumn = Columns["SystemName"];
                SystemNumberColumn = Columns["SystemNumber"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public LevelCreationErrorRow AddLevelCreationErrorRow(string SystemName, string SystemNumber, string ErrorMessage)
            {
                var row = NewLevelCreationErrorRow();
                row.ItemArray = new object[] { SystemName, SystemNumber, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string SystemName
            {
                get => (string)this[table.SystemNameColumn];
                set => this[table.SystemNameColumn] = value;
            }

            public bool IsSystemNameNull() => IsNull(table.SystemNameColumn);

            public void SetSystemNameNull() => this[table.SystemNameColumn] = Convert.DBNull;

            public string SystemNumber
            {
                get => (string)this[table.SystemNumberColumn];
                set => this[table.SystemNumberColumn] = value;
            }

            public bool IsSystemNumberNull() => IsNull(table.SystemNumberColumn);

            public void SetSystemNumberNull() => this[table.SystemNumberColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }

        public partial class DependentViewCreationErrorDataTable : TypedTableBase<DependentViewCreationErrorRow>
        {
            public DependentViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42890);
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("ScopeBoxName", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                InitColumns();
            }

            internal DependentViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn ScopeBoxNameColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public DependentViewCreationErrorRow this[int index] => (DependentViewCreationErrorRow)Rows[index];

            internal void InitColumns()
            {
                ViewNameColumn = Columns["ViewName"];
                ScopeBoxNameColumn = Columns["ScopeBoxName"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public DependentViewCreationErrorRow AddDependentViewCreationErrorRow(string ViewName, string ScopeBoxName, string ErrorMessage)
            {
                var row = NewDependentViewCreationErrorRow();
                row.ItemArray = new object[] { ViewName, ScopeBoxName, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public string ScopeBoxName
            {
                get => (string)this[table.ScopeBoxNameColumn];
                set => this[table.ScopeBoxNameColumn] = value;
            }

            public bool IsScopeBoxNameNull() => IsNull(table.ScopeBoxNameColumn);

            public void SetScopeBoxNameNull() => this[table.ScopeBoxNameColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }

        public partial class ViewCreationErrorDataTable : TypedTableBase<ViewCreationErrorRow>
        {
            public ViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42946);
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("PhaseName", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                BindColumns();
            }

            internal ViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn PhaseNameColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public ViewCreationErrorRow this[int index] => (ViewCreationErrorRow)Rows[index];

            internal void BindColumns()
            {
                ViewNameColumn = Columns["ViewName"];
                PhaseNameColumn = Columns["PhaseName"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public ViewCreationErrorRow AddViewCreationErrorRow(string ViewName, string PhaseName, string ErrorMessage)
            {
                var row = NewViewCreationErrorRow();
                row.ItemArray = new object[] { ViewName, PhaseName, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public string PhaseName
            {
                get => (string)this[table.PhaseNameColumn];
                set => this[table.PhaseNameColumn] = value;
            }

            public bool IsPhaseNameNull() => IsNull(table.PhaseNameColumn);

            public void SetPhaseNameNull() => this[table.PhaseNameColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }

        public partial class LevelAbbreviationDataTable : TypedTableBase<LevelAbbreviationRow>
        {
            public LevelAbbreviationDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(42984);
                Columns.Add(new DataColumn("IsChecked", typeof(bool)));
                Columns.Add(new DataColumn("LevelId", typeof(int)));
                Columns.Add(new DataColumn("LevelName", typeof(string)));
                Columns.Add(new DataColumn("Abbreviation", typeof(string)));
                InitVars();
            }

            internal LevelAbbreviationDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn IsCheckedColumn { get; private set; }
            public DataColumn LevelIdColumn { get; private set; }
            public DataColumn LevelNameColumn { get; private set; }
            public DataColumn AbbreviationColumn { get; private set; }

            public int Count => Rows.Count;

            public LevelAbbreviationRow this[int index] => (LevelAbbreviationRow)Rows[index];

            internal void InitVars()
            {
                IsCheckedColumn = Columns["IsChecked"];
                LevelIdColumn = Columns["LevelId"];
                LevelNameColumn = Columns["LevelName"];
                AbbreviationColumn = Columns["Abbreviation"];
            }

            public LevelAbbreviationRow AddLevelAbbreviationRow(bool IsChecked, int LevelId, string LevelName, string Abbreviation)
            {
                var row = NewLevelAbbreviationRow();
                row.ItemArray = new object[] { IsChecked, LevelId, LevelName, Abbreviation };
                Rows.Add(row);
                return row;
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

            public bool IsChecked
            {
                get => (bool)this[table.IsCheckedColumn];
                set => this[table.IsCheckedColumn] = value;
            }

            public bool IsIsCheckedNull() => IsNull(table.IsCheckedColumn);

            public void SetIsCheckedNull() => this[table.IsCheckedColumn] = Convert.DBNull;

            public int LevelId
            {
                get => (int)this[table.LevelIdColumn];
                set => this[table.LevelIdColumn] = value;
            }

            public bool IsLevelIdNull() => IsNull(table.LevelIdColumn);

            public void SetLevelIdNull() => this[table.LevelIdColumn] = Convert.DBNull;

            public string LevelName
            {
                get => (string)this[table.LevelNameColumn];
                set => this[table.LevelNameColumn] = value;
            }

            public bool IsLevelNameNull() => IsNull(table.LevelNameColumn);

            public void SetLevelNameNull() => this[table.LevelNameColumn] = Convert.DBNull;

            public string Abbreviation
            {
                get => (string)this[table.AbbreviationColumn];
                set => this[table.AbbreviationColumn] = value;
            }

            public bool IsAbbreviationNull() => IsNull(table.AbbreviationColumn);

            public void SetAbbreviationNull() => this[table.AbbreviationColumn] = Convert.DBNull;
        }

        public partial class ScheduleViewCreationErrorDataTable : TypedTableBase<ScheduleViewCreationErrorRow>
        {
            public ScheduleViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43022);
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("PhaseName", typeof(string)));
                Columns.Add(new DataColumn("LevelName", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                InitColumns();
            }

            internal ScheduleViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn PhaseNameColumn { get; private set; }
            public DataColumn LevelNameColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public ScheduleViewCreationErrorRow this[int index] => (ScheduleViewCreationErrorRow)Rows[index];

            internal void InitColumns()
            {
                ViewNameColumn = Columns["ViewName"];
                PhaseNameColumn = Columns["PhaseName"];
                LevelNameColumn = Columns["LevelName"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public ScheduleViewCreationErrorRow AddScheduleViewCreationErrorRow(string ViewName, string PhaseName, string LevelName, string ErrorMessage)
            {
                var row = NewScheduleViewCreationErrorRow();
                row.ItemArray = new object[] { ViewName, PhaseName, LevelName, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public string PhaseName
            {
                get => (string)this[table.PhaseNameColumn];
                set => this[table.PhaseNameColumn] = value;
            }

            public bool IsPhaseNameNull() => IsNull(table.PhaseNameColumn);

            public void SetPhaseNameNull() => this[table.PhaseNameColumn] = Convert.DBNull;

            public string LevelName
            {
                get => (string)this[table.LevelNameColumn];
                set => this[table.LevelNameColumn] = value;
            }

            public bool IsLevelNameNull() => IsNull(table.LevelNameColumn);

            public void SetLevelNameNull() => this[table.LevelNameColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }

        public partial class ScheduleViewDataTable : TypedTableBase<ScheduleViewRow>
        {
            public ScheduleViewDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43076);
                Columns.Add(new DataColumn("ViewId", typeof(int)));
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("IsChecked", typeof(bool)));
                Columns.Add(new DataColumn("IsTemplate", typeof(bool)));
                InitializeColumns();
            }

            internal ScheduleViewDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn ViewIdColumn { get; private set; }
            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn IsCheckedColumn { get; private set; }
            public DataColumn IsTemplateColumn { get; private set; }

            public int Count => Rows.Count;

            public ScheduleViewRow this[int index] => (ScheduleViewRow)Rows[index];

            internal void InitializeColumns()
            {
                ViewIdColumn = Columns["ViewId"];
                ViewNameColumn = Columns["ViewName"];
                IsCheckedColumn = Columns["IsChecked"];
                IsTemplateColumn = Columns["IsTemplate"];
            }

            public ScheduleViewRow AddScheduleViewRow(int ViewId, string ViewName, bool IsChecked, bool IsTemplate)
            {
                var row = NewScheduleViewRow();
                row.ItemArray = new object[] { ViewId, ViewName, IsChecked, IsTemplate };
                Rows.Add(row);
                return row;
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

            public int ViewId
            {
                get => (int)this[table.ViewIdColumn];
                set => this[table.ViewIdColumn] = value;
            }

            public bool IsViewIdNull() => IsNull(table.ViewIdColumn);

            public void SetViewIdNull() => this[table.ViewIdColumn] = Convert.DBNull;

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public bool IsChecked
            {
                get => (bool)this[table.IsCheckedColumn];
                set => this[table.IsCheckedColumn] = value;
            }

            public bool IsIsCheckedNull() => IsNull(table.IsCheckedColumn);

            public void SetIsCheckedNull() => this[table.IsCheckedColumn] = Convert.DBNull;

            public bool IsTemplate
            {
                get => (bool)this[table.IsTemplateColumn];
                set => this[table.IsTemplateColumn] = value;
            }

            public bool IsIsTemplateNull() => IsNull(table.IsTemplateColumn);

            public void SetIsTemplateNull() => this[table.IsTemplateColumn] = Convert.DBNull;
        }

        public partial class SheetViewCreationErrorDataTable : TypedTableBase<SheetViewCreationErrorRow>
        {
            public SheetViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43104);
                Columns.Add(new DataColumn("SheetNumber", typeof(string)));
                Columns.Add(new DataColumn("ColumnName", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                BindColumns();
            }

            internal SheetViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn SheetNumberColumn { get; private set; }
            public DataColumn ColumnNameColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public SheetViewCreationErrorRow this[int index] => (SheetViewCreationErrorRow)Rows[index];

            internal void BindColumns()
            {
                SheetNumberColumn = Columns["SheetNumber"];
                ColumnNameColumn = Columns["ColumnName"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public SheetViewCreationErrorRow AddSheetViewCreationErrorRow(string SheetNumber, string ColumnName, string ErrorMessage)
            {
                var row = NewSheetViewCreationErrorRow();
                row.ItemArray = new object[] { SheetNumber, ColumnName, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string SheetNumber
            {
                get => (string)this[table.SheetNumberColumn];
                set => this[table.SheetNumberColumn] = value;
            }

            public bool IsSheetNumberNull() => IsNull(table.SheetNumberColumn);

            public void SetSheetNumberNull() => this[table.SheetNumberColumn] = Convert.DBNull;

            public string ColumnName
            {
                get => (string)this[table.ColumnNameColumn];
                set => this[table.ColumnNameColumn] = value;
            }

            public bool IsColumnNameNull() => IsNull(table.ColumnNameColumn);

            public void SetColumnNameNull() => this[table.ColumnNameColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }

        public partial class ViewCreatorSettingsDataTable : TypedTableBase<ViewCreatorSettingsRow>
        {
            public ViewCreatorSettingsDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(3806);
                Columns.Add(new DataColumn("Prefix", typeof(string)));
                Columns.Add(new DataColumn("ViewNameFormatPart1", typeof(int)));
                Columns.Add(new DataColumn("ViewNameFormatPart2", typeof(int)));
                Columns.Add(new DataColumn("ViewNameFormatPart3", typeof(int)));
                Columns.Add(new DataColumn("Suffix", typeof(string)));
                Columns.Add(new DataColumn("ViewNameSeparator", typeof(string)));
                Columns.Add(new DataColumn("AddSpaceBeforeAndAfterSeparator", typeof(bool)));
                InitVars();
            }

            internal ViewCreatorSettingsDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn PrefixColumn { get; private set; }
            public DataColumn ViewNameFormatPart1Column { get; private set; }
            public DataColumn ViewNameFormatPart2Column { get; private set; }
            public DataColumn ViewNameFormatPart3Column { get; private set; }
            public DataColumn SuffixColumn { get; private set; }
            public DataColumn ViewNameSeparatorColumn { get; private set; }
            public DataColumn AddSpaceBeforeAndAfterSeparatorColumn { get; private set; }

            public int Count => Rows.Count;

            public ViewCreatorSettingsRow this[int index] => (ViewCreatorSettingsRow)Rows[index];

            internal void InitVars()
            {
                PrefixColumn = Columns["Prefix"];
                ViewNameFormatPart1Column = Columns["ViewNameFormatPart1"];
                ViewNameFormatPart2Column = Columns["ViewNameFormatPart2"];
                ViewNameFormatPart3Column = Columns["ViewNameFormatPart3"];
                SuffixColumn = Columns["Suffix"];
                ViewNameSeparatorColumn = Columns["ViewNameSeparator"];
                AddSpaceBeforeAndAfterSeparatorColumn = Columns["AddSpaceBeforeAndAfterSeparator"];
            }

            public ViewCreatorSettingsRow AddViewCreatorSettingsRow(string Prefix, int ViewNameFormatPart1, int ViewNameFormatPart2, int ViewNameFormatPart3, string Suffix, string ViewNameSeparator, bool AddSpaceBeforeAndAfterSeparator)
            {
                var row = NewViewCreatorSettingsRow();
                row.ItemArray = new object[] { Prefix, ViewNameFormatPart1, ViewNameFormatPart2, ViewNameFormatPart3, Suffix, ViewNameSeparator, AddSpaceBeforeAndAfterSeparator };
                Rows.Add(row);
                return row;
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

            public string Prefix
            {
                get => (string)this[table.PrefixColumn];
                set => this[table.PrefixColumn] = value;
            }

            public bool IsPrefixNull() => IsNull(table.PrefixColumn);

            public void SetPrefixNull() => this[table.PrefixColumn] = Convert.DBNull;

            public int ViewNameFormatPart1
            {
                get => (int)this[table.ViewNameFormatPart1Column];
                set => this[table.ViewNameFormatPart1Column] = value;
            }

            public bool IsViewNameFormatPart1Null() => IsNull(table.ViewNameFormatPart1Column);

            public void SetViewNameFormatPart1Null() => this[table.ViewNameFormatPart1Column] = Convert.DBNull;

            public int ViewNameFormatPart2
            {
                get => (int)this[table.ViewNameFormatPart2Column];
                set => this[table.ViewNameFormatPart2Column] = value;
            }

            public bool IsViewNameFormatPart2Null() => IsNull(table.ViewNameFormatPart2Column);

            public void SetViewNameFormatPart2Null() => this[table.ViewNameFormatPart2Column] = Convert.DBNull;

            public int ViewNameFormatPart3
            {
                get => (int)this[table.ViewNameFormatPart3Column];
                set => this[table.ViewNameFormatPart3Column] = value;
            }

            public bool IsViewNameFormatPart3Null() => IsNull(table.ViewNameFormatPart3Column);

            public void SetViewNameFormatPart3Null() => this[table.ViewNameFormatPart3Column] = Convert.DBNull;

            public string Suffix
            {
                get => (string)this[table.SuffixColumn];
                set => this[table.SuffixColumn] = value;
            }

            public bool IsSuffixNull() => IsNull(table.SuffixColumn);

            public void SetSuffixNull() => this[table.SuffixColumn] = Convert.DBNull;

            public string ViewNameSeparator
            {
                get => (string)this[table.ViewNameSeparatorColumn];
                set => this[table.ViewNameSeparatorColumn] = value;
            }

            public bool IsViewNameSeparatorNull() => IsNull(table.ViewNameSeparatorColumn);

            public void SetViewNameSeparatorNull() => this[table.ViewNameSeparatorColumn] = Convert.DBNull;

            public bool AddSpaceBeforeAndAfterSeparator
            {
                get => (bool)this[table.AddSpaceBeforeAndAfterSeparatorColumn];
                set => this[table.AddSpaceBeforeAndAfterSeparatorColumn] = value;
            }

            public bool IsAddSpaceBeforeAndAfterSeparatorNull() => IsNull(table.AddSpaceBeforeAndAfterSeparatorColumn);

            public void SetAddSpaceBeforeAndAfterSeparatorNull() => this[table.AddSpaceBeforeAndAfterSeparatorColumn] = Convert.DBNull;
        }

        public partial class _3DViewDataTable : TypedTableBase<_3DViewRow>
        {
            public _3DViewDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43152);
                Columns.Add(new DataColumn("IsChecked", typeof(bool)));
                Columns.Add(new DataColumn("WorksetId", typeof(int)));
                Columns.Add(new DataColumn("WorksetName", typeof(string)));
                InitVars();
            }

            internal _3DViewDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn IsCheckedColumn { get; private set; }
            public DataColumn WorksetIdColumn { get; private set; }
            public DataColumn WorksetNameColumn { get; private set; }

            public int Count => Rows.Count;

            public _3DViewRow this[int index] => (_3DViewRow)Rows[index];

            internal void InitVars()
            {
                IsCheckedColumn = Columns["IsChecked"];
                WorksetIdColumn = Columns["WorksetId"];
                WorksetNameColumn = Columns["WorksetName"];
            }

            public _3DViewRow Add_3DViewRow(bool IsChecked, int WorksetId, string WorksetName)
            {
                var row = New_3DViewRow();
                row.ItemArray = new object[] { IsChecked, WorksetId, WorksetName };
                Rows.Add(row);
                return row;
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

            public bool IsChecked
            {
                get => (bool)this[table.IsCheckedColumn];
                set => this[table.IsCheckedColumn] = value;
            }

            public bool IsIsCheckedNull() => IsNull(table.IsCheckedColumn);

            public void SetIsCheckedNull() => this[table.IsCheckedColumn] = Convert.DBNull;

            public int WorksetId
            {
                get => (int)this[table.WorksetIdColumn];
                set => this[table.WorksetIdColumn] = value;
            }

            public bool IsWorksetIdNull() => IsNull(table.WorksetIdColumn);

            public void SetWorksetIdNull() => this[table.WorksetIdColumn] = Convert.DBNull;

            public string WorksetName
            {
                get => (string)this[table.WorksetNameColumn];
                set => this[table.WorksetNameColumn] = value;
            }

            public bool IsWorksetNameNull() => IsNull(table.WorksetNameColumn);

            public void SetWorksetNameNull() => this[table.WorksetNameColumn] = Convert.DBNull;
        }

        public partial class _3DViewCreationErrorDataTable : TypedTableBase<_3DViewCreationErrorRow>
        {
            public _3DViewCreationErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43168);
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("WorksetName", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                InitVars();
            }

            internal _3DViewCreationErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn WorksetNameColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public _3DViewCreationErrorRow this[int index] => (_3DViewCreationErrorRow)Rows[index];

            internal void InitVars()
            {
                ViewNameColumn = Columns["ViewName"];
                WorksetNameColumn = Columns["WorksetName"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public _3DViewCreationErrorRow Add_3DViewCreationErrorRow(string ViewName, string WorksetName, string ErrorMessage)
            {
                var row = New_3DViewCreationErrorRow();
                row.ItemArray = new object[] { ViewName, WorksetName, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public string WorksetName
            {
                get => (string)this[table.WorksetNameColumn];
                set => this[table.WorksetNameColumn] = value;
            }

            public bool IsWorksetNameNull() => IsNull(table.WorksetNameColumn);

            public void SetWorksetNameNull() => this[table.WorksetNameColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }

        public partial class DuplicateViewDataTable : TypedTableBase<DuplicateViewRow>
        {
            public DuplicateViewDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43210);
                Columns.Add(new DataColumn("IsChecked", typeof(bool)));
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("ViewId", typeof(int)));
                Columns.Add(new DataColumn("ViewType", typeof(string)));
                Columns.Add(new DataColumn("NewViewName", typeof(string)));
                InitVars();
            }

            internal DuplicateViewDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn IsCheckedColumn { get; private set; }
            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn ViewIdColumn { get; private set; }
            public DataColumn ViewTypeColumn { get; private set; }
            public DataColumn NewViewNameColumn { get; private set; }

            public int Count => Rows.Count;

            public DuplicateViewRow this[int index] => (DuplicateViewRow)Rows[index];

            internal void InitVars()
            {
                IsCheckedColumn = Columns["IsChecked"];
                ViewNameColumn = Columns["ViewName"];
                ViewIdColumn = Columns["ViewId"];
                ViewTypeColumn = Columns["ViewType"];
                NewViewNameColumn = Columns["NewViewName"];
            }

            public DuplicateViewRow AddDuplicateViewRow(bool IsChecked, string ViewName, int ViewId, string ViewType, string NewViewName)
            {
                var row = NewDuplicateViewRow();
                row.ItemArray = new object[] { IsChecked, ViewName, ViewId, ViewType, NewViewName };
                Rows.Add(row);
                return row;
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

            public bool IsChecked
            {
                get => (bool)this[table.IsCheckedColumn];
                set => this[table.IsCheckedColumn] = value;
            }

            public bool IsIsCheckedNull() => IsNull(table.IsCheckedColumn);

            public void SetIsCheckedNull() => this[table.IsCheckedColumn] = Convert.DBNull;

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public int ViewId
            {
                get => (int)this[table.ViewIdColumn];
                set => this[table.ViewIdColumn] = value;
            }

            public bool IsViewIdNull() => IsNull(table.ViewIdColumn);

            public void SetViewIdNull() => this[table.ViewIdColumn] = Convert.DBNull;

            public string ViewType
            {
                get => (string)this[table.ViewTypeColumn];
                set => this[table.ViewTypeColumn] = value;
            }

            public bool IsViewTypeNull() => IsNull(table.ViewTypeColumn);

            public void SetViewTypeNull() => this[table.ViewTypeColumn] = Convert.DBNull;

            public string NewViewName
            {
                get => (string)this[table.NewViewNameColumn];
                set => this[table.NewViewNameColumn] = value;
            }

            public bool IsNewViewNameNull() => IsNull(table.NewViewNameColumn);

            public void SetNewViewNameNull() => this[table.NewViewNameColumn] = Convert.DBNull;
        }

        public partial class DuplicateViewErrorDataTable : TypedTableBase<DuplicateViewErrorRow>
        {
            public DuplicateViewErrorDataTable()
            {
                TableName = global::StringLookup.StringLookup.GetString(43240);
                Columns.Add(new DataColumn("ViewName", typeof(string)));
                Columns.Add(new DataColumn("Phase", typeof(string)));
                Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
                InitVars();
            }

            internal DuplicateViewErrorDataTable(DataTable table) : this()
            {
                TableName = table.TableName;
            }

            public DataColumn ViewNameColumn { get; private set; }
            public DataColumn PhaseColumn { get; private set; }
            public DataColumn ErrorMessageColumn { get; private set; }

            public int Count => Rows.Count;

            public DuplicateViewErrorRow this[int index] => (DuplicateViewErrorRow)Rows[index];

            internal void InitVars()
            {
                ViewNameColumn = Columns["ViewName"];
                PhaseColumn = Columns["Phase"];
                ErrorMessageColumn = Columns["ErrorMessage"];
            }

            public DuplicateViewErrorRow AddDuplicateViewErrorRow(string ViewName, string Phase, string ErrorMessage)
            {
                var row = NewDuplicateViewErrorRow();
                row.ItemArray = new object[] { ViewName, Phase, ErrorMessage };
                Rows.Add(row);
                return row;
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

            public string ViewName
            {
                get => (string)this[table.ViewNameColumn];
                set => this[table.ViewNameColumn] = value;
            }

            public bool IsViewNameNull() => IsNull(table.ViewNameColumn);

            public void SetViewNameNull() => this[table.ViewNameColumn] = Convert.DBNull;

            public string Phase
            {
                get => (string)this[table.PhaseColumn];
                set => this[table.PhaseColumn] = value;
            }

            public bool IsPhaseNull() => IsNull(table.PhaseColumn);

            public void SetPhaseNull() => this[table.PhaseColumn] = Convert.DBNull;

            public string ErrorMessage
            {
                get => (string)this[table.ErrorMessageColumn];
                set => this[table.ErrorMessageColumn] = value;
            }

            public bool IsErrorMessageNull() => IsNull(table.ErrorMessageColumn);

            public void SetErrorMessageNull() => this[table.ErrorMessageColumn] = Convert.DBNull;
        }
    }
}
