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
using fSxStKlmqHyEdGRUYu;
using XI7o9RRkw1I6Plj98o;

namespace TELBEZO.Revit.DashboardData
{
	public partial class DashboardDS : DataSet
	{
		public partial class ParameterGroupDataTable : TypedTableBase<ParameterGroupRow>
		{
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public event ParameterGroupRowChangeEventHandler ParameterGroupRowChanging
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				add
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowChangingEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Combine(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowChangingEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowChangingEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Remove(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowChangingEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public event ParameterGroupRowChangeEventHandler ParameterGroupRowChanged
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				add
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowChangedEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Combine(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowChangedEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowChangedEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Remove(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowChangedEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public event ParameterGroupRowChangeEventHandler ParameterGroupRowDeleting
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				add
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowDeletingEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Combine(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowDeletingEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowDeletingEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Remove(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowDeletingEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public event ParameterGroupRowChangeEventHandler ParameterGroupRowDeleted
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				add
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowDeletedEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Combine(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowDeletedEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove
				{
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler = ParameterGroupRowDeletedEvent;
					ParameterGroupRowChangeEventHandler parameterGroupRowChangeEventHandler2;
					do
					{
						parameterGroupRowChangeEventHandler2 = parameterGroupRowChangeEventHandler;
						ParameterGroupRowChangeEventHandler value2 = (ParameterGroupRowChangeEventHandler)Delegate.Remove(parameterGroupRowChangeEventHandler2, value);
						parameterGroupRowChangeEventHandler = Interlocked.CompareExchange(ref ParameterGroupRowDeletedEvent, value2, parameterGroupRowChangeEventHandler2);
					}
					while (parameterGroupRowChangeEventHandler != parameterGroupRowChangeEventHandler2);
				}
			}

			/// <summary>
			///Adds a ParameterGroupRow row to the ParameterGroup table.
			///</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public void AddParameterGroupRow(ParameterGroupRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			///Adds a ParameterGroupRow row to the ParameterGroup table.
			///</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			[DebuggerNonUserCode]
			public ParameterGroupRow AddParameterGroupRow(int ID, string EnumName, string DisplayName)
			{
				ParameterGroupRow parameterGroupRow = (ParameterGroupRow)NewRow();
				object[] itemArray = parameterGroupRow.ItemArray = new object[3] { ID, EnumName, DisplayName };
				Rows.Add(parameterGroupRow);
				return parameterGroupRow;
			}

			/// <summary>
			///Gets the ParameterGroupRow row with the specified index.
			///</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			[DebuggerNonUserCode]
			public ParameterGroupRow FindByID(int ID)
			{
				return (ParameterGroupRow)Rows.Find(new object[1] { ID });
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public override DataTable Clone()
			{
				ParameterGroupDataTable parameterGroupDataTable = (ParameterGroupDataTable)base.Clone();
				parameterGroupDataTable.InitVars();
				return parameterGroupDataTable;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			protected override DataTable CreateInstance()
			{
				return new ParameterGroupDataTable();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			internal void InitVars()
			{
				columnID = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15864)];
				columnEnumName = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15872)];
				columnDisplayName = base.Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15892)];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			private void InitClass()
			{
				columnID = new DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15864), typeof(int), null, MappingType.Element);
				base.Columns.Add(columnID);
				columnEnumName = new DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15872), typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEnumName);
				columnDisplayName = new DataColumn(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15892), typeof(string), null, MappingType.Element);
				base.Columns.Add(columnDisplayName);
				base.Constraints.Add(new UniqueConstraint(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91676), new DataColumn[1] { columnID }, isPrimaryKey: true));
				columnID.AllowDBNull = false;
				columnID.Unique = true;
				columnEnumName.AllowDBNull = false;
				columnEnumName.MaxLength = 100;
				columnDisplayName.AllowDBNull = false;
				columnDisplayName.MaxLength = 100;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			[DebuggerNonUserCode]
			public ParameterGroupRow NewParameterGroupRow()
			{
				return (ParameterGroupRow)NewRow();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			[DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ParameterGroupRow(builder);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			protected override Type GetRowType()
			{
				return typeof(ParameterGroupRow);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (ParameterGroupRowChangedEvent != null)
				{
					ParameterGroupRowChangedEvent(this, new ParameterGroupRowChangeEvent((ParameterGroupRow)e.Row, e.Action));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (ParameterGroupRowChangingEvent != null)
				{
					ParameterGroupRowChangingEvent(this, new ParameterGroupRowChangeEvent((ParameterGroupRow)e.Row, e.Action));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			[DebuggerNonUserCode]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (ParameterGroupRowDeletedEvent != null)
				{
					ParameterGroupRowDeletedEvent(this, new ParameterGroupRowChangeEvent((ParameterGroupRow)e.Row, e.Action));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (ParameterGroupRowDeletingEvent != null)
				{
					ParameterGroupRowDeletingEvent(this, new ParameterGroupRowChangeEvent((ParameterGroupRow)e.Row, e.Action));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public void RemoveParameterGroupRow(ParameterGroupRow row)
			{
				Rows.Remove(row);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			[DebuggerNonUserCode]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
				XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
				DashboardDS dashboardDS = new DashboardDS();
				XmlSchemaAny xmlSchemaAny = new XmlSchemaAny();
				xmlSchemaAny.Namespace = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91702);
				xmlSchemaAny.MinOccurs = new decimal(0);
				xmlSchemaAny.MaxOccurs = decimal.MaxValue;
				xmlSchemaAny.ProcessContents = XmlSchemaContentProcessing.Lax;
				xmlSchemaSequence.Items.Add(xmlSchemaAny);
				XmlSchemaAny xmlSchemaAny2 = new XmlSchemaAny();
				xmlSchemaAny2.Namespace = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91770);
				xmlSchemaAny2.MinOccurs = new decimal(1);
				xmlSchemaAny2.ProcessContents = XmlSchemaContentProcessing.Lax;
				xmlSchemaSequence.Items.Add(xmlSchemaAny2);
				XmlSchemaAttribute xmlSchemaAttribute = new XmlSchemaAttribute();
				xmlSchemaAttribute.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91856);
				xmlSchemaAttribute.FixedValue = dashboardDS.Namespace;
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute);
				XmlSchemaAttribute xmlSchemaAttribute2 = new XmlSchemaAttribute();
				xmlSchemaAttribute2.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91878);
				xmlSchemaAttribute2.FixedValue = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91988);
				xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute2);
				xmlSchemaComplexType.Particle = xmlSchemaSequence;
				XmlSchema schemaSerializable = dashboardDS.GetSchemaSerializable();
				if (xs.Contains(schemaSerializable.TargetNamespace))
				{
					MemoryStream memoryStream = new MemoryStream();
					MemoryStream memoryStream2 = new MemoryStream();
					try
					{
						schemaSerializable.Write(memoryStream);
						IEnumerator enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
						while (enumerator.MoveNext())
						{
							XmlSchema xmlSchema = (XmlSchema)enumerator.Current;
							memoryStream2.SetLength(0L);
							xmlSchema.Write(memoryStream2);
							if (memoryStream.Length == memoryStream2.Length)
							{
								memoryStream.Position = 0L;
								memoryStream2.Position = 0L;
								do
								{
								}
								while (memoryStream.Position != memoryStream.Length && memoryStream.ReadByte() == memoryStream2.ReadByte());
								if (memoryStream.Position == memoryStream.Length)
								{
									return xmlSchemaComplexType;
								}
							}
						}
					}
					finally
					{
						if (memoryStream != null)
						{
							memoryStream.Close();
						}
						if (memoryStream2 != null)
						{
							memoryStream2.Close();
						}
					}
				}
				xs.Add(schemaSerializable);
				return xmlSchemaComplexType;
			}

