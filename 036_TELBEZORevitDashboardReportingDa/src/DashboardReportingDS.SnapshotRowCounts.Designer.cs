namespace TELBEZO.Revit.DashboardReportingData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardReportingDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProjectFileSnapshotRow : global::System.Data.DataRow {

            private ProjectFileSnapshotDataTable projectFileSnapshotTable;

            /// <summary>
            ///Gets or sets the name of the active view.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public string ActiveViewName {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.projectFileSnapshotTable.ActiveViewNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ActiveViewName\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ActiveViewNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the name of the starting view.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public string StartingViewName {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.projectFileSnapshotTable.StartingViewNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'StartingViewName\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.StartingViewNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the standardviews count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int StandardViewsCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.StandardViewsCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.StandardViewsCountColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the sheets count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int SheetsCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.SheetsCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.SheetsCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the standardviewsOnSheets count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int StandardViewsOnSheetsCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.StandardViewsOnSheetsCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.StandardViewsOnSheetsCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the standardviewsNotOnSheets count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int StandardViewsNotOnSheetsCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.StandardViewsNotOnSheetsCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.StandardViewsNotOnSheetsCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the Standardviews HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double StandardViewsHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.StandardViewsHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'StandardViewsHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.StandardViewsHealthScoreColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the viewTemplates count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ViewTemplatesCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ViewTemplatesCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewTemplatesCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the viewTemplatesUnused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ViewTemplatesUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ViewTemplatesUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewTemplatesUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the ViewTemplates HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ViewTemplatesHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ViewTemplatesHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ViewTemplatesHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewTemplatesHealthScoreColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the viewFilters count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ViewFiltersCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ViewFiltersCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewFiltersCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the viewFiltersUnused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ViewFiltersUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ViewFiltersUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewFiltersUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the ViewFilters HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ViewFiltersHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ViewFiltersHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ViewFiltersHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewFiltersHealthScoreColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the componentFamiliesLoaded count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ComponentFamiliesLoadedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ComponentFamiliesLoadedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ComponentFamiliesLoadedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the componentFamiliesUnused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ComponentFamiliesUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ComponentFamiliesUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ComponentFamiliesUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the componentFamilyTypes count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ComponentFamilyTypesCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ComponentFamilyTypesCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ComponentFamilyTypesCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the componentFamilyTypesUnused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ComponentFamilyTypesUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ComponentFamilyTypesUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ComponentFamilyTypesUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the componentFamilyInstances count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ComponentFamilyInstanceCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ComponentFamilyInstanceCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ComponentFamilyInstanceCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the ComponentFamilies HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ComponentFamilyHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ComponentFamilyHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ComponentFamilyHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ComponentFamilyHealthScoreColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the ComponentFamilyTypes HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ComponentFamilyTypesHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ComponentFamilyTypesHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ComponentFamilyTypesHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ComponentFamilyTypesHealthScoreColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the modelSystemFamilies types count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ModelSystemFamilyTypesCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ModelSystemFamilyTypesCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ModelSystemFamilyTypesCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the modelSystemFamilies types unused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ModelSystemFamilyTypesUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ModelSystemFamilyTypesUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ModelSystemFamilyTypesUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the modelSystemFamilies instance count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ModelSystemFamilyInstanceCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ModelSystemFamilyInstanceCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ModelSystemFamilyInstanceCountColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the ModelSystemFamilies HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ModelSystemFamilyHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ModelSystemFamilyHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ModelSystemFamilyHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ModelSystemFamilyHealthScoreColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the viewportSystemFamilies types count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ViewportSystemFamilyTypesCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the viewportSystemFamilies types unused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ViewportSystemFamilyTypesUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the ViewportSystemFamilies HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ViewportSystemFamilyTypesHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ViewportSystemFamilyTypesHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ViewportSystemFamilyTypesHealthScoreColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the colorfillLegendSystemFamilies types count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ColorFillLegendSystemFamilyTypesCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the colorfillLegendSystemFamilies types unused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ColorFillLegendSystemFamilyTypesUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the ColorFillLegendSystemFamilies HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ColorFillLegendSystemFamilyTypesHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ColorFillLegendSystemFamilyTypesHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ColorFillLegendSystemFamilyTypesHealthScoreColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the colorfillSchemeSystemFamilies types count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ColorFillSchemeSystemFamilyTypesCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the colorfillSchemeSystemFamilies types unused count.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int ColorFillSchemeSystemFamilyTypesUnusedCount {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((int)(this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesUnusedCountColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesUnusedCountColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the ColorFillSchemeSystemFamilies HealthScore.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public double ColorFillSchemeSystemFamilyTypesHealthScore {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((double)(this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesHealthScoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im Spalte \'ColorFillSchemeSystemFamilyTypesHealthScore\' haben den Typ DBNull. Runtime.8096", e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.projectFileSnapshotTable.ColorFillSchemeSystemFamilyTypesHealthScoreColumn] = value;
                }
            }
        }
        
    }
}

#pragma warning restore 1591
