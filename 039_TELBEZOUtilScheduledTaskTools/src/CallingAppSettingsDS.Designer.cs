namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public partial class CallingAppSettingsDS : DataSet
    {
        [MethodImpl(MethodImplOptions.NoInlining), DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs)
        {
            CallingAppSettingsDS ds = new CallingAppSettingsDS();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            XmlSchemaAny item = new XmlSchemaAny();
            item.Namespace = ds.Namespace;
            sequence.Items.Add(item);
            type.Particle = sequence;
            XmlSchema schemaSerializable = ds.GetSchemaSerializable();
            if (xs.Contains(schemaSerializable.TargetNamespace))
            {
                MemoryStream stream = new MemoryStream();
                MemoryStream stream2 = new MemoryStream();
                try
                {
                    schemaSerializable.Write(stream);
                    IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        XmlSchema schema2 = (XmlSchema)enumerator.Current;
                        stream2.SetLength(0L);
                        schema2.Write(stream2);
                        if (stream.Length == stream2.Length)
                        {
                            stream.Position = 0L;
                            stream2.Position = 0L;
                            do
                            {
                            }
                            while ((stream.Position != stream.Length) && (stream.ReadByte() == stream2.ReadByte()));
                            if (stream.Position == stream.Length)
                            {
                                return type;
                            }
                        }
                    }
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    if (stream2 != null)
                    {
                        stream2.Close();
                    }
                }
            }
            xs.Add(schemaSerializable);
            return type;
        }

        [Serializable, XmlSchemaProvider("GetTypedTableSchema")]
        public partial class ConfigFileExtensionDataTable : TypedTableBase<ConfigFileExtensionRow>
        {
            private DataColumn extensionColumn;
            private DataColumn openFileDlgDescriptionColumn;
            private ConfigFileExtensionRowChangeEventHandler rowChangingHandler;
            private ConfigFileExtensionRowChangeEventHandler rowChangedHandler;
            private ConfigFileExtensionRowChangeEventHandler rowDeletingHandler;
            private ConfigFileExtensionRowChangeEventHandler rowDeletedHandler;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public List<string> GetAllConfigFileExtensions(bool upperCaseResults)
            {
                List<string> list = new List<string>();
                foreach (ConfigFileExtensionRow row in this)
                {
                    if (upperCaseResults)
                    {
                        list.Add(row.Extension.TrimStart(new char[] { '.' }).ToUpperInvariant());
                    }
                    else
                    {
                        list.Add(row.Extension.TrimStart(new char[] { '.' }));
                    }
                }
                return list;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            public ConfigFileExtensionDataTable()
            {
                this.TableName = StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x84);
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            internal ConfigFileExtensionDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            protected ConfigFileExtensionDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn ExtensionColumn
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.extensionColumn;
                }
            }

            [DebuggerNonUserCode, Browsable(false), GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Rows.Count;
                }
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn OpenFileDlgDescriptionColumn
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.openFileDlgDescriptionColumn;
                }
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ConfigFileExtensionRow this[int index]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return (ConfigFileExtensionRow)this.Rows[index];
                }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ConfigFileExtensionRowChangeEventHandler ConfigFileExtensionRowChanged
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                add
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowChangedEvent = this.rowChangedHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowChangedEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Combine(handler2, value);
                        configFileExtensionRowChangedEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowChangedHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowChangedEvent != handler2);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                remove
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowChangedEvent = this.rowChangedHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowChangedEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Remove(handler2, value);
                        configFileExtensionRowChangedEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowChangedHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowChangedEvent != handler2);
                }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ConfigFileExtensionRowChangeEventHandler ConfigFileExtensionRowChanging
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                add
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowChangingEvent = this.rowChangingHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowChangingEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Combine(handler2, value);
                        configFileExtensionRowChangingEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowChangingHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowChangingEvent != handler2);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                remove
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowChangingEvent = this.rowChangingHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowChangingEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Remove(handler2, value);
                        configFileExtensionRowChangingEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowChangingHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowChangingEvent != handler2);
                }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ConfigFileExtensionRowChangeEventHandler ConfigFileExtensionRowDeleting
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                add
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowDeletingEvent = this.rowDeletingHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowDeletingEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Combine(handler2, value);
                        configFileExtensionRowDeletingEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowDeletingHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowDeletingEvent != handler2);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                remove
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowDeletingEvent = this.rowDeletingHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowDeletingEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Remove(handler2, value);
                        configFileExtensionRowDeletingEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowDeletingHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowDeletingEvent != handler2);
                }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ConfigFileExtensionRowChangeEventHandler ConfigFileExtensionRowDeleted
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                add
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowDeletedEvent = this.rowDeletedHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowDeletedEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Combine(handler2, value);
                        configFileExtensionRowDeletedEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowDeletedHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowDeletedEvent != handler2);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                remove
                {
                    ConfigFileExtensionRowChangeEventHandler configFileExtensionRowDeletedEvent = this.rowDeletedHandler;
                    ConfigFileExtensionRowChangeEventHandler handler2;
                    do
                    {
                        handler2 = configFileExtensionRowDeletedEvent;
                        ConfigFileExtensionRowChangeEventHandler handler3 = (ConfigFileExtensionRowChangeEventHandler)Delegate.Remove(handler2, value);
                        configFileExtensionRowDeletedEvent = Interlocked.CompareExchange<ConfigFileExtensionRowChangeEventHandler>(ref this.rowDeletedHandler, handler3, handler2);
                    }
                    while (configFileExtensionRowDeletedEvent != handler2);
                }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
            public void AddConfigFileExtensionRow(ConfigFileExtensionRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            public ConfigFileExtensionRow AddConfigFileExtensionRow(string Extension, string OpenFileDlgDescription)
            {
                ConfigFileExtensionRow row = (ConfigFileExtensionRow)this.NewRow();
                object[] objArray1 = new object[] { Extension, OpenFileDlgDescription };
                row.ItemArray = objArray1;
                this.Rows.Add(row);
                return row;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
            public ConfigFileExtensionRow FindByExtension(string Extension)
            {
                return (ConfigFileExtensionRow)this.Rows.Find(new object[] { Extension });
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
            public override DataTable Clone()
            {
                ConfigFileExtensionDataTable table = (ConfigFileExtensionDataTable)base.Clone();
                table.InitVars();
                return table;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            protected override DataTable CreateInstance()
            {
                return new ConfigFileExtensionDataTable();
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
            internal void InitVars()
            {
                this.extensionColumn = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x6f3a)];
                this.openFileDlgDescriptionColumn = base.Columns[StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x6f50)];
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
            private void InitClass()
            {
                this.extensionColumn = new DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x6f3a), typeof(string), null, MappingType.Element);
                base.Columns.Add(this.extensionColumn);
                this.openFileDlgDescriptionColumn = new DataColumn(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x6f50), typeof(string), null, MappingType.Element);
                base.Columns.Add(this.openFileDlgDescriptionColumn);
                this.Constraints.Add(new UniqueConstraint(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x6f80), new DataColumn[] { this.extensionColumn }, true));
                this.extensionColumn.AllowDBNull = false;
                this.extensionColumn.Unique = true;
                this.openFileDlgDescriptionColumn.AllowDBNull = false;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            public ConfigFileExtensionRow NewConfigFileExtensionRow()
            {
                return (ConfigFileExtensionRow)this.NewRow();
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ConfigFileExtensionRow(builder);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
            protected override Type GetRowType()
            {
                return typeof(CallingAppSettingsDS.ConfigFileExtensionRow);
            }

            [MethodImpl(MethodImplOptions.NoInlining), GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.rowChangedHandler != null)
                {
                    this.rowChangedHandler(this, new ConfigFileExtensionRowChangeEvent((ConfigFileExtensionRow) e.Row, e.Action));
                }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.rowChangingHandler != null)
                {
                    this.rowChangingHandler(this, new ConfigFileExtensionRowChangeEvent((ConfigFileExtensionRow) e.Row, e.Action));
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining), GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.rowDeletedHandler != null)
                {
                    this.rowDeletedHandler(this, new ConfigFileExtensionRowChangeEvent((ConfigFileExtensionRow) e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining), GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.rowDeletingHandler != null)
                {
                    this.rowDeletingHandler(this, new ConfigFileExtensionRowChangeEvent((ConfigFileExtensionRow) e.Row, e.Action));
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining), DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveConfigFileExtensionRow(ConfigFileExtensionRow row)
            {
                this.Rows.Remove(row);
            }
        }
    }
}
