#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardReportingData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardReportingDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ProjectDataTable : global::System.Data.TypedTableBase<ProjectRow> {
            
            private global::System.Data.DataColumn idColumn;
            
            private global::System.Data.DataColumn officeColumn;
            
            private global::System.Data.DataColumn projectNumberColumn;
            
            private global::System.Data.DataColumn projectNameColumn;

            private global::System.Data.DataColumn buildingNameColumn;

            private global::System.Data.DataColumn clientNameColumn;

            private global::System.Data.DataColumn streetAddressColumn;

            private global::System.Data.DataColumn streetAddress2Column;

            private global::System.Data.DataColumn streetAddress3Column;

            private global::System.Data.DataColumn projectStatusColumn;

            private global::System.Data.DataColumn projectIssueDateColumn;

            private global::System.Data.DataColumn authorColumn;

            private global::System.Data.DataColumn cityColumn;

            private global::System.Data.DataColumn stateOrProvinceColumn;

            private global::System.Data.DataColumn postalCodeColumn;

            private global::System.Data.DataColumn countryNameColumn;

            private global::System.Data.DataColumn orgNameColumn;

            private global::System.Data.DataColumn orgDescriptionColumn;

            private global::System.Data.DataColumn projectImageColumn;
            
            private global::System.Data.DataColumn addedDateColumn;
            
            private global::System.Data.DataColumn updatedDateColumn;

            private global::System.Data.DataColumn companyIDColumn;

            private global::System.Data.DataColumn addedByUserIDColumn;

            private global::System.Data.DataColumn updatedByUserIDColumn;

            private global::System.Data.DataColumn statusColumn;

            private ProjectRowChangeEventHandler projectRowChanged;

            private ProjectRowChangeEventHandler projectRowDeleting;

            private ProjectRowChangeEventHandler projectRowDeleted;
    
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public event ProjectRowChangeEventHandler ProjectRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    this.projectRowChanged += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    this.projectRowChanged -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public event ProjectRowChangeEventHandler ProjectRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    this.projectRowDeleting += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    this.projectRowDeleting -= value;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public event ProjectRowChangeEventHandler ProjectRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                add {
                    this.projectRowDeleted += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                remove {
                    this.projectRowDeleted -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public void AddProjectRow(ProjectRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public ProjectRow AddProjectRow(string Office, string ProjectNumber, string ProjectName, string BuildingName, string ClientName, string StreetAddress, string StreetAddress2, 
                    string StreetAddress3, string ProjectStatus, System.DateTime ProjectIssueDate, string Author, string City, string StateOrProvince, string PostalCode, 
                    string CountryName, string OrgName, string OrgDescription, byte[] ProjectImage, System.DateTime AddedDate, System.DateTime UpdatedDate, int CompanyID, int AddedByUserID, 
                    int UpdatedByUserID, int Status) {
                ProjectRow rowProjectRow = ((ProjectRow)(this.NewRow()));
                rowProjectRow.ItemArray = new object[] {
                        null,
                        Office,
                        ProjectNumber,
                        ProjectName,
                        BuildingName,
                        ClientName,
                        StreetAddress,
                        StreetAddress2,
                        StreetAddress3,
                        ProjectStatus,
                        ProjectIssueDate,
                        Author,
                        City,
                        StateOrProvince,
                        PostalCode,
                        CountryName,
                        OrgName,
                        OrgDescription,
                        ProjectImage,
                        AddedDate,
                        UpdatedDate,
                        CompanyID,
                        AddedByUserID,
                        UpdatedByUserID,
                        Status};
                this.Rows.Add(rowProjectRow);
                return rowProjectRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public ProjectRow FindByID(int ID) {
                return ((ProjectRow)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ProjectDataTable cln = ((ProjectDataTable)(base.Clone()));
                cln.InitializeColumns();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProjectDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal void InitializeColumns() {
                this.idColumn = base.Columns[global::StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3868)];
                this.officeColumn = base.Columns["Office"];
                this.projectNumberColumn = base.Columns["ProjectNumber"];
                this.projectNameColumn = base.Columns["ProjectName"];
                this.buildingNameColumn = base.Columns["BuildingName"];
                this.clientNameColumn = base.Columns["ClientName"];
                this.streetAddressColumn = base.Columns["StreetAddress"];
                this.streetAddress2Column = base.Columns["StreetAddress2"];
                this.streetAddress3Column = base.Columns["StreetAddress3"];
                this.projectStatusColumn = base.Columns["ProjectStatus"];
                this.projectIssueDateColumn = base.Columns["ProjectIssueDate"];
                this.authorColumn = base.Columns["Author"];
                this.cityColumn = base.Columns["City"];
                this.stateOrProvinceColumn = base.Columns["StateOrProvince"];
                this.postalCodeColumn = base.Columns["PostalCode"];
                this.countryNameColumn = base.Columns["CountryName"];
                this.orgNameColumn = base.Columns["OrgName"];
                this.orgDescriptionColumn = base.Columns["OrgDescription"];
                this.projectImageColumn = base.Columns["ProjectImage"];
                this.addedDateColumn = base.Columns["AddedDate"];
                this.updatedDateColumn = base.Columns["UpdatedDate"];
                this.companyIDColumn = base.Columns["CompanyID"];
                this.addedByUserIDColumn = base.Columns["AddedByUserID"];
                this.updatedByUserIDColumn = base.Columns["UpdatedByUserID"];
                this.statusColumn = base.Columns["Status"];
            }
        }
    }
}

#pragma warning restore 1591