			/// <summary>
			///Gets the ParameterGroupRow row with the specified index.
			///</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ParameterGroupRow FindByID(int ID, bool returnNullIfNotFound)
			{
				ParameterGroupRow parameterGroupRow = FindByID(ID);
				if (parameterGroupRow == null && !returnNullIfNotFound)
				{
					parameterGroupRow = FindByID(-1);
				}
				return parameterGroupRow;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public List<ParameterGroupRow> GetValidRows()
			{
				return Common.GetValidRows<ParameterGroupRow>(this);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ParameterGroupRow FindByDisplayName(string displayName)
			{
				ParameterGroupRow result = null;
				foreach (ParameterGroupRow validRow in GetValidRows())
				{
					if (validRow.DisplayName.Equals(displayName, StringComparison.InvariantCultureIgnoreCase))
					{
						return validRow;
					}
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ParameterGroupRow FindByEnumName(string enumName)
			{
				ParameterGroupRow result = null;
				foreach (ParameterGroupRow validRow in GetValidRows())
				{
					if (validRow.EnumName.Equals(enumName, StringComparison.InvariantCultureIgnoreCase))
					{
						return validRow;
					}
				}
				return result;
			}
		}

		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		public partial class ParameterTypeDataTable : TypedTableBase<ParameterTypeRow>
		{
			private DataColumn columnID;

			private DataColumn columnEnumName;

			private DataColumn columnDisplayName;

			private DataColumn columnFourth;

			private DataColumn columnFifth;

			private ParameterTypeRowChangeEventHandler ParameterTypeRowChangingEvent;

			private ParameterTypeRowChangeEventHandler ParameterTypeRowChangedEvent;

			private ParameterTypeRowChangeEventHandler ParameterTypeRowDeletingEvent;

			private ParameterTypeRowChangeEventHandler ParameterTypeRowDeletedEvent;

			/// <summary>
			///Initializes a new instance of ParameterTypeDataTable class.
			///</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public ParameterTypeDataTable()
			{
				aiaawKLbNOQOxRpMCf.DLAPGJMPKINJEACAIOEFMJIMEDBJLHIHKPFO();
				base.TableName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(570);
				BeginInit();
				InitClass();
				EndInit();
			}

			/// <summary>
			///Initializes a new instance of ParameterTypeDataTable class with the given table name.
			///</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			[DebuggerNonUserCode]
			internal ParameterTypeDataTable(DataTable table)
			{
				aiaawKLbNOQOxRpMCf.DLAPGJMPKINJEACAIOEFMJIMEDBJLHIHKPFO();
				base.TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					base.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					base.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					base.Namespace = table.Namespace;
				}
				base.Prefix = table.Prefix;
				base.MinimumCapacity = table.MinimumCapacity;
			}

			/// <summary>
			///Initialize ParameterTypeDataTable class with the given SerializationInfo and StreamingContext.
			///</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			protected ParameterTypeDataTable(SerializationInfo info, StreamingContext context)
				: base(info, context)
			{
				aiaawKLbNOQOxRpMCf.DLAPGJMPKINJEACAIOEFMJIMEDBJLHIHKPFO();
				InitVars();
			}

			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
			public DataColumn IDColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnID;
				}
			}
		}
	}
}
