/*
 * Defines a typed in-memory table of 32 columns, nested in a DataSet subclass and keyed by its
 * first column, a Guid. BuildSchema creates every column with its type, adds them in a fixed order
 * and then sets the primary key, null and length rules. InitColumns later points the column fields
 * at an existing Columns collection, and Clone relies on it for the copied table. Column names
 * come from a string lookup by numeric key, so both methods must use the same key for the same
 * field. New rows are made through NewRow, which calls NewRowFromBuilder to build the typed row
 * class, and FindByID finds rows by the key column.
 */
namespace TELBEZO.Revit.DashboardReportingData {
    using System;


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardReportingDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ElementParameterValueDataTable : global::System.Data.TypedTableBase<ElementParameterValueRow> {
            
            /// <summary>
            /// Looks up a row by the primary key that BuildSchema puts on the first column.
            /// Rows.Find returns null when no row holds that Guid, and casting null keeps it null,
            /// so callers must check the result before using it. Rows that were created but never
            /// added to Rows are not searched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public ElementParameterValueRow FindByID(System.Guid ID) {
                // Find takes one value per key column, and the key here has exactly one column, so
                // the array holds just the given Guid.
                return ((ElementParameterValueRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            /// <summary>
            /// Copies the table's structure into a new instance of this type, then rebinds that
            /// instance's column fields before returning it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                // The base Clone gets the new table from CreateInstance, which is why this cast to
                // the typed table holds. It copies columns and constraints but not rows, so the
                // clone starts empty.
                ElementParameterValueDataTable cln = ((ElementParameterValueDataTable)(base.Clone()));
                // Points the clone's column fields at the columns in the clone's own collection,
                // found by name, so typed access on the clone reads and writes its own columns.
                cln.InitColumns();
                return cln;
            }
            
            /// <summary>
            /// Gives the base class the concrete type whenever it needs a fresh table, as Clone
            /// above does. If this returned a plain DataTable, the cast in Clone would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ElementParameterValueDataTable();
            }
            
            /// <summary>
            /// Reassigns each column field from the Columns collection that already exists, by
            /// name, and creates no columns. The name indexer returns null when no column has that
            /// name, so a key that differs from the one in BuildSchema leaves the field null
            /// instead of failing here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal void InitColumns() {
                // Each key must match the number BuildSchema uses for the same field. For example,
                // 3868 goes with the first field in both methods and 36634 with the last.
                this.columnParameterValue01 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3868)];
                this.columnParameterValue02 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35602)];
                this.columnParameterValue03 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(136)];
                this.columnParameterValue04 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23754)];
                this.columnParameterValue05 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35662)];
                this.columnParameterValue06 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35712)];
                this.columnParameterValue07 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35750)];
                this.columnParameterValue08 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35796)];
                this.columnParameterValue09 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35834)];
                this.columnParameterValue10 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35864)];
                this.columnParameterValue11 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35894)];
                this.columnParameterValue12 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35940)];
                this.columnParameterValue13 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35974)];
                this.columnParameterValue14 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36008)];
                this.columnParameterValue15 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36050)];
                this.columnParameterValue16 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36118)];
                this.columnParameterValue17 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36132)];
                this.columnParameterValue18 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36172)];
                this.columnParameterValue19 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36194)];
                this.columnParameterValue20 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36226)];
                this.columnParameterValue21 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36256)];
                this.columnParameterValue22 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36314)];
                this.columnParameterValue23 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36340)];
                this.columnParameterValue24 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36360)];
                this.columnParameterValue25 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36402)];
                this.columnParameterValue26 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36422)];
                this.columnParameterValue27 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36446)];
                this.columnParameterValue28 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36482)];
                this.columnParameterValue29 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36512)];
                this.columnParameterValue30 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36552)];
                this.columnParameterValue31 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36594)];
                this.columnParameterValue32 = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36634)];
            }
            
            /// <summary>
            /// Builds all 32 columns from scratch and then adds the constraints. Because it calls
            /// Columns.Add, it must only run on a table that does not already hold these columns,
            /// since a repeated column name makes Add throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void BuildSchema() {
                // Columns are added in this order, which fixes their ordinal positions: the first
                // is ordinal 0 and the thirty-second is ordinal 31. ItemArray values and access by
                // index follow this sequence, so reordering these lines shifts them.
                // MappingType.Element makes each column serialize to XML as an element, not an
                // attribute.
                this.columnParameterValue01 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3868), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue01);
                // The columns use five types: Guid for 01, 03, 04, 08 and 09; int for 02 and 27;
                // bool for twelve columns; string for eleven; and double for 29 and 30. A value of
                // another type is converted to the column type, or rejected with an exception if
                // it cannot be.
                this.columnParameterValue02 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35602), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue02);
                this.columnParameterValue03 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(136), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue03);
                this.columnParameterValue04 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23754), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue04);
                this.columnParameterValue05 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35662), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue05);
                this.columnParameterValue06 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35712), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue06);
                this.columnParameterValue07 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35750), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue07);
                this.columnParameterValue08 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35796), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue08);
                this.columnParameterValue09 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35834), typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue09);
                this.columnParameterValue10 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35864), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue10);
                this.columnParameterValue11 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35894), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue11);
                this.columnParameterValue12 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35940), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue12);
                this.columnParameterValue13 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35974), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue13);
                this.columnParameterValue14 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36008), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue14);
                this.columnParameterValue15 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36050), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue15);
                this.columnParameterValue16 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36118), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue16);
                this.columnParameterValue17 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36132), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue17);
                this.columnParameterValue18 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36172), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue18);
                this.columnParameterValue19 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36194), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue19);
                this.columnParameterValue20 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36226), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue20);
                this.columnParameterValue21 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36256), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue21);
                this.columnParameterValue22 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36314), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue22);
                this.columnParameterValue23 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36340), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue23);
                this.columnParameterValue24 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36360), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue24);
                this.columnParameterValue25 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36402), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue25);
                this.columnParameterValue26 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36422), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue26);
                this.columnParameterValue27 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36446), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue27);
                this.columnParameterValue28 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36482), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue28);
                this.columnParameterValue29 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36512), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue29);
                this.columnParameterValue30 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36552), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue30);
                this.columnParameterValue31 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36594), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue31);
                this.columnParameterValue32 = new global::System.Data.DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36634), typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParameterValue32);
                // The constraint is built after the columns are added, because it must refer to a
                // column already in this table. Its name comes from the same lookup, using key
                // 275784. The final true argument makes it the primary key, which is what lets
                // FindByID use Rows.Find.
                this.Constraints.Add(new global::System.Data.UniqueConstraint(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(275784), new global::System.Data.DataColumn[] {
                                this.columnParameterValue01}, true));
                // The key column can hold neither DBNull nor a repeated value. Adding a second row
                // with a Guid already present throws a ConstraintException.
                this.columnParameterValue01.AllowDBNull = false;
                this.columnParameterValue01.Unique = true;
                // Columns 02 to 07 must all hold a value. None is given a default here, so a row
                // whose value in any of them is still DBNull is rejected when it is added to the
                // table.
                this.columnParameterValue02.AllowDBNull = false;
                this.columnParameterValue03.AllowDBNull = false;
                this.columnParameterValue04.AllowDBNull = false;
                this.columnParameterValue05.AllowDBNull = false;
                this.columnParameterValue06.AllowDBNull = false;
                this.columnParameterValue07.AllowDBNull = false;
                // MaxLength applies only to string columns. A 256-character value is rejected with
                // an exception on this column, while 255 characters are accepted, and the column
                // is also required.
                this.columnParameterValue10.AllowDBNull = false;
                this.columnParameterValue10.MaxLength = 255;
                this.columnParameterValue11.AllowDBNull = false;
                // 2147483647 is int.MaxValue, so this column has in effect no length limit, but it
                // still must not be null.
                this.columnParameterValue11.MaxLength = 2147483647;
                // Nullable and, like the column above, in effect unbounded in length.
                this.columnParameterValue12.MaxLength = 2147483647;
                // 13, 14 and 15 are required bool columns, so each row must set them to true or
                // false before it is added.
                this.columnParameterValue13.AllowDBNull = false;
                this.columnParameterValue14.AllowDBNull = false;
                this.columnParameterValue15.AllowDBNull = false;
                // Nullable, but a value that is present may be at most 255 characters.
                this.columnParameterValue16.MaxLength = 255;
                this.columnParameterValue17.AllowDBNull = false;
                this.columnParameterValue18.AllowDBNull = false;
                // Required and limited to 100 characters, so a 101-character string is rejected.
                this.columnParameterValue19.AllowDBNull = false;
                this.columnParameterValue19.MaxLength = 100;
                // Required and limited to 50 characters.
                this.columnParameterValue20.AllowDBNull = false;
                this.columnParameterValue20.MaxLength = 50;
                // Nullable, limited to 100 characters.
                this.columnParameterValue21.MaxLength = 100;
                // Required and limited to 25 characters. For example, a 25-character value is
                // stored and a 26-character one throws.
                this.columnParameterValue22.AllowDBNull = false;
                this.columnParameterValue22.MaxLength = 25;
                // Required bool column.
                this.columnParameterValue23.AllowDBNull = false;
                // Nullable string of at most 36 characters.
                this.columnParameterValue24.MaxLength = 36;
                // 25 and 26 are required bool columns.
                this.columnParameterValue25.AllowDBNull = false;
                this.columnParameterValue26.AllowDBNull = false;
                // Required and in effect unbounded in length.
                this.columnParameterValue28.AllowDBNull = false;
                this.columnParameterValue28.MaxLength = 2147483647;
                // Nullable, capped at 20 characters. The columns this method gives no rule, 08,
                // 09, 27, 29 and 30, accept DBNull, so a row may leave them unset.
                this.columnParameterValue31.MaxLength = 20;
            }
            
            /// <summary>
            /// Creates a detached row with this table's schema. It is not in Rows until it is
            /// added, so FindByID cannot see it, and the key, null and uniqueness rules are only
            /// checked when it is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public ElementParameterValueRow NewElementParameterValueRow() {
                // NewRow calls NewRowFromBuilder below, which is why this cast to the typed row
                // succeeds.
                return ((ElementParameterValueRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base class calls this when it needs a row object, for example from NewRow.
            /// Because of this override, the rows the table creates are the typed row class, not a
            /// plain DataRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // The builder carries the table and record information that the DataRow
                // constructor needs. Rows should therefore be made through the table, not
                // constructed directly.
                return new ElementParameterValueRow(builder);
            }
        }
    }
}
