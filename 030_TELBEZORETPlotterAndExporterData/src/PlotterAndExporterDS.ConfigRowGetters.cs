using TELBEZO.RET.PlotterAndExporterData;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.PlotterAndExporterData
{
    public partial class PlotterAndExporterDS
    {
        public partial class PlotAndExportConfigRow
        {
            public ExportDXFSettingRow GetSingleExportDXFSettingRowWithID(Guid guid)
            {
                ExportDXFSettingRow returnRow = null;
                ExportDXFSettingRow[] rows = this.GetExportDXFSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export DXF Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportDXFSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }

                return returnRow;
            }


            //Export DGN Setting

            public ExportDGNSettingRow GetSingleExportDGNSettingRow()
            {
                ExportDGNSettingRow returnRow = null;
                ExportDGNSettingRow[] rows = this.GetExportDGNSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export DGN Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if (rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export DGN Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportDGNSettingRow[] GetAllExportDGNSettingRows()
            {
                return this.GetExportDGNSettingRows();
            }

            public ExportDGNSettingRow GetSingleExportDGNSettingRowWithID(Guid guid)
            {
                ExportDGNSettingRow returnRow = null;
                ExportDGNSettingRow[] rows = this.GetExportDGNSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export DGN Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportDGNSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }


            //ExportDWF

            public ExportDWFDWFxSettingRow GetSingleExportDWFDWFxSettingRow()
            {
                ExportDWFDWFxSettingRow returnRow = null;
                ExportDWFDWFxSettingRow[] rows = this.GetExportDWFDWFxSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export DWFDWFx Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if (rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export DWFDWFx Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportDWFDWFxSettingRow[] GetAllExportDWFDWFxSettingRows()
            {
                return this.GetExportDWFDWFxSettingRows();
            }

            public ExportDWFDWFxSettingRow GetSingleExportDWFDWFxSettingRowWithID(Guid guid)
            {
                ExportDWFDWFxSettingRow returnRow = null;
                ExportDWFDWFxSettingRow[] rows = this.GetExportDWFDWFxSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export DWFDWFx Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportDWFDWFxSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }


            //ExportPDFSetting

            public ExportPDFSettingRow GetSingleExportPDFSettingRow()
            {
                ExportPDFSettingRow returnRow = null;
                ExportPDFSettingRow[] rows = this.GetExportPDFSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export PDF Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if (rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export PDF Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportPDFSettingRow[] GetAllExportPDFSettingRows()
            {
                return this.GetExportPDFSettingRows();
            }

            public ExportPDFSettingRow GetSingleExportPDFSettingRowWithID(Guid guid)
            {
                ExportPDFSettingRow returnRow = null;
                ExportPDFSettingRow[] rows = this.GetExportPDFSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export PDF Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportPDFSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }


            //ExportPrinterSetting

            public ExportPrinterSettingRow GetSingleExportPrinterSettingRow()
            {
                ExportPrinterSettingRow returnRow = null;
                ExportPrinterSettingRow[] rows = this.GetExportPrinterSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export Printer Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if (rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export Printer Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportPrinterSettingRow[] GetAllExportPrinterSettingRows()
            {
                return this.GetExportPrinterSettingRows();
            }

            public ExportPrinterSettingRow GetSingleExportPrinterSettingRowWithID(Guid guid)
            {
                ExportPrinterSettingRow returnRow = null;
                ExportPrinterSettingRow[] rows = this.GetExportPrinterSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export Printer Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportPrinterSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            //Export IFC Setting

            public ExportIFCSettingRow GetSingleExportIFCSettingRow()
            {
                ExportIFCSettingRow returnRow = null;
                ExportIFCSettingRow[] rows = this.GetExportIFCSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export IFC Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if (rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export IFC Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportIFCSettingRow[] GetAllExportIFCSettingRows()
            {
                return this.GetExportIFCSettingRows();
            }

            public ExportIFCSettingRow GetSingleExportIFCSettingRowWithID(Guid guid)
            {
                ExportIFCSettingRow returnRow = null;
                ExportIFCSettingRow[] rows = this.GetExportIFCSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export IFC Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportIFCSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }



            //Export FBX Setting
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportFBXSettingRow[] GetExportFBXSettingRows()
            {
                if ((this.Table.ChildRelations["FK_ExportFBXSetting_PlotAndExportConfig"] == null))
                {
                    return new ExportFBXSettingRow[0];
                }
                else
                {
                    return ((ExportFBXSettingRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportFBXSetting_PlotAndExportConfig"])));
                }
            }

            public ExportFBXSettingRow GetSingleExportFBXSettingRow()
            {
                ExportFBXSettingRow returnRow = null;
                ExportFBXSettingRow[] rows = this.GetExportFBXSettingRows();
                if(rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export FBX Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if(rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export FBX Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportFBXSettingRow[] GetAllExportFBXSettingRows()
            {
                return this.GetExportFBXSettingRows();
            }

            public ExportFBXSettingRow GetSingleExportFBXSettingRowWithID(Guid guid)
            {
                ExportFBXSettingRow returnRow = null;
                ExportFBXSettingRow[] rows = this.GetExportFBXSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export FBX Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportFBXSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }

                return returnRow;
            }


            //Export Navis

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportNavisworksSettingRow[] GetExportNavisworksSettingRows()
            {
                if ((this.Table.ChildRelations["FK_ExportNavisworksSetting_PlotAndExportConfig"] == null))
                {
                    return new ExportNavisworksSettingRow[0];
                }
                else
                {
                    return ((ExportNavisworksSettingRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportNavisworksSetting_PlotAndExportConfig"])));
                }
            }

            public ExportNavisworksSettingRow GetSingleExportNavisworksSettingRow()
            {
                ExportNavisworksSettingRow returnRow = null;
                ExportNavisworksSettingRow[] rows = this.GetExportNavisworksSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export Navisworks Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if (rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export Navisworks Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportNavisworksSettingRow[] GetAllExportNavisworksSettingRows()
            {
                return this.GetExportNavisworksSettingRows();
            }

            public ExportNavisworksSettingRow GetSingleExportNavisworksSettingRowWithID(Guid guid)
            {
                ExportNavisworksSettingRow returnRow = null;
                ExportNavisworksSettingRow[] rows = this.GetExportNavisworksSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export Navisworks Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportNavisworksSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }



            // Export ModelCompareSetting
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportModelCompareSettingRow[] GetExportModelCompareSettingRows()
            {
                if ((this.Table.ChildRelations["FK_ExportModelCompareSetting_PlotAndExportConfig"] == null))
                {
                    return new ExportModelCompareSettingRow[0];
                }
                else
                {
                    return ((ExportModelCompareSettingRow[])(base.GetChildRows(this.Table.ChildRelations["FK_ExportModelCompareSetting_PlotAndExportConfig"])));
                }
            }

            public ExportModelCompareSettingRow GetSingleExportModelCompareSettingRow()
            {
                ExportModelCompareSettingRow returnRow = null;
                ExportModelCompareSettingRow[] rows = GetExportModelCompareSettingRows();
                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export ModelCompare Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else if (rows.Count() > 1)
                {
                    string exceptionString = $@"There are more than one Export ModelCompare Setting existing." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }
                else
                {
                    returnRow = rows[0];
                }
                return returnRow;
            }

            public ExportModelCompareSettingRow[] GetAllExportModelCompareSettingRows()
            {
                return GetExportModelCompareSettingRows();
            }

            public ExportModelCompareSettingRow GetSingleExportModelCompareSettingRowWithID(Guid guid)
            {
                ExportModelCompareSettingRow returnRow = null;
                ExportModelCompareSettingRow[] rows = GetExportModelCompareSettingRows();

                if (rows.Count() == 0)
                {
                    string exceptionString = $@"There is no Export ModelCompare Setting existing" +
                        $"with ID = {guid}." +
                        $"Please check the connected Shared XML file:{System.Environment.NewLine}TELBEZO.RET.CrovisLibrary.DataBase/" +
                                $"{AppSetting.GlobalSharedXMLFileName_CrovisDB}{System.Environment.NewLine}";
                    throw new Exception(exceptionString);
                }

                if (rows.Count() > 1)
                {
                    foreach (ExportModelCompareSettingRow row in rows)
                    {
                        if (row.ID == guid)
                        {
                            returnRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    returnRow = rows[0];
                }

                return returnRow;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PlotAndExportConfigRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {
                this.configTable = ((PlotAndExportConfigDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Guid ID
            {
                get
                {
                    return ((Guid)(this[this.configTable.IDColumn]));
                }
                set
                {
                    this[this.configTable.IDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateFormat
            {
                get
                {
                    return ((string)(this[this.configTable.DateFormatColumn]));
                }
                set
                {
                    this[this.configTable.DateFormatColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ReplaceInvalidFileCharsWith
            {
                get
                {
                    return ((string)(this[this.configTable.ReplaceInvalidFileCharsWithColumn]));
                }
                set
                {
                    this[this.configTable.ReplaceInvalidFileCharsWithColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportIFCSettingRow[] GetExportIFCSettingRows()
            {
                if (((this.Table.ChildRelations[Resources.Strings.Get(5738)] ?? RelationWith<ExportIFCSettingDataTable>(this.Table.ChildRelations)) == null))
                {
                    return new ExportIFCSettingRow[0];
                }
                else
                {
                    return ((ExportIFCSettingRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.Get(5738)] ?? RelationWith<ExportIFCSettingDataTable>(this.Table.ChildRelations)))));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportPrinterSettingRow[] GetExportPrinterSettingRows()
            {
                if (((this.Table.ChildRelations[Resources.Strings.Get(5648)] ?? RelationWith<ExportPrinterSettingDataTable>(this.Table.ChildRelations)) == null))
                {
                    return new ExportPrinterSettingRow[0];
                }
                else
                {
                    return ((ExportPrinterSettingRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.Get(5648)] ?? RelationWith<ExportPrinterSettingDataTable>(this.Table.ChildRelations)))));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportPDFSettingRow[] GetExportPDFSettingRows()
            {
                if (((this.Table.ChildRelations[Resources.Strings.Get(5568)] ?? RelationWith<ExportPDFSettingDataTable>(this.Table.ChildRelations)) == null))
                {
                    return new ExportPDFSettingRow[0];
                }
                else
                {
                    return ((ExportPDFSettingRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.Get(5568)] ?? RelationWith<ExportPDFSettingDataTable>(this.Table.ChildRelations)))));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDWFDWFxSettingRow[] GetExportDWFDWFxSettingRows()
            {
                if (((this.Table.ChildRelations[Resources.Strings.Get(5478)] ?? RelationWith<ExportDWFDWFxSettingDataTable>(this.Table.ChildRelations)) == null))
                {
                    return new ExportDWFDWFxSettingRow[0];
                }
                else
                {
                    return ((ExportDWFDWFxSettingRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.Get(5478)] ?? RelationWith<ExportDWFDWFxSettingDataTable>(this.Table.ChildRelations)))));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ExportDGNSettingRow[] GetExportDGNSettingRows()
            {
                if (((this.Table.ChildRelations[Resources.Strings.Get(5396)] ?? RelationWith<ExportDGNSettingDataTable>(this.Table.ChildRelations)) == null))
                {
                    return new ExportDGNSettingRow[0];
                }
                else
                {
                    return ((ExportDGNSettingRow[])(base.GetChildRows((this.Table.ChildRelations[Resources.Strings.Get(5396)] ?? RelationWith<ExportDGNSettingDataTable>(this.Table.ChildRelations)))));
                }
            }
        }
    }
}
