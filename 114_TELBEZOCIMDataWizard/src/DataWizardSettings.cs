using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using System.IO;
using TELBEZO.Util.CompressionTools;
namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// This is a convenience class for storing data wizard settings.
    /// </summary>
    [Serializable()]
    public partial class DataWizardSettings
    {
        DataWizardSourcesSettings sourceSettings;
        bool excludeFrozenLayers;
        bool excludeOffLayers;
        bool excludeLockedLayers;
        bool excludeNoPlotLayers;
        ObservableCollection<ObjectTypeFilter> objectTypeFilters;
        List<DataColumn> dataColumns;
        List<ObjectAdditionalData> objectAdditionalDataList;
        Capitalization capitalization;
        string columnWidth;
        string symbolObjectHeight;
        string symbolScale;
        string linetypeScale;
        string hatchScale;
        bool includeColumn;
        bool includeTitleRow;
        bool includeHeaderRow;
        bool includeLegendTitle;
        string legendTitle;
        /// <summary>
        /// The defaults are internal, so XmlSerializer does not write them. Only the public string
        /// properties are saved.
        /// </summary>
        internal double defaultColumnWidth;
        internal double defaultSymbolHeight;
        internal double defaultScale;
        /// <summary>
        /// The string fields hold the text the user entered, and these give the number actually
        /// used. For example, ColumnWidth "2.5" gives 2.5, and "abc" gives defaultColumnWidth,
        /// which is 3.
        /// </summary>
        internal double ColumnWidth_Double => DoubleValueOrDefault(columnWidth, defaultColumnWidth);
        internal double SymbolHeight_Double => DoubleValueOrDefault(symbolObjectHeight, defaultSymbolHeight);
        internal double HatchScale_Double => DoubleValueOrDefault(hatchScale, defaultScale);
        internal double SymbolScale_Double => DoubleValueOrDefault(symbolScale, defaultScale);
        internal double LinetypeScale_Double => DoubleValueOrDefault(linetypeScale, defaultScale);

        private double DoubleValueOrDefault(string value, double defaultValue)
        {
            // TryParse uses the current culture, so the decimal separator of the machine decides
            // whether text like "2,5" parses. Text that does not parse falls back to the default.
            if (double.TryParse(value, out double result))
                return result;
            return defaultValue;
        }

        bool minimizeColumns;
        bool exportSpreadsheet;
        bool exportTable;
        string tableStyle;
        string spreadsheetFilePath;
        bool sortObjectGroups;
        List<string> sortedDisplayedColumns;

        /// <summary>
        /// Default constructor for the Data Wizard Settings Class.
        /// </summary>
        internal DataWizardSettings()
        {
            #region initalizing variables

            sourceSettings = new DataWizardSourcesSettings();

            // Off and no-plot layers are left false, so by default only frozen and locked layers
            // are skipped.
            excludeFrozenLayers = true;
            excludeLockedLayers = true;

            objectTypeFilters = new ObservableCollection<ObjectTypeFilter>();
            dataColumns = new List<DataColumn>();

            objectAdditionalDataList = new List<ObjectAdditionalData>();

            // Unset sizes and scales fall back to the defaults below when read through the _Double
            // properties.
            columnWidth = "";
            symbolObjectHeight = "";
            symbolScale = "";
            linetypeScale = "";
            hatchScale = "";

            includeColumn = true;
            includeTitleRow = true;
            includeHeaderRow = true;
            includeLegendTitle = true;
            legendTitle = "Legend";

            defaultColumnWidth = 3d;
            defaultSymbolHeight = 1d;
            defaultScale = 1d;

            exportSpreadsheet = true;
            exportTable = true;
            tableStyle = "Theme:       'TableStyles.Light.Medium7'";
            spreadsheetFilePath = string.Empty;
            sortObjectGroups = true;
            sortedDisplayedColumns = new List<string>();

            #endregion
        }


        /// <summary>
        /// Alternate constructor for the Data Wizard Settings Class.
        /// </summary>
        internal DataWizardSettings(bool initializeTypes)
        {
            #region initalizing variables

            sourceSettings = new DataWizardSourcesSettings();

            excludeFrozenLayers = true;
            excludeLockedLayers = true;

            objectTypeFilters = new ObservableCollection<ObjectTypeFilter>();
            dataColumns = new List<DataColumn>();

            objectAdditionalDataList = new List<ObjectAdditionalData>();

            columnWidth = "";
            symbolObjectHeight = "";
            symbolScale = "";
            linetypeScale = "";
            hatchScale = "";

            includeColumn = true;
            includeTitleRow = true;
            includeHeaderRow = true;
            includeLegendTitle = true;
            legendTitle = "Legend";

            defaultColumnWidth = 3d;
            defaultSymbolHeight = 1d;
            defaultScale = 1d;

            exportSpreadsheet = true;
            exportTable = true;
            tableStyle = "Theme:       'TableStyles.Light.Medium7'";
            spreadsheetFilePath = string.Empty;
            sortObjectGroups = true;
            sortedDisplayedColumns = new List<string>();

            #endregion
            // When initializeTypes is true, the new settings get a filter for every supported
            // type, all unchecked, and every supported column, all hidden. This happens because
            // the lists start empty.
            if (initializeTypes)
            {
                InitializeSortedObjectTypes();
            }
        }

        
        /// <summary>
        /// Convenience property for the DataWizardSourcesSettings.
        /// </summary>
        public DataWizardSourcesSettings SourceSettings
        {
            get { return sourceSettings; }
            set { sourceSettings = value; }
        }

        /// <summary>
        /// If true, frozen layers will be exluded from data extraction
        /// </summary>
        public bool ExcludeFrozenLayers
        {
            get { return excludeFrozenLayers; }
            set { excludeFrozenLayers = value; }
        }

        /// <summary>
        /// If true, off layers will be exluded from data extraction
        /// </summary>
        public bool ExcludeOffLayers
        {
            get { return excludeOffLayers; }
            set { excludeOffLayers = value; }
        }

        /// <summary>
        /// If true, locked layers will be exluded from data extraction
        /// </summary>
        public bool ExcludeLockedLayers
        {
            get { return excludeLockedLayers; }
            set { excludeLockedLayers = value; }
        }

        /// <summary>
        /// If true, no-plot layers will be exluded from data extraction
        /// </summary>
        public bool ExcludeNoPlotLayers
        {
            get { return excludeNoPlotLayers; }
            set { excludeNoPlotLayers = value; }
        }

        /// <summary>
        /// The list of types that objects will be filtered by.
        /// </summary>
        public ObservableCollection<ObjectTypeFilter> ObjectTypeFilters
        {
            get { return objectTypeFilters; }
            set { objectTypeFilters = value; }
        }

        /// <summary>
        /// The list of data columns to include.
        /// </summary>
        public List<DataColumn> DataColumns
        {
            get { return dataColumns; }
            set { dataColumns = value; }
        }

        /// <summary>
        /// Gets the data column by name
        /// </summary>
        /// <param name="name">The name of the data column to get</param>
        /// <returns>The data column by name</returns>
        internal DataColumn GetColumnByName(string name)
        {
            // The name match is exact and case-sensitive. Returns null when no column has that
            // name.
            return DataColumns.FirstOrDefault(dc => dc.Name.Equals(name));
        }

        /// <summary>
        /// The list of additional data to extract from the data.
        /// </summary>
        public List<ObjectAdditionalData> ObjectAddtionalData
        {
            get { return objectAdditionalDataList; }
            set { objectAdditionalDataList = value; }
        }

        /// <summary>
        /// The capitalization to use when writing to spreadsheets.
        /// </summary>
        public Capitalization Capitalization
        {
            get { return capitalization; }
            set { capitalization = value; }
        }

        /// <summary>
        /// The table column width for the source column.
        /// </summary>
        public string ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }

        /// <summary>
        /// The symbol height for the source column.
        /// </summary>
        public string SymbolObjectHeight
        {
            get { return symbolObjectHeight; }
            set { symbolObjectHeight = value; }
        }

        /// <summary>
        /// The symbol scale for the source column.
        /// </summary>
        public string SymbolScale
        {
            get { return symbolScale; }
            set { symbolScale = value; }
        }

        /// <summary>
        /// The linetype scale for the source column.
        /// </summary>
        public string LinetypeScale
        {
            get { return linetypeScale; }
            set { linetypeScale = value; }
        }



        /// <summary>
        /// The hatch scale for the source column.
        /// </summary>
        public string HatchScale
        {
            get { return hatchScale; }
            set { hatchScale = value; }
        }

        /// <summary>
        /// The include or exclude the source column of the data sets.
        /// </summary>
        public bool IncludeObjectsColumn
        {
            get { return includeColumn; }
            set { includeColumn = value; }
        }

        /// <summary>
        /// The include or exclude the legend title of the source column.
        /// </summary>
        public bool IncludeTitleRow
        {
            get { return includeTitleRow; }
            set { includeTitleRow = value; }
        }

        /// <summary>
        /// The include or exclude the header row.
        /// </summary>
        public bool IncludeHeaderRow
        {
            get { return includeHeaderRow; }
            set { includeHeaderRow = value; }
        }

        /// <summary>
        /// The include or exclude the legend title.
        /// </summary>
        public bool IncludeLegendTitle
        {
            get { return includeLegendTitle; }
            set { includeLegendTitle = value; }
        }

        /// <summary>
        /// the text of the legend title.
        /// </summary>
        public string LegendTitle
        {
            get { return legendTitle; }
            set { legendTitle = value; }
        }

        /// <summary>
        /// If true, the columns that are not needed for minimizing width will be set to zero-width.
        /// </summary>
        public bool MinimizeColumns
        {
            get { return minimizeColumns; }
            set { minimizeColumns = value; }
        }

        /// <summary>
        /// If true, the data will be exported to a Spreadsheet.
        /// </summary>
        public bool ExportSpreadsheet
        {
            get { return exportSpreadsheet; }
            set { exportSpreadsheet = value; }
        }

        /// <summary>
        /// If true, the data will be exported to an AutoCAD table.
        /// </summary>
        public bool ExportTable
        {
            get { return exportTable; }
            set { exportTable = value; }
        }

        /// <summary>
        /// The style name of the table.
        /// </summary>
        public string TableStyle
        {
            get { return tableStyle; }
            set { tableStyle = value; }
        }

        /// <summary>
        /// The file path of the spreadsheet export
        /// </summary>
        public string SpreadsheetFilePath
        {
            get { return spreadsheetFilePath; }
            set { spreadsheetFilePath = value; }
        }


        /// <summary>
        /// If true, the object list will be sorted.
        /// </summary>
        public bool SortObjectGroups
        {
            get { return sortObjectGroups; }
            set { sortObjectGroups = value; }
        }


        /// <summary>
        /// Columns that were selected as sorted columns.
        /// </summary>
        public List<string> SortedDisplayedColumns
        {
            get { return sortedDisplayedColumns; }
            set { sortedDisplayedColumns = value; }
        }

        /// <summary>
        /// Method to initialize the sorted types in the settings.
        /// </summary>
        internal void InitializeSortedObjectTypes()
        {
            List<ObjectType> supportedObjectTypes = DataWizard.GetObjectTypes();
            // Removes every filter whose object type is no longer supported, comparing types by
            // the string from GetUnsafeString. The outer sequence is copied with ToList, so
            // removing filters inside the loop does not break it.
            foreach (ObjectType unsafeObjectType in ObjectTypeFilters.Select(filter => filter.ObjectType).Where(ot => !supportedObjectTypes.Any(sot => sot.Name.Equals(ot.Name))).ToList())
            {
                // A filter is matched by its Name against the type's string, so all filters with
                // that name are removed, duplicates included. ToList takes a copy first because
                // Remove changes the collection being searched.
                foreach (ObjectTypeFilter unsafeOTF in ObjectTypeFilters.Where(otf => otf.Name.Equals(unsafeObjectType.Name)).ToList())
                {
                    this.ObjectTypeFilters.Remove(unsafeOTF);
                }
            }

            // Except compares ObjectType values by their own equality, not by the GetUnsafeString
            // text used above. Each supported type that has no filter gets a new one.
            foreach (ObjectType supported in supportedObjectTypes.Except(ObjectTypeFilters.Select(filter => filter.ObjectType)))
            {
                ObjectTypeFilter unsupportedOTF = new ObjectTypeFilter(this,supported);
                // The filter is added to the collection before IsChecked is set to false.
                ObjectTypeFilters.Add(unsupportedOTF);
                // New filters start unchecked, so a newly supported type is not extracted until
                // the user selects it.
                unsupportedOTF.IsChecked = false;
            }

            List<DataColumn> supportedDataColumns = DataWizard.GetDataColumns();
            // Keeps only the columns whose Name exactly matches a supported column. string.Equals
            // is ordinal and case-sensitive, so "object" does not match "Object".
            DataColumns = DataColumns.Where(col => supportedDataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList();
            // Supported columns that are still missing are added hidden, at the end of the list.
            // The ToList copy is needed because DataColumns grows inside the loop. The added
            // instances are the ones returned by GetSupportDataColumns, and IsDisplayed is set on
            // them directly.
            foreach (DataColumn col in supportedDataColumns.Where(col => !DataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList())
            {
                col.IsDisplayed = false;
                this.DataColumns.Add(col);
            }
        }

        /// <summary>
        /// Method to retrieve the data wizard settings from a given file location.
        /// </summary>
        /// <param name="filePath">the file path of the auto-save location.</param>
        /// <returns>The data wizard settings that were read from the file.</returns>
        internal static DataWizardSettings ReadFromFile(string filePath)
        {
            # region Read XML File
            XmlSerializer serializer = GetXmlSerializer();
            // The file is deserialized as a whole into a new settings object. Its filters and
            // columns are then reconciled below.
            DataWizardSettings dataWizardSettings;
            using (TextReader reader = new StreamReader(filePath))
            {
                dataWizardSettings = (DataWizardSettings)serializer.Deserialize(reader);
            }

            // A loaded file is reconciled with the types and columns supported now. Unsupported
            // filters and columns from the file are dropped, and new ones are added unchecked or
            // hidden.
            dataWizardSettings.InitializeSortedObjectTypes();

            return dataWizardSettings;
            #endregion
        }

        /// <summary>
        /// Method to retrieve the XML serializer used for the settings.
        /// </summary>
        private static XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(DataWizardSettings));
        }

        /// <summary>
        /// Method to retrieve the compressor object used to compress/decompress strings.
        /// </summary>
        /// <returns>The compression object instance.</returns>
        private static CompressionFunctions GetCompressionObject()
        {
            return new CompressionFunctions(Common.GetCompressionKey());
        }

        /// <summary>
        /// Method to auto-save the current data wizard settings to a XML file.
        /// </summary>
        /// <param name="filePath">The file path of the auto-save location.</param>
        internal void WriteToFile(string filePath)
        {
            # region Write XML File
            // Any existing file at the path is removed before the new XML is written.
            if (File.Exists(filePath))
                File.Delete(filePath);
            XmlSerializer serializer = GetXmlSerializer();
            TextWriter writer = new StreamWriter(filePath);
            serializer.Serialize(writer, this);
            writer.Close();
            #endregion
        }

        /// <summary>
        /// Method to compress the current settings into as string.
        /// </summary>
        /// <returns>The string that represents the current settings.</returns>
        internal string Compress()
        {
            XmlSerializer serializer = GetXmlSerializer();
            TextWriter writer = new StringWriter();
            serializer.Serialize(writer, this);
            string compressedString = writer.ToString();
            writer.Close();
            // The same key from Common.GetCompressionKey must be used by Decompress to read the
            // string back.
            compressedString = GetCompressionObject().CompressString(compressedString, true);
            
            return compressedString;
        }

        /// <summary>
        /// Method to retrieve the data wizard settings from a string that represents the compressed settings.
        /// </summary>
        /// <param name="compressedString">The string that holds the setting</param>
        /// <returns>The DataWizardSettings class that was used to create the compressed settings.</returns>
        internal static DataWizardSettings Decompress(string compressedString)
        {
            // Any failure returns null instead of throwing: bad input, a string compressed with
            // another key, or XML that does not deserialize. Callers must check for null. Unlike
            // ReadFromFile, the result is not passed through InitializeSortedObjectTypes.
            XmlSerializer serializer = GetXmlSerializer();
            try
            {
                TextReader reader = new StringReader(GetCompressionObject().UncompressString(compressedString));
                DataWizardSettings tempdws = serializer.Deserialize(reader) as DataWizardSettings;
                return tempdws;
            }
            catch
            {
                return null;
            }
        }

        internal void IntializeObjectAdditionalDataList()
        {
            // The list is rebuilt from scratch on every call. Only checked filters with non-null
            // ObjectInfoGroups contribute, adding one entry per group in filter order.
            ObjectAddtionalData = new List<ObjectAdditionalData>();
            foreach (ObjectTypeFilter otf in ObjectTypeFilters)
                if (otf.IsChecked == true && otf.ObjectInfoGroups != null)
                    foreach (DBObjectInfoGroup dboig in otf.ObjectInfoGroups)
                        ObjectAddtionalData.Add(dboig.AdditionalData);
        }

        internal void UpdateDataColumns()
        {
            if (SortObjectGroups)
            {
                for (int i = 0; i < ObjectTypeFilters.Count; i++)
                {
                    // This is a bubble sort done in place with RemoveAt and Insert, so the same
                    // ObservableCollection instance is kept and a change is raised for each move.
                    // After pass i the last i items are already in order, which is why the inner
                    // bound is Count - i. string.Compare is culture-sensitive.
                    for (int j = 1; j < ObjectTypeFilters.Count - i; j++)
                    {
                        if (string.Compare(ObjectTypeFilters[j - 1].Name, ObjectTypeFilters[j].Name) > 0)
                        {
                            ObjectTypeFilter temp = ObjectTypeFilters[j];
                            ObjectTypeFilters.RemoveAt(j);
                            ObjectTypeFilters.Insert(j - 1, temp);
                        }
                    }
                }
            }

            foreach (ObjectTypeFilter otf in ObjectTypeFilters)
            {
                // Every filter's columns are refreshed, whether or not sorting ran.
                otf.SortFilterObjects();
            }
        }
        /// <summary>
        /// Gets all the selected attributes used when extracting data.
        /// </summary>
        internal List<string> GetAllSelectedAttributes()
        {
            List<string> selectedAttributes = new List<string>();
            // Names are collected only while the "Object" column is displayed; otherwise the list
            // comes back empty. Union drops duplicates ignoring case, and the first spelling met
            // is kept.
            if (GetColumnByName("Object").IsDisplayed)
                foreach (ObjectTypeFilter otf in ObjectTypeFilters)
                    if (otf.ObjectInfoGroups != null)
                        foreach (DBObjectInfoGroup dboig in otf.ObjectInfoGroups)
                        selectedAttributes = selectedAttributes.Union(dboig.AdditionalData.Attributes, StringComparer.InvariantCultureIgnoreCase).
                                                                 Union(dboig.AdditionalData.ObjectData, StringComparer.InvariantCultureIgnoreCase).
                                                                 Union(dboig.AdditionalData.PropertySets, StringComparer.InvariantCultureIgnoreCase).
                                                                 Union(dboig.AdditionalData.UserDefinedProperties, StringComparer.InvariantCultureIgnoreCase).ToList();
            return selectedAttributes;
        }
    }
}
