using System;
using System.Data;

namespace TELBEZO.Revit.ScheduledProcessorData
{
    /// <summary>
    /// Typed data set of the scheduled processor's settings (written from its callers): one Setting row, added with every
    /// value by AddSettingRow. Columns whose use no caller shows are named by their place in that call. Kept as an XML file.
    /// </summary>
    public class ScheduledProcessorSettingsDS : DataSet
    {
        public ScheduledProcessorSettingsDS()
        {
            DataSetName = "ScheduledProcessorSettingsDS";
            Tables.Add(new SettingDataTable());
        }

        public SettingDataTable Setting { get { return (SettingDataTable)Tables["Setting"]; } }

        /// <summary>Empties the settings.</summary>
        public void Initialize()
        {
            Clear();
        }

        public static ScheduledProcessorSettingsDS Load(string fileName)
        {
            ScheduledProcessorSettingsDS ds = new ScheduledProcessorSettingsDS();
            ds.ReadXml(fileName, XmlReadMode.IgnoreSchema);
            return ds;
        }

        public void Save(string fileName)
        {
            WriteXml(fileName, XmlWriteMode.WriteSchema);
        }

        public class SettingDataTable : TypedTableBase<SettingRow>
        {
            private static readonly string[] Names =
            {
                "CallingAppName", "TaskProcessingOrderFilesFolder", "WorkToDoFolder", "PipeDelimitedRevitVersionsSupported",
                "Value5", "ProcessingFilesFolder", "Value7", "Value8", "RevitStartupTimeoutSeconds", "Value10", "SettingsFolder",
                "Value12", "Value13", "Value14", "CopyClosestMatchingRTFFileFromRequestorUserOrDesigner", "Value16", "Value17",
                "Value18", "RevitAddInSuiteFolderShortName", "RevitAddInSuiteAddinFileShortName", "Value21", "Value22", "Value23"
            };

            private static readonly Type[] Types =
            {
                typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(string), typeof(int), typeof(bool),
                typeof(int), typeof(bool), typeof(string), typeof(string), typeof(bool), typeof(bool), typeof(bool), typeof(bool),
                typeof(bool), typeof(int), typeof(string), typeof(string), typeof(bool), typeof(bool), typeof(bool)
            };

            public SettingDataTable()
            {
                TableName = "Setting";
                for (int i = 0; i < Names.Length; i++) Columns.Add(Names[i], Types[i]);
            }

            public SettingRow this[int index] { get { return (SettingRow)Rows[index]; } }

            public SettingRow AddSettingRow(string callingAppName, string taskProcessingOrderFilesFolder, string workToDoFolder,
                string pipeDelimitedRevitVersionsSupported, bool value5, string processingFilesFolder, int value7, bool value8,
                int revitStartupTimeoutSeconds, bool value10, string settingsFolder, string value12, bool value13, bool value14,
                bool copyClosestMatchingRTFFileFromRequestorUserOrDesigner, bool value16, bool value17, int value18,
                string revitAddInSuiteFolderShortName, string revitAddInSuiteAddinFileShortName, bool value21, bool value22, bool value23)
            {
                SettingRow row = (SettingRow)NewRow();
                row.ItemArray = new object[]
                {
                    callingAppName, taskProcessingOrderFilesFolder, workToDoFolder, pipeDelimitedRevitVersionsSupported, value5,
                    processingFilesFolder, value7, value8, revitStartupTimeoutSeconds, value10, settingsFolder, value12, value13, value14,
                    copyClosestMatchingRTFFileFromRequestorUserOrDesigner, value16, value17, value18, revitAddInSuiteFolderShortName,
                    revitAddInSuiteAddinFileShortName, value21, value22, value23
                };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() { return new SettingDataTable(); }
            protected override Type GetRowType() { return typeof(SettingRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SettingRow(builder); }
        }

        public class SettingRow : DataRow
        {
            internal SettingRow(DataRowBuilder builder) : base(builder) { }
            public string PipeDelimitedRevitVersionsSupported { get { return (string)this["PipeDelimitedRevitVersionsSupported"]; } set { this["PipeDelimitedRevitVersionsSupported"] = value; } }
            public string RevitAddInSuiteFolderShortName { get { return (string)this["RevitAddInSuiteFolderShortName"]; } set { this["RevitAddInSuiteFolderShortName"] = value; } }
            public string RevitAddInSuiteAddinFileShortName { get { return (string)this["RevitAddInSuiteAddinFileShortName"]; } set { this["RevitAddInSuiteAddinFileShortName"] = value; } }
        }
    }
}
