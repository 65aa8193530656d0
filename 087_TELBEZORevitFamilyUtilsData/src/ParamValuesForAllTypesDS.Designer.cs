namespace TELBEZO.Revit.FamilyUtilsData {

    public partial class ParamValuesForAllTypesDS {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ParameterDataTable : global::System.Data.TypedTableBase<ParameterRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitColumns() {
                this.PrimaryKeyColumn = base.Columns[ResourceStrings.Messages.GetString(1254)];
                this.SecondaryKeyColumn = base.Columns[ResourceStrings.Messages.GetString(1274)];
                this.IntColumnOne = base.Columns[ResourceStrings.Messages.GetString(12604)];
                this.TextColumnOne = base.Columns[ResourceStrings.Messages.GetString(12622)];
                this.TextColumnTwo = base.Columns[ResourceStrings.Messages.GetString(12652)];
                this.IntColumnTwo = base.Columns[ResourceStrings.Messages.GetString(5522)];
                this.TextColumnThree = base.Columns[ResourceStrings.Messages.GetString(12690)];
                this.IntColumnThree = base.Columns[ResourceStrings.Messages.GetString(12736)];
                this.TextColumnFour = base.Columns[ResourceStrings.Messages.GetString(9586)];
                this.FlagColumnOne = base.Columns[ResourceStrings.Messages.GetString(5470)];
                this.FlagColumnTwo = base.Columns[ResourceStrings.Messages.GetString(9740)];
                this.TextColumnFive = base.Columns[ResourceStrings.Messages.GetString(5608)];
                this.TextColumnSix = base.Columns[ResourceStrings.Messages.GetString(12766)];
                this.DoubleColumn = base.Columns[ResourceStrings.Messages.GetString(12796)];
                this.FlagColumnThree = base.Columns[ResourceStrings.Messages.GetString(9786)];
                this.FlagColumnFour = base.Columns[ResourceStrings.Messages.GetString(9810)];
                this.IntColumnFour = base.Columns[ResourceStrings.Messages.GetString(12836)];
                this.TextColumnSeven = base.Columns[ResourceStrings.Messages.GetString(12890)];
                this.IdentifierColumn = base.Columns[ResourceStrings.Messages.GetString(12948)];
                this.FlagColumnFive = base.Columns[ResourceStrings.Messages.GetString(12990)];
                this.FlagColumnSix = base.Columns[ResourceStrings.Messages.GetString(13012)];
                this.FlagColumnSeven = base.Columns[ResourceStrings.Messages.GetString(13036)];
                this.IntColumnFive = base.Columns[ResourceStrings.Messages.GetString(13056)];
                this.TextColumnEight = base.Columns[ResourceStrings.Messages.GetString(9654)];
                this.TextColumnNine = base.Columns[ResourceStrings.Messages.GetString(9846)];
                this.TextColumnTen = base.Columns[ResourceStrings.Messages.GetString(9892)];
                this.TextColumnEleven = base.Columns[ResourceStrings.Messages.GetString(9924)];
                this.TextColumnTwelve = base.Columns[ResourceStrings.Messages.GetString(9972)];
                this.TextColumnThirteen = base.Columns[ResourceStrings.Messages.GetString(5728)];
                this.TextColumnFourteen = base.Columns[ResourceStrings.Messages.GetString(5774)];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void CreateColumns() {
                this.PrimaryKeyColumn = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(1254), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.PrimaryKeyColumn);
                this.SecondaryKeyColumn = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(1274), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SecondaryKeyColumn);
                this.IntColumnOne = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12604), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IntColumnOne);
                this.TextColumnOne = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12622), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnOne);
                this.TextColumnTwo = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12652), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnTwo);
                this.IntColumnTwo = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(5522), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IntColumnTwo);
                this.TextColumnThree = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12690), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnThree);
                this.IntColumnThree = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12736), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IntColumnThree);
                this.TextColumnFour = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9586), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnFour);
                this.FlagColumnOne = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(5470), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FlagColumnOne);
                this.FlagColumnTwo = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9740), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FlagColumnTwo);
                this.TextColumnFive = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(5608), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnFive);
                this.TextColumnSix = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12766), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnSix);
                this.DoubleColumn = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12796), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.DoubleColumn);
                this.FlagColumnThree = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9786), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FlagColumnThree);
                this.FlagColumnFour = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9810), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FlagColumnFour);
                this.IntColumnFour = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12836), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IntColumnFour);
                this.TextColumnSeven = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12890), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnSeven);
                this.IdentifierColumn = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12948), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IdentifierColumn);
                this.FlagColumnFive = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(12990), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FlagColumnFive);
                this.FlagColumnSix = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(13012), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FlagColumnSix);
                this.FlagColumnSeven = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(13036), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FlagColumnSeven);
                this.IntColumnFive = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(13056), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IntColumnFive);
                this.TextColumnEight = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9654), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnEight);
                this.TextColumnNine = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9846), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnNine);
                this.TextColumnTen = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9892), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnTen);
                this.TextColumnEleven = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9924), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnEleven);
                this.TextColumnTwelve = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(9972), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnTwelve);
                this.TextColumnThirteen = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(5728), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnThirteen);
                this.TextColumnFourteen = new global::System.Data.DataColumn(ResourceStrings.Messages.GetString(5774), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TextColumnFourteen);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(ResourceStrings.Messages.GetString(5806), new global::System.Data.DataColumn[] {
                                this.PrimaryKeyColumn,
                                this.SecondaryKeyColumn}, true));
                this.PrimaryKeyColumn.AllowDBNull = false;
                this.PrimaryKeyColumn.MaxLength = 200;
                this.SecondaryKeyColumn.AllowDBNull = false;
                this.SecondaryKeyColumn.MaxLength = 200;
                this.TextColumnOne.MaxLength = 50;
                this.TextColumnTwo.AllowDBNull = false;
                this.TextColumnTwo.MaxLength = 100;
                this.TextColumnThree.MaxLength = 50;
                this.IntColumnThree.AllowDBNull = false;
                this.TextColumnFour.AllowDBNull = false;
                this.TextColumnFour.MaxLength = 20;
                this.FlagColumnOne.AllowDBNull = false;
                this.FlagColumnTwo.AllowDBNull = false;
                this.TextColumnFive.MaxLength = 2147483647;
                this.TextColumnSix.MaxLength = 2147483647;
                this.FlagColumnThree.AllowDBNull = false;
                this.FlagColumnFour.AllowDBNull = false;
                this.IntColumnFour.AllowDBNull = false;
                this.TextColumnSeven.AllowDBNull = false;
                this.TextColumnSeven.MaxLength = 10;
                this.IdentifierColumn.MaxLength = 36;
                this.FlagColumnFive.AllowDBNull = false;
                this.FlagColumnSix.AllowDBNull = false;
                this.FlagColumnSeven.AllowDBNull = false;
                this.TextColumnEight.MaxLength = 120;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ParameterRow NewParameterRow() {
                return ((ParameterRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ParameterRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Type GetRowType() {
                return typeof(ParameterRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ParameterRowChanged != null)) {
                    this.ParameterRowChanged(this, new ParameterRowChangeEvent(((ParameterRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ParameterRowChanging != null)) {
                    this.ParameterRowChanging(this, new ParameterRowChangeEvent(((ParameterRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ParameterRowDeleted != null)) {
                    this.ParameterRowDeleted(this, new ParameterRowChangeEvent(((ParameterRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ParameterRowDeleting != null)) {
                    this.ParameterRowDeleting(this, new ParameterRowChangeEvent(((ParameterRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
