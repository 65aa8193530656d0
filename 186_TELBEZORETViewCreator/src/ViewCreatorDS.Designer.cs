namespace TELBEZO.RET.ViewCreator {
    
    
    public partial class ViewCreatorDS : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(19950)] != null)) {
                    base.Tables.Add(new PhaseAbbreviationDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(19950)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(42752)] != null)) {
                    base.Tables.Add(new ViewTemplateAbbreviationDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(42752)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(42804)] != null)) {
                    base.Tables.Add(new PlanViewCreationErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(42804)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(27402)] != null)) {
                    base.Tables.Add(new LevelDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(27402)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(42850)] != null)) {
                    base.Tables.Add(new LevelCreationErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(42850)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(42890)] != null)) {
                    base.Tables.Add(new DependentViewCreationErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(42890)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(42946)] != null)) {
                    base.Tables.Add(new ViewCreationErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(42946)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(42984)] != null)) {
                    base.Tables.Add(new LevelAbbreviationDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(42984)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(43022)] != null)) {
                    base.Tables.Add(new ScheduleViewCreationErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(43022)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(43076)] != null)) {
                    base.Tables.Add(new ScheduleViewDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(43076)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(43104)] != null)) {
                    base.Tables.Add(new SheetViewCreationErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(43104)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(3806)] != null)) {
                    base.Tables.Add(new ViewCreatorSettingsDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(3806)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(43152)] != null)) {
                    base.Tables.Add(new _3DViewDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(43152)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(43168)] != null)) {
                    base.Tables.Add(new _3DViewCreationErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(43168)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(43210)] != null)) {
                    base.Tables.Add(new DuplicateViewDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(43210)]));
                }
                if ((ds.Tables[global::StringLookup.StringLookup.GetString(43240)] != null)) {
                    base.Tables.Add(new DuplicateViewErrorDataTable(ds.Tables[global::StringLookup.StringLookup.GetString(43240)]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitializeDataTables();
            }
            else {
                this.ReadXml(reader);
                this.InitializeDataTables();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitializeDataTables() {
            this.InitializeDataTables(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitializeDataTables(bool initTable) {
            this.phaseAbbreviationTable = ((PhaseAbbreviationDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(19950)]));
            if ((initTable == true)) {
                if ((this.phaseAbbreviationTable != null)) {
                    this.phaseAbbreviationTable.InitVars();
                }
            }
            this.viewTemplateAbbreviationTable = ((ViewTemplateAbbreviationDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(42752)]));
            if ((initTable == true)) {
                if ((this.viewTemplateAbbreviationTable != null)) {
                    this.viewTemplateAbbreviationTable.InitVars();
                }
            }
            this.planViewCreationErrorTable = ((PlanViewCreationErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(42804)]));
            if ((initTable == true)) {
                if ((this.planViewCreationErrorTable != null)) {
                    this.planViewCreationErrorTable.InitializeColumns();
                }
            }
            this.levelTable = ((LevelDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(27402)]));
            if ((initTable == true)) {
                if ((this.levelTable != null)) {
                    this.levelTable.InitColumnReferences();
                }
            }
            this.levelCreationErrorTable = ((LevelCreationErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(42850)]));
            if ((initTable == true)) {
                if ((this.levelCreationErrorTable != null)) {
                    this.levelCreationErrorTable.InitColumns();
                }
            }
            this.dependentViewCreationErrorTable = ((DependentViewCreationErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(42890)]));
            if ((initTable == true)) {
                if ((this.dependentViewCreationErrorTable != null)) {
                    this.dependentViewCreationErrorTable.InitColumns();
                }
            }
            this.viewCreationErrorTable = ((ViewCreationErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(42946)]));
            if ((initTable == true)) {
                if ((this.viewCreationErrorTable != null)) {
                    this.viewCreationErrorTable.BindColumns();
                }
            }
            this.levelAbbreviationTable = ((LevelAbbreviationDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(42984)]));
            if ((initTable == true)) {
                if ((this.levelAbbreviationTable != null)) {
                    this.levelAbbreviationTable.InitVars();
                }
            }
            this.scheduleViewCreationErrorTable = ((ScheduleViewCreationErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(43022)]));
            if ((initTable == true)) {
                if ((this.scheduleViewCreationErrorTable != null)) {
                    this.scheduleViewCreationErrorTable.InitColumns();
                }
            }
            this.scheduleViewTable = ((ScheduleViewDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(43076)]));
            if ((initTable == true)) {
                if ((this.scheduleViewTable != null)) {
                    this.scheduleViewTable.InitializeColumns();
                }
            }
            this.sheetViewCreationErrorTable = ((SheetViewCreationErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(43104)]));
            if ((initTable == true)) {
                if ((this.sheetViewCreationErrorTable != null)) {
                    this.sheetViewCreationErrorTable.BindColumns();
                }
            }
            this.viewCreatorSettingsTable = ((ViewCreatorSettingsDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(3806)]));
            if ((initTable == true)) {
                if ((this.viewCreatorSettingsTable != null)) {
                    this.viewCreatorSettingsTable.InitVars();
                }
            }
            this.view3DTable = ((_3DViewDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(43152)]));
            if ((initTable == true)) {
                if ((this.view3DTable != null)) {
                    this.view3DTable.InitVars();
                }
            }
            this.view3DCreationErrorTable = ((_3DViewCreationErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(43168)]));
            if ((initTable == true)) {
                if ((this.view3DCreationErrorTable != null)) {
                    this.view3DCreationErrorTable.InitVars();
                }
            }
            this.duplicateViewTable = ((DuplicateViewDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(43210)]));
            if ((initTable == true)) {
                if ((this.duplicateViewTable != null)) {
                    this.duplicateViewTable.InitVars();
                }
            }
            this.duplicateViewErrorTable = ((DuplicateViewErrorDataTable)(base.Tables[global::StringLookup.StringLookup.GetString(43240)]));
            if ((initTable == true)) {
                if ((this.duplicateViewErrorTable != null)) {
                    this.duplicateViewErrorTable.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeDataSet() {
            this.DataSetName = global::StringLookup.StringLookup.GetString(43280);
            this.Prefix = "";
            this.Namespace = global::StringLookup.StringLookup.GetString(43310);
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.phaseAbbreviationTable = new PhaseAbbreviationDataTable();
            base.Tables.Add(this.phaseAbbreviationTable);
            this.viewTemplateAbbreviationTable = new ViewTemplateAbbreviationDataTable();
            base.Tables.Add(this.viewTemplateAbbreviationTable);
            this.planViewCreationErrorTable = new PlanViewCreationErrorDataTable();
            base.Tables.Add(this.planViewCreationErrorTable);
            this.levelTable = new LevelDataTable();
            base.Tables.Add(this.levelTable);
            this.levelCreationErrorTable = new LevelCreationErrorDataTable();
            base.Tables.Add(this.levelCreationErrorTable);
            this.dependentViewCreationErrorTable = new DependentViewCreationErrorDataTable();
            base.Tables.Add(this.dependentViewCreationErrorTable);
            this.viewCreationErrorTable = new ViewCreationErrorDataTable();
            base.Tables.Add(this.viewCreationErrorTable);
            this.levelAbbreviationTable = new LevelAbbreviationDataTable();
            base.Tables.Add(this.levelAbbreviationTable);
            this.scheduleViewCreationErrorTable = new ScheduleViewCreationErrorDataTable();
            base.Tables.Add(this.scheduleViewCreationErrorTable);
            this.scheduleViewTable = new ScheduleViewDataTable();
            base.Tables.Add(this.scheduleViewTable);
            this.sheetViewCreationErrorTable = new SheetViewCreationErrorDataTable();
            base.Tables.Add(this.sheetViewCreationErrorTable);
            this.viewCreatorSettingsTable = new ViewCreatorSettingsDataTable();
            base.Tables.Add(this.viewCreatorSettingsTable);
            this.view3DTable = new _3DViewDataTable();
            base.Tables.Add(this.view3DTable);
            this.view3DCreationErrorTable = new _3DViewCreationErrorDataTable();
            base.Tables.Add(this.view3DCreationErrorTable);
            this.duplicateViewTable = new DuplicateViewDataTable();
            base.Tables.Add(this.duplicateViewTable);
            this.duplicateViewErrorTable = new DuplicateViewErrorDataTable();
            base.Tables.Add(this.duplicateViewErrorTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeTables2() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeRelations2() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved1() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved2() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved3() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved4() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved5() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved6() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved7() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeReserved8() {
            return false;
        }
    }
}

#pragma warning restore 1591
