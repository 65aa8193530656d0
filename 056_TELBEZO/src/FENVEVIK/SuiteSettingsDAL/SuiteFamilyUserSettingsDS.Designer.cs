using System;

namespace TELBEZO.RET.SuiteSettingsDAL {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("SuiteFamilyUserSettingsDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class SuiteFamilyUserSettingsDS : global::System.Data.DataSet {
        
        private SuiteFamilyUserSettingsDS.SuiteFamilyDataTable suiteFamilyTable;
        
        private SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionDataTable currentUserPermissionTable;
        
        private SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsDeniedDataTable currentUserButtonsDeniedTable;
        
        private SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsAllowedDataTable currentUserButtonsAllowedTable;
        
        private global::System.Data.DataRelation suiteFamilyPermissionRelation;
        
        private global::System.Data.DataRelation suiteFamilyButtonsDeniedRelation;
        
        private global::System.Data.DataRelation suiteFamilyButtonsAllowedRelation;
        
        private global::System.Data.SchemaSerializationMode serializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
        public SuiteFamilyUserSettingsDS() {
            BeginInit();
            InitializeSchema();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(OnTablesCollectionChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            EndInit();
        }
        
        protected SuiteFamilyUserSettingsDS(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((IsBinarySerialized(info, context) == true)) {
                InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(OnTablesCollectionChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue(ResourceStrings.LookupTable.GetString(2616), typeof(string))));
            global::System.Xml.XmlTextReader schemaReader = new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema));
            schemaReader.DtdProcessing = global::System.Xml.DtdProcessing.Prohibit;
            if ((DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(schemaReader);
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3342)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3342)]));
                }
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3368)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3368)]));
                }
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3436)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsDeniedDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3436)]));
                }
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3510)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsAllowedDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3510)]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                InitVars();
            }
            else {
                ReadXmlSchema(schemaReader);
            }
            GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(OnTablesCollectionChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public SuiteFamilyUserSettingsDS.SuiteFamilyDataTable SuiteFamily {
            get {
                return suiteFamilyTable;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionDataTable SuiteFamilyCurrentUserPermission {
            get {
                return currentUserPermissionTable;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsDeniedDataTable SuiteFamilyCurrentUserButtonsDenied {
            get {
                return currentUserButtonsDeniedTable;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsAllowedDataTable SuiteFamilyCurrentUserButtonsAllowed {
            get {
                return currentUserButtonsAllowedTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        
        [global::System.ComponentModel.Browsable(true)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return serializationMode;
            }
            set {
                serializationMode = value;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }

        /// <summary>
        ///Initializes the schema of a derived DataSet.
        ///<para>This member is for internal use only.</para>
        ///</summary>
        protected override void InitializeDerivedDataSet() {
            BeginInit();
            InitializeSchema();
            EndInit();
        }
        
        /// <summary>
        ///Overrides Clone to preserve the schema type of the dataset.
        ///<para>This member is for internal use only.</para>
        ///</summary>
        public override global::System.Data.DataSet Clone() {
            SuiteFamilyUserSettingsDS cln = ((SuiteFamilyUserSettingsDS)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = SchemaSerializationMode;
            return cln;
        }

        /// <summary>
        ///Determines if the schema must be serialized.
        ///<para>This member is for internal use only.</para>
        ///</summary>
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        /// <summary>
        ///Determines if the schema must be serialized.
        ///<para>This member is for internal use only.</para>
        ///</summary>
        protected override bool ShouldSerializeRelations() {
            return false;
        }

        /// <summary>
        ///Reads the dataset from XML.
        ///<para>This member is for internal use only.</para>
        ///</summary>
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3342)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3342)]));
                }
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3368)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3368)]));
                }
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3436)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsDeniedDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3436)]));
                }
                if ((ds.Tables[ResourceStrings.LookupTable.GetString(3510)] != null)) {
                    base.Tables.Add(new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsAllowedDataTable(ds.Tables[ResourceStrings.LookupTable.GetString(3510)]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                InitVars();
            }
            else {
                ReadXml(reader);
                InitVars();
            }
        }

        /// <summary>
        ///Gets the serialized schema.
        ///<para>This member is for internal use only.</para>
        ///</summary>
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new System.IO.MemoryStream();
            WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        internal void InitVars() {
            InitVars(true);
        }
        
        internal void InitVars(bool initTable) {
            this.suiteFamilyTable = ((SuiteFamilyUserSettingsDS.SuiteFamilyDataTable)(base.Tables[ResourceStrings.LookupTable.GetString(3342)]));
            if ((initTable == true)) {
                if ((this.suiteFamilyTable != null)) {
                    this.suiteFamilyTable.InitVars();
                }
            }
            this.currentUserPermissionTable = ((SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionDataTable)(base.Tables[ResourceStrings.LookupTable.GetString(3368)]));
            if ((initTable == true)) {
                if ((this.currentUserPermissionTable != null)) {
                    this.currentUserPermissionTable.InitializeColumns();
                }
            }
            this.currentUserButtonsDeniedTable = ((SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsDeniedDataTable)(base.Tables[ResourceStrings.LookupTable.GetString(3436)]));
            if ((initTable == true)) {
                if ((this.currentUserButtonsDeniedTable != null)) {
                    this.currentUserButtonsDeniedTable.InitColumns();
                }
            }
            this.currentUserButtonsAllowedTable = ((SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsAllowedDataTable)(base.Tables[ResourceStrings.LookupTable.GetString(3510)]));
            if ((initTable == true)) {
                if ((this.currentUserButtonsAllowedTable != null)) {
                    this.currentUserButtonsAllowedTable.InitializeColumns();
                }
            }
            this.suiteFamilyPermissionRelation = this.Relations[ResourceStrings.LookupTable.GetString(3586)];
            this.suiteFamilyButtonsDeniedRelation = this.Relations[ResourceStrings.LookupTable.GetString(3686)];
            this.suiteFamilyButtonsAllowedRelation = this.Relations[ResourceStrings.LookupTable.GetString(3790)];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        private void InitializeSchema() {
            this.DataSetName = ResourceStrings.LookupTable.GetString(3896);
            this.Prefix = "";
            this.Namespace = ResourceStrings.LookupTable.GetString(3950);
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.suiteFamilyTable = new SuiteFamilyUserSettingsDS.SuiteFamilyDataTable();
            base.Tables.Add(this.suiteFamilyTable);
            this.currentUserPermissionTable = new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserPermissionDataTable();
            base.Tables.Add(this.currentUserPermissionTable);
            this.currentUserButtonsDeniedTable = new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsDeniedDataTable();
            base.Tables.Add(this.currentUserButtonsDeniedTable);
            this.currentUserButtonsAllowedTable = new SuiteFamilyUserSettingsDS.SuiteFamilyCurrentUserButtonsAllowedDataTable();
            base.Tables.Add(this.currentUserButtonsAllowedTable);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint(ResourceStrings.LookupTable.GetString(3586), new global::System.Data.DataColumn[] {
                        this.suiteFamilyTable.SuiteFamilyNameColumn}, new global::System.Data.DataColumn[] {
                        this.currentUserPermissionTable.SuiteFamilyNameColumn});
            this.currentUserPermissionTable.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint(ResourceStrings.LookupTable.GetString(3686), new global::System.Data.DataColumn[] {
                        this.suiteFamilyTable.SuiteFamilyNameColumn}, new global::System.Data.DataColumn[] {
                        this.currentUserButtonsDeniedTable.SuiteFamilyNameColumn});
            this.currentUserButtonsDeniedTable.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint(ResourceStrings.LookupTable.GetString(3790), new global::System.Data.DataColumn[] {
                        this.suiteFamilyTable.SuiteFamilyNameColumn}, new global::System.Data.DataColumn[] {
                        this.currentUserButtonsAllowedTable.SuiteFamilyNameColumn});
            this.currentUserButtonsAllowedTable.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.suiteFamilyPermissionRelation = new global::System.Data.DataRelation(ResourceStrings.LookupTable.GetString(3586), new global::System.Data.DataColumn[] {
                        this.suiteFamilyTable.SuiteFamilyNameColumn}, new global::System.Data.DataColumn[] {
                        this.currentUserPermissionTable.SuiteFamilyNameColumn}, false);
            this.Relations.Add(this.suiteFamilyPermissionRelation);
            this.suiteFamilyButtonsDeniedRelation = new global::System.Data.DataRelation(ResourceStrings.LookupTable.GetString(3686), new global::System.Data.DataColumn[] {
                        this.suiteFamilyTable.SuiteFamilyNameColumn}, new global::System.Data.DataColumn[] {
                        this.currentUserButtonsDeniedTable.SuiteFamilyNameColumn}, false);
            this.Relations.Add(this.suiteFamilyButtonsDeniedRelation);
            this.suiteFamilyButtonsAllowedRelation = new global::System.Data.DataRelation(ResourceStrings.LookupTable.GetString(3790), new global::System.Data.DataColumn[] {
                        this.suiteFamilyTable.SuiteFamilyNameColumn}, new global::System.Data.DataColumn[] {
                        this.currentUserButtonsAllowedTable.SuiteFamilyNameColumn}, false);
            this.Relations.Add(this.suiteFamilyButtonsAllowedRelation);
        }

        private bool IsSchemaCustomized() {
            return false;
        }

        private bool IsRelationSuppressed() {
            return false;
        }

        private bool HasLegacyData() {
            return false;
        }
    }
}
