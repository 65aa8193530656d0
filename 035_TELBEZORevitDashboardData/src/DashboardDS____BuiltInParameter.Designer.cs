using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TELBEZO.Revit.DashboardData
{
  public partial class DashboardDS : DataSet
  {
    [XmlSchemaProvider("GetTypedTableSchema")]
    [Serializable]
    public partial class BuiltInParameterDataTable : TypedTableBase<BuiltInParameterRow>
    {
      private DataColumn columnID;
      private DataColumn columnEnumName;
      private DataColumn columnDisplayName;
      private DataColumn columnParameterTypeID;
      private DataColumn columnUnitTypeID;
      private DataColumn columnStorageTypeID;
      private DataColumn columnSpecTypeId;

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerNonUserCode]
      public BuiltInParameterDataTable()
      {
        XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.DLAPGJMPKINJEACAIOEFMJIMEDBJLHIHKPFO();
        TableName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2388);
        BeginInit();
        InitClass();
        EndInit();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerNonUserCode]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      protected BuiltInParameterDataTable(SerializationInfo info, StreamingContext context)
        : base(info, context)
      {
        XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.DLAPGJMPKINJEACAIOEFMJIMEDBJLHIHKPFO();
        InitVars();
      }

      [DebuggerNonUserCode]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal BuiltInParameterDataTable(DataTable table)
      {
        XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.DLAPGJMPKINJEACAIOEFMJIMEDBJLHIHKPFO();
        TableName = table.TableName;
        if (table.CaseSensitive != table.DataSet.CaseSensitive)
          CaseSensitive = table.CaseSensitive;
        if (table.Locale.ToString() != table.DataSet.Locale.ToString())
          Locale = table.Locale;
        if (table.Namespace != table.DataSet.Namespace)
          Namespace = table.Namespace;
        Prefix = table.Prefix;
        MinimumCapacity = table.MinimumCapacity;
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      public DataColumn IDColumn
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return columnID;
        }
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      public DataColumn EnumNameColumn
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return columnEnumName;
        }
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      public DataColumn DisplayNameColumn
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return columnDisplayName;
        }
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      public DataColumn ParameterTypeIDColumn
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return columnParameterTypeID;
        }
      }

      [DebuggerNonUserCode]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public DataColumn UnitTypeIDColumn
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return columnUnitTypeID;
        }
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      public DataColumn StorageTypeIDColumn
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return columnStorageTypeID;
        }
      }

      [DebuggerNonUserCode]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public DataColumn SpecTypeIdColumn
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return columnSpecTypeId;
        }
      }

      [Browsable(false)]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      public int Count
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return Rows.Count;
        }
      }

      [DebuggerNonUserCode]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public BuiltInParameterRow this[int index]
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return (BuiltInParameterRow)Rows[index];
        }
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public event BuiltInParameterRowChangeEventHandler BuiltInParameterRowChanging;

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public event BuiltInParameterRowChangeEventHandler BuiltInParameterRowChanged;

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public event BuiltInParameterRowChangeEventHandler BuiltInParameterRowDeleting;

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public event BuiltInParameterRowChangeEventHandler BuiltInParameterRowDeleted;

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerNonUserCode]
      public void AddBuiltInParameterRow(BuiltInParameterRow row)
      {
        Rows.Add(row);
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public BuiltInParameterRow AddBuiltInParameterRow(int ID, string EnumName, string DisplayName, int ParameterTypeID, int UnitTypeID, int StorageTypeID, string SpecTypeId)
      {
        BuiltInParameterRow builtInParameterRow = (BuiltInParameterRow)NewRow();
        object[] objArray = new object[7]
        {
          ID,
          EnumName,
          DisplayName,
          ParameterTypeID,
          UnitTypeID,
          StorageTypeID,
          SpecTypeId
        };
        builtInParameterRow.ItemArray = objArray;
        Rows.Add(builtInParameterRow);
        return builtInParameterRow;
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerNonUserCode]
      public BuiltInParameterRow FindByID(int ID)
      {
        return (BuiltInParameterRow)Rows.Find(new object[1]
        {
          ID
        });
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [DebuggerNonUserCode]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override DataTable Clone()
      {
        BuiltInParameterDataTable builtInParameterDataTable = (BuiltInParameterDataTable)base.Clone();
        builtInParameterDataTable.InitVars();
        return builtInParameterDataTable;
      }

      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerNonUserCode]
      protected override DataTable CreateInstance()
      {
        return new BuiltInParameterDataTable();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerNonUserCode]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      internal void InitVars()
      {
        columnID = Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15864)];
        columnEnumName = Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15872)];
        columnDisplayName = Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15892)];
        columnParameterTypeID = Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21102)];
        columnUnitTypeID = Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(37640)];
        columnStorageTypeID = Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21136)];
        columnSpecTypeId = Columns[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3418)];
      }
    }

    public partial class ProjectLineStyleDataTable : TypedTableBase<ProjectLineStyleRow>
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerNonUserCode]
      [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
      public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
      {
        XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
        XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
        DashboardDS dashboardDS = new DashboardDS();
        XmlSchemaAny xmlSchemaAny1 = new XmlSchemaAny();
        xmlSchemaAny1.Namespace = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91702);
        xmlSchemaAny1.MinOccurs = new Decimal(0);
        xmlSchemaAny1.MaxOccurs = Decimal.MaxValue;
        xmlSchemaAny1.ProcessContents = XmlSchemaContentProcessing.Lax;
        xmlSchemaSequence.Items.Add(xmlSchemaAny1);
        XmlSchemaAny xmlSchemaAny2 = new XmlSchemaAny();
        xmlSchemaAny2.Namespace = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91770);
        xmlSchemaAny2.MinOccurs = new Decimal(1);
        xmlSchemaAny2.ProcessContents = XmlSchemaContentProcessing.Lax;
        xmlSchemaSequence.Items.Add(xmlSchemaAny2);
        XmlSchemaAttribute xmlSchemaAttribute1 = new XmlSchemaAttribute();
        xmlSchemaAttribute1.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91856);
        xmlSchemaAttribute1.FixedValue = dashboardDS.Namespace;
        xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute1);
        XmlSchemaAttribute xmlSchemaAttribute2 = new XmlSchemaAttribute();
        xmlSchemaAttribute2.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(91878);
        xmlSchemaAttribute2.FixedValue = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(94646);
        xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute2);
        xmlSchemaComplexType.Particle = xmlSchemaSequence;
        XmlSchema schemaSerializable = dashboardDS.GetSchemaSerializable();
        if (xs.Contains(schemaSerializable.TargetNamespace))
        {
          MemoryStream ownSchemaStream = new MemoryStream();
          MemoryStream knownSchemaStream = new MemoryStream();
          try
          {
            schemaSerializable.Write(ownSchemaStream);
            foreach (XmlSchema knownSchema in xs.Schemas(schemaSerializable.TargetNamespace))
            {
              knownSchemaStream.SetLength(0L);
              knownSchema.Write(knownSchemaStream);
              if (ownSchemaStream.Length != knownSchemaStream.Length)
                continue;
              ownSchemaStream.Position = 0L;
              knownSchemaStream.Position = 0L;
              while (ownSchemaStream.Position != ownSchemaStream.Length && ownSchemaStream.ReadByte() == knownSchemaStream.ReadByte())
              {
              }
              if (ownSchemaStream.Position == ownSchemaStream.Length)
                return xmlSchemaComplexType;
            }
          }
          finally
          {
            ownSchemaStream.Close();
            knownSchemaStream.Close();
          }
        }
        xs.Add(schemaSerializable);
        return xmlSchemaComplexType;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public List<ProjectLineStyleRow> GetValidRows()
      {
        return Common.GetValidRows<ProjectLineStyleRow>(this);
      }
    }
  }
}
