using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TELBEZO.RET.PlotterAndExporterData
{
    public partial class PlotterAndExporterDS : DataSet
    {
        public partial class ExportDGNSettingDataTable : TypedTableBase<ExportDGNSettingRow>
        {
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerNonUserCode]
            private void InitializeExportDGNSettingColumns()
            {
                IdColumn = new DataColumn(Resources.Strings.GetString(8034), typeof(Guid), null, MappingType.Element);
                base.Columns.Add(IdColumn);
                PlotAndExportConfigIdColumn = new DataColumn(Resources.Strings.GetString(8042), typeof(Guid), null, MappingType.Element);
                base.Columns.Add(PlotAndExportConfigIdColumn);
                IncludeInExportColumn2 = new DataColumn(Resources.Strings.GetString(8088), typeof(bool), null, MappingType.Element);
                base.Columns.Add(IncludeInExportColumn2);
                ExportToFolderColumn2 = new DataColumn(Resources.Strings.GetString(8122), typeof(string), null, MappingType.Element);
                base.Columns.Add(ExportToFolderColumn2);
                CreateDateStampedSubfolderColumn2 = new DataColumn(Resources.Strings.GetString(8154), typeof(bool), null, MappingType.Element);
                base.Columns.Add(CreateDateStampedSubfolderColumn2);
                CreateTimeStampedSubfolderColumn2 = new DataColumn(Resources.Strings.GetString(8210), typeof(bool), null, MappingType.Element);
                base.Columns.Add(CreateTimeStampedSubfolderColumn2);
                RevitExportDgnSettingsNameColumn = new DataColumn(Resources.Strings.GetString(11720), typeof(string), null, MappingType.Element);
                base.Columns.Add(RevitExportDgnSettingsNameColumn);
                ExportViewsOnSheetsAndLinksAsDgnReferencesColumn = new DataColumn(Resources.Strings.GetString(11776), typeof(bool), null, MappingType.Element);
                base.Columns.Add(ExportViewsOnSheetsAndLinksAsDgnReferencesColumn);
                CustomSettingExportFileFormatColumn = new DataColumn(Resources.Strings.GetString(11864), typeof(int), null, MappingType.Element);
                base.Columns.Add(CustomSettingExportFileFormatColumn);
                CustomSettingHideScopeBoxesColumn2 = new DataColumn(Resources.Strings.GetString(10042), typeof(bool), null, MappingType.Element);
                base.Columns.Add(CustomSettingHideScopeBoxesColumn2);
                CustomSettingHideReferencePlanesColumn2 = new DataColumn(Resources.Strings.GetString(10100), typeof(bool), null, MappingType.Element);
                base.Columns.Add(CustomSettingHideReferencePlanesColumn2);
                CustomSettingHideUnreferencedViewTagsColumn2 = new DataColumn(Resources.Strings.GetString(10168), typeof(bool), null, MappingType.Element);
                base.Columns.Add(CustomSettingHideUnreferencedViewTagsColumn2);
                CustomSettingPreserveCoincidentLinesColumn2 = new DataColumn(Resources.Strings.GetString(10246), typeof(bool), null, MappingType.Element);
                base.Columns.Add(CustomSettingPreserveCoincidentLinesColumn2);
                CustomSettingSeedFileNameColumn2 = new DataColumn(Resources.Strings.GetString(11948), typeof(string), null, MappingType.Element);
                base.Columns.Add(CustomSettingSeedFileNameColumn2);
                CustomSettingUseMasterUnitsColumn2 = new DataColumn(Resources.Strings.GetString(12002), typeof(bool), null, MappingType.Element);
                base.Columns.Add(CustomSettingUseMasterUnitsColumn2);
                CustomSettingHatchPatternsFileNameColumn2 = new DataColumn(Resources.Strings.GetString(10594), typeof(string), null, MappingType.Element);
                base.Columns.Add(CustomSettingHatchPatternsFileNameColumn2);
                CustomSettingPropOverrideColumn = new DataColumn(Resources.Strings.GetString(10800), typeof(int), null, MappingType.Element);
                base.Columns.Add(CustomSettingPropOverrideColumn);
                CustomSettingLayerMappingColumn2 = new DataColumn(Resources.Strings.GetString(10872), typeof(string), null, MappingType.Element);
                base.Columns.Add(CustomSettingLayerMappingColumn2);
                CustomSettingColorModeColumn = new DataColumn(Resources.Strings.GetString(10926), typeof(int), null, MappingType.Element);
                base.Columns.Add(CustomSettingColorModeColumn);
                ViewFileNameSeparatorColumn2 = new DataColumn(Resources.Strings.GetString(10992), typeof(string), null, MappingType.Element);
                base.Columns.Add(ViewFileNameSeparatorColumn2);
                ViewFileNameCustomText1Column2 = new DataColumn(Resources.Strings.GetString(11038), typeof(string), null, MappingType.Element);
                base.Columns.Add(ViewFileNameCustomText1Column2);
                ViewFileNameCustomText2Column2 = new DataColumn(Resources.Strings.GetString(11088), typeof(string), null, MappingType.Element);
                base.Columns.Add(ViewFileNameCustomText2Column2);
                ViewFileNameAppendDateTimeColumn2 = new DataColumn(Resources.Strings.GetString(11138), typeof(bool), null, MappingType.Element);
                base.Columns.Add(ViewFileNameAppendDateTimeColumn2);
                SheetFileNameSeparatorColumn2 = new DataColumn(Resources.Strings.GetString(11194), typeof(string), null, MappingType.Element);
                base.Columns.Add(SheetFileNameSeparatorColumn2);
                SheetFileNameCustomText1Column2 = new DataColumn(Resources.Strings.GetString(11242), typeof(string), null, MappingType.Element);
                base.Columns.Add(SheetFileNameCustomText1Column2);
                SheetFileNameCustomText2Column2 = new DataColumn(Resources.Strings.GetString(11294), typeof(string), null, MappingType.Element);
                base.Columns.Add(SheetFileNameCustomText2Column2);
                SheetFileNameAppendDateTimeColumn2 = new DataColumn(Resources.Strings.GetString(11346), typeof(bool), null, MappingType.Element);
                base.Columns.Add(SheetFileNameAppendDateTimeColumn2);
                Constraints.Add(new UniqueConstraint(Resources.Strings.GetString(8548), new DataColumn[1] { IdColumn }, isPrimaryKey: true));
                IdColumn.AllowDBNull = false;
                IdColumn.Unique = true;
                PlotAndExportConfigIdColumn.AllowDBNull = false;
                IncludeInExportColumn2.AllowDBNull = false;
                ExportToFolderColumn2.AllowDBNull = false;
                ExportToFolderColumn2.MaxLength = 512;
                CreateDateStampedSubfolderColumn2.AllowDBNull = false;
                CreateTimeStampedSubfolderColumn2.AllowDBNull = false;
                RevitExportDgnSettingsNameColumn.AllowDBNull = false;
                RevitExportDgnSettingsNameColumn.MaxLength = 255;
                ExportViewsOnSheetsAndLinksAsDgnReferencesColumn.AllowDBNull = false;
                CustomSettingExportFileFormatColumn.AllowDBNull = false;
                CustomSettingHideScopeBoxesColumn2.AllowDBNull = false;
                CustomSettingHideReferencePlanesColumn2.AllowDBNull = false;
                CustomSettingHideUnreferencedViewTagsColumn2.AllowDBNull = false;
                CustomSettingPreserveCoincidentLinesColumn2.AllowDBNull = false;
                CustomSettingSeedFileNameColumn2.AllowDBNull = false;
                CustomSettingSeedFileNameColumn2.MaxLength = 255;
                CustomSettingUseMasterUnitsColumn2.AllowDBNull = false;
                CustomSettingHatchPatternsFileNameColumn2.AllowDBNull = false;
                CustomSettingHatchPatternsFileNameColumn2.MaxLength = 255;
                CustomSettingPropOverrideColumn.AllowDBNull = false;
                CustomSettingLayerMappingColumn2.AllowDBNull = false;
                CustomSettingLayerMappingColumn2.MaxLength = 255;
                CustomSettingColorModeColumn.AllowDBNull = false;
                ViewFileNameSeparatorColumn2.AllowDBNull = false;
                ViewFileNameSeparatorColumn2.MaxLength = 5;
                ViewFileNameCustomText1Column2.AllowDBNull = false;
                ViewFileNameCustomText1Column2.MaxLength = 50;
                ViewFileNameCustomText2Column2.AllowDBNull = false;
                ViewFileNameCustomText2Column2.MaxLength = 50;
                ViewFileNameAppendDateTimeColumn2.AllowDBNull = false;
                SheetFileNameSeparatorColumn2.AllowDBNull = false;
                SheetFileNameSeparatorColumn2.MaxLength = 5;
                SheetFileNameCustomText1Column2.AllowDBNull = false;
                SheetFileNameCustomText1Column2.MaxLength = 50;
                SheetFileNameCustomText2Column2.AllowDBNull = false;
                SheetFileNameCustomText2Column2.MaxLength = 50;
                SheetFileNameAppendDateTimeColumn2.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExportDGNSettingRow NewExportDGNSettingRow()
            {
                return (ExportDGNSettingRow)NewRow();
            }

            [DebuggerNonUserCode]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ExportDGNSettingRow(builder);
            }

            [DebuggerNonUserCode]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override Type GetRowType()
            {
                return typeof(ExportDGNSettingRow);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.rowChangedDelegate != null)
                {
                    this.rowChangedDelegate(this, new ExportDGNSettingRowChangeEvent((ExportDGNSettingRow)e.Row, e.Action));
                }
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.rowChangingDelegate != null)
                {
                    this.rowChangingDelegate(this, new ExportDGNSettingRowChangeEvent((ExportDGNSettingRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.rowDeletedDelegate != null)
                {
                    this.rowDeletedDelegate(this, new ExportDGNSettingRowChangeEvent((ExportDGNSettingRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.rowDeletingDelegate != null)
                {
                    this.rowDeletingDelegate(this, new ExportDGNSettingRowChangeEvent((ExportDGNSettingRow)e.Row, e.Action));
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [DebuggerNonUserCode]
            public void RemoveExportDGNSettingRow(ExportDGNSettingRow row)
            {
                base.Rows.Remove(row);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerNonUserCode]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                XmlSchemaComplexType xmlSchemaComplexType = new XmlSchemaComplexType();
                XmlSchemaSequence xmlSchemaSequence = new XmlSchemaSequence();
                PlotterAndExporterDS plotterAndExporterDS = new PlotterAndExporterDS();
                XmlSchemaAny xmlSchemaAny = new XmlSchemaAny();
                xmlSchemaAny.Namespace = Resources.Strings.GetString(8574);
                xmlSchemaAny.MinOccurs = new decimal(0);
                xmlSchemaAny.MaxOccurs = decimal.MaxValue;
                xmlSchemaAny.ProcessContents = XmlSchemaContentProcessing.Lax;
                xmlSchemaSequence.Items.Add(xmlSchemaAny);
                XmlSchemaAny xmlSchemaAny2 = new XmlSchemaAny();
                xmlSchemaAny2.Namespace = Resources.Strings.GetString(8642);
                xmlSchemaAny2.MinOccurs = new decimal(1);
                xmlSchemaAny2.ProcessContents = XmlSchemaContentProcessing.Lax;
                xmlSchemaSequence.Items.Add(xmlSchemaAny2);
                XmlSchemaAttribute xmlSchemaAttribute = new XmlSchemaAttribute();
                xmlSchemaAttribute.Name = Resources.Strings.GetString(8728);
                xmlSchemaAttribute.FixedValue = plotterAndExporterDS.Namespace;
                xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute);
                XmlSchemaAttribute xmlSchemaAttribute2 = new XmlSchemaAttribute();
                xmlSchemaAttribute2.Name = Resources.Strings.GetString(8750);
                xmlSchemaAttribute2.FixedValue = Resources.Strings.GetString(12060);
                xmlSchemaComplexType.Attributes.Add(xmlSchemaAttribute2);
                xmlSchemaComplexType.Particle = xmlSchemaSequence;
                XmlSchema schemaSerializable = plotterAndExporterDS.GetSchemaSerializable();
                if (xs.Contains(schemaSerializable.TargetNamespace))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    using (MemoryStream memoryStream2 = new MemoryStream())
                    {
                        schemaSerializable.Write(memoryStream);
                        foreach (XmlSchema item in xs.Schemas(schemaSerializable.TargetNamespace))
                        {
                            memoryStream2.SetLength(0L);
                            item.Write(memoryStream2);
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
                }
                xs.Add(schemaSerializable);
                return xmlSchemaComplexType;
            }
        }

        public partial class PlotAndExportConfigRow : DataRow
        {
            private PlotAndExportConfigDataTable configTable;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExportDWGSettingRow GetSingleExportDWGSettingRow()
            {
                ExportDWGSettingRow exportDWGSettingRow = null;
                ExportDWGSettingRow[] exportDWGSettingRows = GetExportDWGSettingRows();
                if (exportDWGSettingRows.Length == 0)
                {
                    throw new Exception(string.Format(Resources.Strings.GetString(12114)));
                }
                if (exportDWGSettingRows.Length > 1)
                {
                    throw new Exception(string.Format(Resources.Strings.GetString(12204)));
                }
                exportDWGSettingRow = exportDWGSettingRows[0];
                return exportDWGSettingRow;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExportDWGSettingRow[] GetAllExportDWGSettingRows()
            {
                return GetExportDWGSettingRows();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExportDWGSettingRow GetSingleExportDWGSettingRowWithID(Guid guid)
            {
                ExportDWGSettingRow exportDWGSettingRow = null;
                ExportDWGSettingRow[] exportDWGSettingRows = GetExportDWGSettingRows();
                if (exportDWGSettingRows.Length == 0)
                {
                    throw new Exception(string.Format(Resources.Strings.GetString(12114)));
                }
                if (exportDWGSettingRows.Length > 1)
                {
                    ExportDWGSettingRow[] array = exportDWGSettingRows;
                    foreach (ExportDWGSettingRow exportDWGSettingRow2 in array)
                    {
                        if (exportDWGSettingRow2.ID == guid)
                        {
                            exportDWGSettingRow = exportDWGSettingRow2;
                            break;
                        }
                    }
                }
                else
                {
                    exportDWGSettingRow = exportDWGSettingRows[0];
                }
                return exportDWGSettingRow;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExportDXFSettingRow GetSingleExportDXFSettingRow()
            {
                ExportDXFSettingRow exportDXFSettingRow = null;
                ExportDXFSettingRow[] exportDXFSettingRows = GetExportDXFSettingRows();
                if (exportDXFSettingRows.Length == 0)
                {
                    throw new Exception(string.Format(Resources.Strings.GetString(12310)));
                }
                if (exportDXFSettingRows.Length > 1)
                {
                    throw new Exception(string.Format(Resources.Strings.GetString(12400)));
                }
                exportDXFSettingRow = exportDXFSettingRows[0];
                return exportDXFSettingRow;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExportDXFSettingRow[] GetAllExportDXFSettingRows()
            {
                return GetExportDXFSettingRows();
            }
        }
    }
}
