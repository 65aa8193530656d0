/*
 * Defines the column layout, typed row factory, change notifications and XML schema hook for the
 * export settings table nested in the PlotterAndExporterDS dataset. InitializeColumns2 creates
 * every column, adds them in a fixed order, then makes the first Guid column the primary key,
 * makes every column non-nullable and caps the length of the string columns. Rows are created
 * through NewRow, which the base table routes back to NewRowFromBuilder, so each row comes out as
 * an ExportDWFDWFxSettingRow. The four row-event overrides let the base table act first and then
 * pass a typed event to the matching handler field when one is set. GetTypedTableSchema describes
 * the table for XML serialization and adds the dataset's schema to a schema set only when no
 * matching copy is found there.
 */
namespace TELBEZO.RET.PlotterAndExporterData {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PlotterAndExporterDS : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExportDWFDWFxSettingDataTable : global::System.Data.TypedTableBase<ExportDWFDWFxSettingRow> {
            
            /// <summary>
            /// Builds the table's 29 columns and their rules. Column names are looked up by index
            /// from Resources.Strings, so renaming a column means changing the string entry, not
            /// this code. The steps run in a set order: every column is created and added first,
            /// then the key constraint, then the null and length rules. A column's position in the
            /// table follows the order of the Add calls here, so inserting a column in the middle
            /// shifts the index of every column after it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitializeColumns2() {
                // First of two Guid columns. This one becomes the primary key further down.
                this.exportColumn01 = new global::System.Data.DataColumn(Resources.Strings.GetString(8034), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn01);
                this.exportColumn02 = new global::System.Data.DataColumn(Resources.Strings.GetString(8042), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn02);
                // Boolean flag columns, like every other bool column here, get no default value.
                // Because all columns are later made non-nullable, a caller must set each flag
                // before the row is added.
                this.exportColumn03 = new global::System.Data.DataColumn(Resources.Strings.GetString(8088), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn03);
                this.exportColumn04 = new global::System.Data.DataColumn(Resources.Strings.GetString(8122), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn04);
                // The two subfolder flags use their own field names but are otherwise built
                // exactly like the numbered bool columns.
                this.createDateStampedSubfolderColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8154), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createDateStampedSubfolderColumn);
                this.createTimeStampedSubfolderColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8210), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.createTimeStampedSubfolderColumn);
                this.exportColumn07 = new global::System.Data.DataColumn(Resources.Strings.GetString(19834), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn07);
                this.exportColumn08 = new global::System.Data.DataColumn(Resources.Strings.GetString(19862), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn08);
                this.exportColumn09 = new global::System.Data.DataColumn(Resources.Strings.GetString(19888), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn09);
                this.exportColumn10 = new global::System.Data.DataColumn(Resources.Strings.GetString(19928), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn10);
                this.exportColumn11 = new global::System.Data.DataColumn(Resources.Strings.GetString(19990), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn11);
                this.exportColumn12 = new global::System.Data.DataColumn(Resources.Strings.GetString(20074), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn12);
                this.exportColumn13 = new global::System.Data.DataColumn(Resources.Strings.GetString(20120), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn13);
                // Only two integer columns exist. No range is imposed, so any Int32 value is
                // accepted.
                this.exportColumn14 = new global::System.Data.DataColumn(Resources.Strings.GetString(20174), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn14);
                this.exportColumn15 = new global::System.Data.DataColumn(Resources.Strings.GetString(20240), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn15);
                this.exportColumn16 = new global::System.Data.DataColumn(Resources.Strings.GetString(20280), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn16);
                this.exportColumn17 = new global::System.Data.DataColumn(Resources.Strings.GetString(20318), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn17);
                // String columns from here on are capped further down at 5 or 50 characters.
                this.exportColumn18 = new global::System.Data.DataColumn(Resources.Strings.GetString(10992), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn18);
                this.exportColumn19 = new global::System.Data.DataColumn(Resources.Strings.GetString(11038), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn19);
                this.exportColumn20 = new global::System.Data.DataColumn(Resources.Strings.GetString(11088), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn20);
                this.exportColumn21 = new global::System.Data.DataColumn(Resources.Strings.GetString(11138), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn21);
                this.exportColumn22 = new global::System.Data.DataColumn(Resources.Strings.GetString(11194), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn22);
                this.exportColumn23 = new global::System.Data.DataColumn(Resources.Strings.GetString(11242), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn23);
                this.exportColumn24 = new global::System.Data.DataColumn(Resources.Strings.GetString(11294), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn24);
                this.exportColumn25 = new global::System.Data.DataColumn(Resources.Strings.GetString(11346), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.exportColumn25);
                // Four columns grouped by field name for building a combined file name: a
                // separator, two custom texts and a date-time flag.
                this.combinedFileNameSeparatorColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8314), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameSeparatorColumn);
                this.combinedFileNameCustomText1Column = new global::System.Data.DataColumn(Resources.Strings.GetString(8368), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText1Column);
                this.combinedFileNameCustomText2Column = new global::System.Data.DataColumn(Resources.Strings.GetString(8426), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameCustomText2Column);
                this.combinedFileNameAppendDateTimeColumn = new global::System.Data.DataColumn(Resources.Strings.GetString(8484), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.combinedFileNameAppendDateTimeColumn);
                // Passing true as the last argument makes this constraint the table's primary key,
                // so exportColumn01 becomes the key used for row lookups and merges. It is added
                // only after the column is already in Columns, because a constraint must refer to
                // a column that belongs to this table.
                this.Constraints.Add(new global::System.Data.UniqueConstraint(Resources.Strings.GetString(8548), new global::System.Data.DataColumn[] {
                                this.exportColumn01}, true));
                // Every column in the table is set to reject DBNull, and none has a default value.
                // A row added with any column left unset fails with NoNullAllowedException.
                this.exportColumn01.AllowDBNull = false;
                // With the key constraint, adding or editing a row so that its Guid matches
                // another row's throws ConstraintException.
                this.exportColumn01.Unique = true;
                this.exportColumn02.AllowDBNull = false;
                this.exportColumn03.AllowDBNull = false;
                this.exportColumn04.AllowDBNull = false;
                // The only 512-character limit. Assigning a longer string, for example 513
                // characters, throws ArgumentException at the point of assignment, not later when
                // the row is added.
                this.exportColumn04.MaxLength = 512;
                this.createDateStampedSubfolderColumn.AllowDBNull = false;
                this.createTimeStampedSubfolderColumn.AllowDBNull = false;
                this.exportColumn07.AllowDBNull = false;
                this.exportColumn08.AllowDBNull = false;
                this.exportColumn09.AllowDBNull = false;
                this.exportColumn10.AllowDBNull = false;
                this.exportColumn11.AllowDBNull = false;
                this.exportColumn12.AllowDBNull = false;
                this.exportColumn13.AllowDBNull = false;
                this.exportColumn14.AllowDBNull = false;
                this.exportColumn15.AllowDBNull = false;
                this.exportColumn16.AllowDBNull = false;
                this.exportColumn17.AllowDBNull = false;
                this.exportColumn18.AllowDBNull = false;
                // Five-character limit. This size is also used for exportColumn22 and the
                // combined-name separator, so a six-character value in any of them is rejected.
                this.exportColumn18.MaxLength = 5;
                this.exportColumn19.AllowDBNull = false;
                this.exportColumn19.MaxLength = 50;
                this.exportColumn20.AllowDBNull = false;
                this.exportColumn20.MaxLength = 50;
                this.exportColumn21.AllowDBNull = false;
                this.exportColumn22.AllowDBNull = false;
                this.exportColumn22.MaxLength = 5;
                this.exportColumn23.AllowDBNull = false;
                this.exportColumn23.MaxLength = 50;
                this.exportColumn24.AllowDBNull = false;
                this.exportColumn24.MaxLength = 50;
                this.exportColumn25.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.AllowDBNull = false;
                this.combinedFileNameSeparatorColumn.MaxLength = 5;
                this.combinedFileNameCustomText1Column.AllowDBNull = false;
                this.combinedFileNameCustomText1Column.MaxLength = 50;
                this.combinedFileNameCustomText2Column.AllowDBNull = false;
                this.combinedFileNameCustomText2Column.MaxLength = 50;
                // Last rule, and the last statement of the method. Nothing here sets DefaultValue,
                // so the non-null rules above cover every column.
                this.combinedFileNameAppendDateTimeColumn.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a new row that is not yet in the table. The cast is valid because NewRow
            /// builds its row through NewRowFromBuilder below. The row must still be filled in and
            /// added through Rows.Add before it is part of the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportDWFDWFxSettingRow NewExportDWFDWFxSettingRow() {
                return ((ExportDWFDWFxSettingRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Hook that the base DataTable calls for every new row. Returning the typed row class
            /// here is what makes the casts in NewExportDWFDWFxSettingRow and the event overrides
            /// succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ExportDWFDWFxSettingRow(builder);
            }
            
            /// <summary>
            /// Tells the base table which row class this table holds. It must agree with the type
            /// built in NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override global::System.Type GetRowType() {
                return typeof(ExportDWFDWFxSettingRow);
            }
            
            /// <summary>
            /// Raised after a row is added or changed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base call runs first so that any untyped RowChanged subscribers see the
                // change before the typed handler does.
                base.OnRowChanged(e);
                // The handler field is read and checked before the call, so nothing is raised when
                // no one has subscribed.
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new ExportDWFDWFxSettingRowChangeEvent(((ExportDWFDWFxSettingRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a change is committed. An exception thrown by a subscriber here
            /// cancels the change in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new ExportDWFDWFxSettingRowChangeEvent(((ExportDWFDWFxSettingRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row is deleted. The typed event goes to exportRowDeletedHandler,
            /// which is named differently from the other three handler fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // The cast to the typed row is still valid after deletion, because the row object
                // stays the same instance even though its data can no longer be read normally.
                base.OnRowDeleted(e);
                if ((this.exportRowDeletedHandler != null)) {
                    this.exportRowDeletedHandler(this, new ExportDWFDWFxSettingRowChangeEvent(((ExportDWFDWFxSettingRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a delete takes effect. As with OnRowChanging, the typed handler runs
            /// after the base event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new ExportDWFDWFxSettingRowChangeEvent(((ExportDWFDWFxSettingRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Takes the row out of the table at once rather than marking it deleted, so no
            /// deletion stays pending for a later update step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RemoveExportDWFDWFxSettingRow(ExportDWFDWFxSettingRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Describes this table for XML serialization as a complex type. The type has a
            /// sequence of two wildcard elements plus two fixed attributes. It also makes sure the
            /// dataset's own schema is present in xs, without adding a second copy if an identical
            /// one is already there.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A new dataset instance is created only to read its Namespace and serialized
                // schema. It is not returned or kept.
                PlotterAndExporterDS ds = new PlotterAndExporterDS();
                // First wildcard: optional and unbounded (MinOccurs 0, MaxOccurs
                // decimal.MaxValue). Lax processing means elements are checked only when a schema
                // for them is available.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = Resources.Strings.GetString(8574);
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second wildcard is required once. MaxOccurs is left at its default of 1.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = Resources.Strings.GetString(8642);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Attribute whose fixed value is the dataset's Namespace, so instances must carry
                // exactly that value.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = Resources.Strings.GetString(8728);
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                // Second fixed attribute, whose value comes from the resource strings rather than
                // from the dataset.
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = Resources.Strings.GetString(8750);
                attribute2.FixedValue = Resources.Strings.GetString(20358);
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // Serializable form of the whole dataset schema. Its TargetNamespace decides which
                // schemas in xs are candidates for the duplicate check.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // The comparison runs only when xs already holds at least one schema in the same
                // target namespace. Otherwise the schema is added directly.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // Two in-memory buffers: s1 holds this dataset's schema once, and s2 is reused
                    // for each candidate already in xs. Both are closed in the finally block,
                    // whichever path returns.
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        // Tries each schema in xs that shares the target namespace, until one
                        // matches byte for byte.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Clears s2 before writing the next candidate, so no bytes from a
                            // previous candidate remain.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // A length check first skips the byte loop for candidates whose
                            // serialized size already differs. For example, 1200 bytes against
                            // 1180 bytes moves straight to the next schema.
                            if ((s1.Length == s2.Length)) {
                                // Write leaves both streams positioned at their end, so they are
                                // rewound before reading.
                                s1.Position = 0;
                                s2.Position = 0;
                                // The loop body is empty. All the work is in the condition, which
                                // reads one byte from each stream per pass and stops at the end of
                                // s1 or at the first differing pair.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match. The type is returned
                                // without adding dsSchema, so xs is not given a second copy.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when no candidate matched, or when the namespace was absent. The dataset
                // schema is added so that the returned type's references can be resolved against
                // it.
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}
