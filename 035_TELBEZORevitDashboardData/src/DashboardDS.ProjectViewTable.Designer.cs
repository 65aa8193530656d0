namespace TELBEZO.Revit.DashboardData {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DashboardDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DashboardDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ProjectViewDataTable : global::System.Data.TypedTableBase<ProjectViewRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitVars() {
                this.columnLOADED_ID = base.Columns["LOADED_ID"];
                this.columnPROJECT_GUID = base.Columns["PROJECT_GUID"];
                this.columnAPP_NAME = base.Columns["APP_NAME"];
                this.columnMARKED_AS_REPLACE = base.Columns["MARKED_AS_REPLACE"];
                this.columnLaborId = base.Columns["LaborId"];
                this.columnLaborSavingId = base.Columns["LaborSavingId"];
                this.columnLaborStrikeId = base.Columns["LaborStrikeId"];
                this.columnLaborTimeDisplacedId = base.Columns["LaborTimeDisplacedId"];
                this.columnSelfLabor = base.Columns["SelfLabor"];
                this.columnAssistSavingsAttributed = base.Columns["AssistSavingsAttributed"];
                this.columnAssistStrikeAttributed = base.Columns["AssistStrikeAttributed"];
                this.columnSelfTimeDisplaced = base.Columns["SelfTimeDisplaced"];
                this.columnAssistTimeDisplacedAttributed = base.Columns["AssistTimeDisplacedAttributed"];
                this.columnMatSCL = base.Columns["MatSCL"];
                this.columnGrossAreaValue = base.Columns["GrossAreaValue"];
                this.columnBudgetAreaValue = base.Columns["BudgetAreaValue"];
                this.columnGrossAreaCostValue = base.Columns["GrossAreaCostValue"];
                this.columnGrossAreaCostCurrency = base.Columns["GrossAreaCostCurrency"];
                this.columnCurrencyDecRounding = base.Columns["CurrencyDecRounding"];
                this.columnBudgetSource = base.Columns["BudgetSource"];
                this.columnLastSave = base.Columns["LastSave"];
                this.columnBudgetTotalCost = base.Columns["BudgetTotalCost"];
                this.columnBudgetLaborCost = base.Columns["BudgetLaborCost"];
                this.columnBudgetMaterialCost = base.Columns["BudgetMaterialCost"];
                this.columnSelfTotalSavings = base.Columns["SelfTotalSavings"];
                this.columnSelfMaterialSavings = base.Columns["SelfMaterialSavings"];
                this.columnSelfLaborSavings = base.Columns["SelfLaborSavings"];
                this.columnCurrencyUnits = base.Columns["CurrencyUnits"];
                this.columnMarkupFactor = base.Columns["MarkupFactor"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitClass() {
                this.columnLOADED_ID = new global::System.Data.DataColumn("LOADED_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOADED_ID);
                this.columnPROJECT_GUID = new global::System.Data.DataColumn("PROJECT_GUID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROJECT_GUID);
                this.columnAPP_NAME = new global::System.Data.DataColumn("APP_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAPP_NAME);
                this.columnMARKED_AS_REPLACE = new global::System.Data.DataColumn("MARKED_AS_REPLACE", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMARKED_AS_REPLACE);
                this.columnLaborId = new global::System.Data.DataColumn("LaborId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaborId);
                this.columnLaborSavingId = new global::System.Data.DataColumn("LaborSavingId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaborSavingId);
                this.columnLaborStrikeId = new global::System.Data.DataColumn("LaborStrikeId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaborStrikeId);
                this.columnLaborTimeDisplacedId = new global::System.Data.DataColumn("LaborTimeDisplacedId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaborTimeDisplacedId);
                this.columnSelfLabor = new global::System.Data.DataColumn("SelfLabor", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelfLabor);
                this.columnAssistSavingsAttributed = new global::System.Data.DataColumn("AssistSavingsAttributed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssistSavingsAttributed);
                this.columnAssistStrikeAttributed = new global::System.Data.DataColumn("AssistStrikeAttributed", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssistStrikeAttributed);
                this.columnSelfTimeDisplaced = new global::System.Data.DataColumn("SelfTimeDisplaced", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelfTimeDisplaced);
                this.columnAssistTimeDisplacedAttributed = new global::System.Data.DataColumn("AssistTimeDisplacedAttributed", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssistTimeDisplacedAttributed);
                this.columnMatSCL = new global::System.Data.DataColumn("MatSCL", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatSCL);
                this.columnGrossAreaValue = new global::System.Data.DataColumn("GrossAreaValue", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossAreaValue);
                this.columnBudgetAreaValue = new global::System.Data.DataColumn("BudgetAreaValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBudgetAreaValue);
                this.columnGrossAreaCostValue = new global::System.Data.DataColumn("GrossAreaCostValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossAreaCostValue);
                this.columnGrossAreaCostCurrency = new global::System.Data.DataColumn("GrossAreaCostCurrency", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossAreaCostCurrency);
                this.columnCurrencyDecRounding = new global::System.Data.DataColumn("CurrencyDecRounding", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrencyDecRounding);
                this.columnBudgetSource = new global::System.Data.DataColumn("BudgetSource", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBudgetSource);
                this.columnLastSave = new global::System.Data.DataColumn("LastSave", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastSave);
                this.columnBudgetTotalCost = new global::System.Data.DataColumn("BudgetTotalCost", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBudgetTotalCost);
                this.columnBudgetLaborCost = new global::System.Data.DataColumn("BudgetLaborCost", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBudgetLaborCost);
                this.columnBudgetMaterialCost = new global::System.Data.DataColumn("BudgetMaterialCost", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBudgetMaterialCost);
                this.columnSelfTotalSavings = new global::System.Data.DataColumn("SelfTotalSavings", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelfTotalSavings);
                this.columnSelfMaterialSavings = new global::System.Data.DataColumn("SelfMaterialSavings", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelfMaterialSavings);
                this.columnSelfLaborSavings = new global::System.Data.DataColumn("SelfLaborSavings", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelfLaborSavings);
                this.columnCurrencyUnits = new global::System.Data.DataColumn("CurrencyUnits", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrencyUnits);
                this.columnMarkupFactor = new global::System.Data.DataColumn("MarkupFactor", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarkupFactor);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("RevitDashboardConstraint1", new global::System.Data.DataColumn[] {
                                this.columnLOADED_ID,
                                this.columnPROJECT_GUID}, true));
                this.columnLOADED_ID.AllowDBNull = false;
                this.columnPROJECT_GUID.AllowDBNull = false;
                this.columnAPP_NAME.AllowDBNull = false;
                this.columnAPP_NAME.MaxLength = 2147483647;
                this.columnMARKED_AS_REPLACE.AllowDBNull = false;
                this.columnLaborId.AllowDBNull = false;
                this.columnLaborStrikeId.AllowDBNull = false;
                this.columnSelfLabor.AllowDBNull = false;
                this.columnAssistSavingsAttributed.AllowDBNull = false;
                this.columnMatSCL.AllowDBNull = false;
                this.columnGrossAreaValue.AllowDBNull = false;
                this.columnBudgetSource.MaxLength = 512;
                this.columnLastSave.AllowDBNull = false;
                this.columnLastSave.MaxLength = 50;
                this.columnCurrencyUnits.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ProjectViewRow NewProjectViewRow() {
                return ((ProjectViewRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProjectViewRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Type GetRowType() {
                return typeof(ProjectViewRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProjectViewRowChanged != null)) {
                    this.ProjectViewRowChanged(this, new ProjectViewRowChangeEvent(((ProjectViewRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProjectViewRowChanging != null)) {
                    this.ProjectViewRowChanging(this, new ProjectViewRowChangeEvent(((ProjectViewRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProjectViewRowDeleted != null)) {
                    this.ProjectViewRowDeleted(this, new ProjectViewRowChangeEvent(((ProjectViewRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProjectViewRowDeleting != null)) {
                    this.ProjectViewRowDeleting(this, new ProjectViewRowChangeEvent(((ProjectViewRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RemoveProjectViewRow(ProjectViewRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
