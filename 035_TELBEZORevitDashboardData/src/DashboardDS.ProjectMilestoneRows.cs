/*
 * Gives typed access to two kinds of rows in the DashboardDS data set. Project rows get string and
 * DateTime properties for address, contact, organization and timestamp columns, IsXNull/SetXNull
 * pairs and child-row lookups. Milestone rows get Guid, string and DateTime properties. Every
 * accessor goes through the row's own indexer with a DataColumn taken from the table the row
 * belongs to, so a row and its table share one column set. A stored DBNull cannot be cast to the
 * property type, so nullable cells are meant to be tested with the matching IsXNull method before
 * the typed getter is read. Child rows are found by looking up a relation by name on the table's
 * ChildRelations, and an empty array comes back when that relation is absent.
 */
#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProjectRow : global::System.Data.DataRow {
            /// <summary>
            /// Reads and writes the StateOrProvince cell of this project row through tableProject,
            /// the table reference the row uses for all its column lookups. DebuggerNonUserCode
            /// lets the debugger step over the accessor. NoInlining on the getter and setter keeps
            /// each as its own frame in stack traces.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string StateOrProvince {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // The indexer returns object. When the cell holds DBNull, the string cast
                    // fails with InvalidCastException, so the getter never hands back null for an
                    // empty cell. Call IsStateOrProvinceNull first when the value may be missing.
                    try {
                        return ((string)(this[this.tableProject.StateOrProvinceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The cast failure is wrapped in StrongTypingException, with a message
                        // fetched by number from LocalResources.DSLocal. The original exception is
                        // kept as InnerException, so the underlying cast error is still available
                        // to a handler.
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(123382), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // The setter does no conversion of its own: the DataRow indexer checks the
                    // value against the column. On a row that is attached to its table, the change
                    // is tracked in the row's state until AcceptChanges or RejectChanges is
                    // called.
                    this[this.tableProject.StateOrProvinceColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read/write pattern as StateOrProvince, applied to the PostalCode column. Only
            /// the column object and the message number passed to DSLocal differ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string PostalCode {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        // Example: after SetPostalCodeNull, this cast sees DBNull.Value and
                        // throws, and the catch below turns that into StrongTypingException. After
                        // PostalCode = "12345", the cast succeeds and returns "12345".
                        return ((string)(this[this.tableProject.PostalCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(123522), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // Writing a non-null string here makes IsPostalCodeNull return false
                    // afterwards. That lets the getter above succeed again.
                    this[this.tableProject.PostalCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// CountryName follows the same guarded pattern: a string cast inside try, and
            /// StrongTypingException when the cell is empty or holds a non-string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string CountryName {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableProject.CountryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Each guarded accessor passes its own number to DSLocal.GetString, so the
                        // exception text is chosen per property rather than shared.
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(123652), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProject.CountryNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Contact is read and written the same way. Test IsContactNull before reading, because
            /// an empty cell makes this getter throw rather than return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string Contact {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableProject.ContactColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(123784), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProject.ContactColumn] = value;
                }
            }
            
            /// <summary>
            /// OrganizationName uses the same guarded getter and plain setter. Clear it with
            /// SetOrganizationNameNull rather than expecting the getter to report emptiness.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string OrganizationName {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableProject.OrganizationNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(123908), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProject.OrganizationNameColumn] = value;
                }
            }
            
            /// <summary>
            /// OrganizationDescription uses the same pattern. A cell holding DBNull surfaces as
            /// StrongTypingException from the getter, with the InvalidCastException inside it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string OrganizationDescription {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableProject.OrganizationDescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(124050), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProject.OrganizationDescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// DateCreated is a DateTime column. DateTime is a value type, so the getter cannot
            /// signal an empty cell by returning null. Its only outcomes are a real date or the
            /// StrongTypingException below, and IsDateCreatedNull is the way to detect a missing
            /// value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.DateTime DateCreated {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        // Unboxing needs the cell to hold a boxed DateTime. DBNull, or any other
                        // stored type, makes this line throw InvalidCastException, which the catch
                        // converts.
                        return ((global::System.DateTime)(this[this.tableProject.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(124206), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // The value is written as given, with no comparison against LastSaveTime or
                    // any other column made here.
                    this[this.tableProject.DateCreatedColumn] = value;
                }
            }
            
            /// <summary>
            /// LastSaveTime mirrors DateCreated: a DateTime read by unboxing, guarded by try/catch,
            /// and written straight through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.DateTime LastSaveTime {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        // As with DateCreated, reading this from a cell cleared by
                        // SetLastSaveTimeNull throws. Check IsLastSaveTimeNull before relying on a
                        // save time.
                        return ((global::System.DateTime)(this[this.tableProject.LastSaveTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(124338), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProject.LastSaveTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when the Description cell holds DBNull, using DataRow.IsNull with the
            /// column object. It does not read or cast the value, so it never throws the typing
            /// exception the guarded getters can.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableProject.DescriptionColumn);
            }
            
            /// <summary>
            /// Writes Convert.DBNull, the same object as DBNull.Value, which is how a DataRow marks
            /// a missing value. Afterwards IsDescriptionNull returns true. The column has to allow
            /// DBNull, or the DataRow rejects the write with NoNullAllowedException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetDescriptionNull() {
                this[this.tableProject.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ProjectNumber. Paired with SetProjectNumberNull below, it is the way
            /// to check and clear that column without touching a typed value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsProjectNumberNull() {
                return this.IsNull(this.tableProject.ProjectNumberColumn);
            }
            
            /// <summary>
            /// Clears ProjectNumber by storing DBNull. A later IsProjectNumberNull call then
            /// returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetProjectNumberNull() {
                this[this.tableProject.ProjectNumberColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the first street address line. Each address column gets its own pair,
            /// so clearing one line leaves the others untouched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsStreetAddress1Null() {
                return this.IsNull(this.tableProject.StreetAddress1Column);
            }
            
            /// <summary>
            /// Stores DBNull in StreetAddress1 only. StreetAddress2, City and the other address
            /// cells keep their values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetStreetAddress1Null() {
                this[this.tableProject.StreetAddress1Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the second street address line. It is independent of StreetAddress1,
            /// so either line can be empty on its own.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsStreetAddress2Null() {
                return this.IsNull(this.tableProject.StreetAddress2Column);
            }
            
            /// <summary>
            /// Clears StreetAddress2 by storing DBNull in that cell alone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetStreetAddress2Null() {
                this[this.tableProject.StreetAddress2Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for City. It reads the cell through the same tableProject column object
            /// the other accessors use.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsCityNull() {
                return this.IsNull(this.tableProject.CityColumn);
            }
            
            /// <summary>
            /// Stores DBNull in City. IsCityNull returns true afterwards.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetCityNull() {
                this[this.tableProject.CityColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the StateOrProvince getter. When this returns true, the getter throws
            /// StrongTypingException, so read the property only when this is false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsStateOrProvinceNull() {
                return this.IsNull(this.tableProject.StateOrProvinceColumn);
            }
            
            /// <summary>
            /// Clears StateOrProvince. The StateOrProvince getter throws after this until a string
            /// is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetStateOrProvinceNull() {
                this[this.tableProject.StateOrProvinceColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Worked example: after SetPostalCodeNull, this returns true and reading PostalCode
            /// throws. After PostalCode = "12345", this returns false and the getter returns
            /// "12345".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsPostalCodeNull() {
                return this.IsNull(this.tableProject.PostalCodeColumn);
            }
            
            /// <summary>
            /// Stores DBNull in PostalCode, giving the state traced in the example above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetPostalCodeNull() {
                this[this.tableProject.PostalCodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the CountryName getter, which throws instead of returning null when this
            /// is true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsCountryNameNull() {
                return this.IsNull(this.tableProject.CountryNameColumn);
            }
            
            /// <summary>
            /// Clears CountryName by storing DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetCountryNameNull() {
                this[this.tableProject.CountryNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the Contact getter. Check it before reading Contact on rows where the
            /// contact may be unset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsContactNull() {
                return this.IsNull(this.tableProject.ContactColumn);
            }
            
            /// <summary>
            /// Clears Contact by storing DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetContactNull() {
                this[this.tableProject.ContactColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the OrganizationName getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsOrganizationNameNull() {
                return this.IsNull(this.tableProject.OrganizationNameColumn);
            }
            
            /// <summary>
            /// Clears OrganizationName. The organization description is a separate cell and is not
            /// affected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetOrganizationNameNull() {
                this[this.tableProject.OrganizationNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the OrganizationDescription getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsOrganizationDescriptionNull() {
                return this.IsNull(this.tableProject.OrganizationDescriptionColumn);
            }
            
            /// <summary>
            /// Clears OrganizationDescription by storing DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetOrganizationDescriptionNull() {
                this[this.tableProject.OrganizationDescriptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Because the DateCreated property is a DateTime and cannot hold null, this test is
            /// how a caller sees that no creation date is stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableProject.DateCreatedColumn);
            }
            
            /// <summary>
            /// Clears DateCreated. Reading DateCreated afterwards throws StrongTypingException
            /// until a date is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetDateCreatedNull() {
                this[this.tableProject.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Same role as IsDateCreatedNull, but for LastSaveTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsLastSaveTimeNull() {
                return this.IsNull(this.tableProject.LastSaveTimeColumn);
            }
            
            /// <summary>
            /// Clears LastSaveTime by storing DBNull in its cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public void SetLastSaveTimeNull() {
                this[this.tableProject.LastSaveTimeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the milestone rows that hang under this project row through a relation whose
            /// name is looked up from DSLocal. DataRelationCollection's string indexer yields null
            /// for an unknown name, and that case returns an empty array instead of throwing.
            /// Callers can therefore always iterate the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectMilestoneRow[] GetProjectMilestoneRows() {
                // The same name is looked up twice: once for this test and once for the fetch
                // below. The null check only guards the fetch because both lookups use the same
                // key.
                if ((this.Table.ChildRelations[LocalResources.DSLocal.GetString(11502)] == null)) {
                    return new ProjectMilestoneRow[0];
                }
                else {
                    // GetChildRows follows the relation from this parent row to its children. The
                    // cast succeeds only when the array returned for the relation's child table
                    // has ProjectMilestoneRow as its element type.
                    return ((ProjectMilestoneRow[])(base.GetChildRows(this.Table.ChildRelations[LocalResources.DSLocal.GetString(11502)])));
                }
            }
            
            /// <summary>
            /// Same pattern for project file rows, using a different relation name number. Because
            /// of the empty-array fallback, a missing relation and a project with no file rows look
            /// the same to callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectFileRow[] GetProjectFileRows() {
                if ((this.Table.ChildRelations[LocalResources.DSLocal.GetString(5982)] == null)) {
                    return new ProjectFileRow[0];
                }
                else {
                    // Fetches the child rows through the file relation and casts the array to
                    // ProjectFileRow[]. This needs that element type, just as the milestone lookup
                    // needs ProjectMilestoneRow.
                    return ((ProjectFileRow[])(base.GetChildRows(this.Table.ChildRelations[LocalResources.DSLocal.GetString(5982)])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProjectMilestoneRow : global::System.Data.DataRow {
            /// <summary>
            /// Typed reference to the table that owns this row. It is set once in the constructor,
            /// so every accessor below reaches its DataColumn objects without casting Table again.
            /// </summary>
            private ProjectMilestoneDataTable tableProjectMilestone;
            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so milestone rows are
            /// created through the table's row-creation path rather than by arbitrary callers.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ProjectMilestoneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casting Table throws InvalidCastException if the builder belongs to a table of
                // another type. That ties each milestone row to a ProjectMilestoneDataTable from
                // the moment it exists.
                this.tableProjectMilestone = ((ProjectMilestoneDataTable)(this.Table));
            }
            
            /// <summary>
            /// ID, ProjectID, Name and ProjectID1 have no try/catch. A DBNull or mistyped cell
            /// makes their cast throw a plain InvalidCastException rather than
            /// StrongTypingException, so a handler that catches only StrongTypingException will not
            /// see those failures.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.Guid ID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // Unboxing to Guid needs a boxed Guid in the cell. Anything else throws on
                    // this line.
                    return ((global::System.Guid)(this[this.tableProjectMilestone.IDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProjectMilestone.IDColumn] = value;
                }
            }
            
            /// <summary>
            /// ProjectID is read and written as a Guid with no conversion. ProjectID and ProjectID1
            /// use separate DataColumn objects, so writing one leaves the other unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.Guid ProjectID {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.tableProjectMilestone.ProjectIDColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProjectMilestone.ProjectIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Name is a string read without a guard. Unlike Description, an empty cell throws
            /// straight from the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string Name {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((string)(this[this.tableProjectMilestone.NameColumn]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProjectMilestone.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Description is guarded like the ProjectRow string properties. A DBNull cell leads to
            /// StrongTypingException carrying the cast failure as its inner exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string Description {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableProjectMilestone.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(124472), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProjectMilestone.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// StartDate is a DateTime read by unboxing inside try, so an empty cell becomes
            /// StrongTypingException rather than a default date.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.DateTime StartDate {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableProjectMilestone.StartDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(124622), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // Each date setter writes only its own cell. No ordering between StartDate and
                    // EndDate is checked here, so an EndDate earlier than StartDate is stored as
                    // given.
                    this[this.tableProjectMilestone.StartDateColumn] = value;
                }
            }
            
            /// <summary>
            /// EndDate follows the same guarded pattern as StartDate, with its own message number
            /// for the wrapped exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.DateTime EndDate {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableProjectMilestone.EndDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(LocalResources.DSLocal.GetString(124768), e);
                    }
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this[this.tableProjectMilestone.EndDateColumn] = value;
                }
            }
            
            /// <summary>
            /// ProjectID1 is a separate Guid column, read and written without a guard, like ID and
            /// ProjectID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.Guid ProjectID1 {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((global::System.Guid)(this[this.tableProjectMilestone.ProjectID1Column]));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    // Assigning here changes only the ProjectID1 cell. ProjectID keeps whatever
                    // value it held before.
                    this[this.tableProjectMilestone.ProjectID1Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
