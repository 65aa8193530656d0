/*
 * Holds all Data Wizard options in an XML-serializable class. Scale and size options are kept as
 * strings and parsed on demand, with a numeric fallback. MakeCompatible brings stored object-type
 * filters and data columns into line with what DataWizard currently supports, and both Load and
 * the initializing constructor call it. The settings can go out to a file or to a compressed
 * string and be restored from either. UpdateAdditionalData, SortData and
 * GetAdditionalColumnHeaders work on the filters' object info groups to prepare additional data,
 * ordering and extra column headers.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TELBEZO.Util.CompressionTools;
using Acd = Autodesk.AutoCAD.ApplicationServices;
using Ade = Autodesk.AutoCAD.DatabaseServices;

#endregion

// ReSharper disable once CheckNamespace
namespace TELBEZO.CIM.DataWizard
{
    [Serializable]
    public class DataWizardSettings
    {
        #region Properties

        public DataWizardSourcesSettings SourceSettings { get; set; } = new DataWizardSourcesSettings();

        public bool ExcludeOffLayers { get; set; }
        /// <summary>
        /// Frozen and locked layers are excluded by default. Off and no-plot layers are included by
        /// default.
        /// </summary>
        public bool ExcludeFrozenLayers { get; set; } = true;
        public bool ExcludeLockedLayers { get; set; } = true;
        public bool ExcludeNoPlotLayers { get; set; }

        public ObservableCollection<ObjectTypeFilter> ObjectTypeFilters { get; set; } = new ObservableCollection<ObjectTypeFilter>();

        public List<DataColumn> DataColumns { get; set; } = new List<DataColumn>();

        public List<ObjectAdditionalData> ObjectAddtionalData { get; set; } = new List<ObjectAdditionalData>();

        public Capitalization Capitalization { get; set; }

        /// <summary>
        /// Kept as strings so that any text can be stored. The numeric getters below parse these
        /// strings and fall back to the internal defaults.
        /// </summary>
        public string ColumnWidth { get; set; } = "1";
        public string SymbolObjectHeight { get; set; } = "1";

        public string SymbolScale { get; set; } = "1";
        public string LinetypeScale { get; set; } = "1";
        public string HatchScale { get; set; } = "1";

        public bool IncludeObjectsColumn { get; set; } = true;

        public bool IncludeTitleRow { get; set; } = true;

        public bool IncludeHeaderRow { get; set; } = true;

        public bool IncludeLegendTitle { get; set; } = true;

        public string LegendTitle { get; set; } = "Legend";

        /// <summary>
        /// These fallback values are internal fields, so XmlSerializer does not write them and they
        /// are never persisted. For example, a ColumnWidth of "abc" gives a GraphicsColumnWidth of
        /// 3.0.
        /// </summary>
        internal double DefaultColumnWidth = 3.0;
        internal double DefaultRowHeight = 1.0;
        internal double DefaultScaleFactor = 1.0;


        public bool ExportSpreadsheet { get; set; } = true;
        public bool ExportTable { get; set; } = true;

        public string TableStyle { get; set; } = "Table Style";

        public string SpreadsheetFilePath { get; set; } = string.Empty;

        public bool SortObjectGroups { get; set; } = true;

        public List<string> SortedDisplayedColumns { get; set; } = new List<string>();

        #endregion

        internal DataWizardSettings()
        {

        }

        internal DataWizardSettings(bool initializeTypes)
        {
            if (initializeTypes)
            {
                MakeCompatible();
            }
        }

        /// <summary>
        /// Matches by exact, case-sensitive name and returns null when no column matches.
        /// </summary>
        internal DataColumn GetDataColumn(string name)
        {
            return DataColumns.FirstOrDefault(dc => dc.Name.Equals(name));
        }

        internal double GraphicsColumnWidth
        {
            get { return ParseDefault(ColumnWidth, DefaultColumnWidth); }
        }

        internal double GetGraphicsRowHeight()
        {
            return ParseDefault(SymbolObjectHeight, DefaultRowHeight);
        }

        internal double GetHatchScale()
        {
            return ParseDefault(HatchScale, DefaultScaleFactor);
        }

        internal double GetSymbolScale()
        {
            return ParseDefault(SymbolScale, DefaultScaleFactor);
        }

        internal double GetLinetypeScale()
        {
            return ParseDefault(LinetypeScale, DefaultScaleFactor);
        }

        /// <summary>
        /// double.TryParse uses the current culture, so "1.5" may fail to parse under a culture
        /// that uses a comma as its decimal separator. In that case the default is returned.
        /// </summary>
        private double ParseDefault(string stringToParse, double defaultValue)
        {
            double result;

            if (double.TryParse(stringToParse, out result))
            {
                return result;
            }

            return defaultValue;
        }

        public bool MinimizeColumns { get; set; }

        /// <summary>
        /// Load the settings from a file
        /// </summary>
        /// <param name="filePath"></param>
        internal static DataWizardSettings Load(string filePath)
        {
            var serializer = GetSerializer();
            DataWizardSettings settings;
            using (TextReader reader = new StreamReader(filePath))
            {
                // The file must hold XML for this type. Compatibility fixes are applied only after
                // deserialization succeeds.
                settings = (DataWizardSettings)serializer.Deserialize(reader);
            }

            settings.MakeCompatible();

            return settings;
        }

        internal void MakeCompatible()
        {
            var supportedObjectTypes = DataWizard.GetSupportedTypes();
            // Filter types are compared with the supported types by DisplayName. Filters are then
            // removed by matching their Name against that display name.
            var unsupportedObjectTypes = ObjectTypeFilters.Select(filter => filter.ObjectType).Where(ot => !supportedObjectTypes.Any(sot => sot.DisplayName.Equals(ot.DisplayName))).ToList();

            foreach (var unsafeObjectType in unsupportedObjectTypes)
            {
                // ToList takes a snapshot first so that removing from the ObservableCollection
                // does not break the enumeration in progress.
                foreach (var unsupportedFilter in ObjectTypeFilters.Where(otf => otf.Name.Equals(unsafeObjectType.DisplayName)).ToList())
                {
                    ObjectTypeFilters.Remove(unsupportedFilter);
                }
            }

            // Except relies on the ObjectType's own equality rather than DisplayName. Each
            // supported type it finds missing gets a new filter, which starts unchecked.
            var addedObjectTypes = supportedObjectTypes.Except(ObjectTypeFilters.Select(otf => otf.ObjectType));

            foreach (var addedObjectType in addedObjectTypes)
            {
                var filter = new ObjectTypeFilter(this, addedObjectType);
                ObjectTypeFilters.Add(filter);

                filter.IsChecked = false;
            }

            var supportedDataColumns = DataWizard.GetSupportedDataColumns();

            // Drops stored columns whose names are no longer supported. Supported columns missing
            // from the settings are then appended in hidden form, so the user's existing
            // visibility choices are kept.
            DataColumns = DataColumns.Where(col => supportedDataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList();

            //add new columns
            foreach (var col in supportedDataColumns.Where(col => !DataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList())
            {
                col.IsDisplayed = false;
                DataColumns.Add(col);
            }
        }

        private static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(DataWizardSettings));
        }

        private static CompressionFunctions GetCompressionTools()
        {
            return new CompressionFunctions(Common.GetCompressionToolsAuthorizationKey());
        }

        internal void Save(string filePath)
        {
            // Removes any existing file so the XML replaces its content rather than being written
            // over it.
            if (File.Exists(filePath)) File.Delete(filePath);

            var serializer = GetSerializer();
            TextWriter textWriter = new StreamWriter(filePath);

            serializer.Serialize(textWriter, this);

            textWriter.Close();
        }

        /// <summary>
        /// Produces the same XML as Save, but writes it into memory and compresses it for storage
        /// in a drawing Xrecord.
        /// </summary>
        internal string SerializeAsCompressedString()
        {
            var serializer = GetSerializer();

            TextWriter textWriter = new StringWriter();

            serializer.Serialize(textWriter, this);
            var returnValue = textWriter.ToString();
            textWriter.Close();

            returnValue = GetCompressionTools().CompressString(returnValue);

            return returnValue;
        }

        /// <summary>
        /// Decompression or deserialization failures are caught and return null, so callers must
        /// handle a null result.
        /// </summary>
        internal static DataWizardSettings DeserializeCompressedString(string s)
        {
            var serializer = GetSerializer();
            try
            {
                var uncompressResult = GetCompressionTools().UncompressString(s);
                var textReader = new StringReader(uncompressResult);

                return serializer.Deserialize(textReader) as DataWizardSettings;
            }
            catch
            {
                return null;
            }
        }

        internal void UpdateAdditionalData()
        {
            // Rebuilt from scratch on each call. Only filters whose IsChecked is exactly true and
            // that have info groups contribute, each group adding one entry.
            ObjectAddtionalData = new List<ObjectAdditionalData>();
            foreach (var filter in ObjectTypeFilters)
            {
                if (filter.IsChecked != true || filter.ObjectInfoGroups == null) continue;
                foreach (var group in filter.ObjectInfoGroups)
                {
                    ObjectAddtionalData.Add(group.AdditionalData);
                }
            }
        }

        internal void SortData()
        {
            if (SortObjectGroups)
            {
                // Bubble sort by Name using culture-sensitive String.Compare. Each pass moves the
                // largest remaining name to the end. For example, C,A,B becomes A,C,B and then
                // A,B,C. Items are moved with RemoveAt and Insert so the observable collection
                // reports each move.
                for (int i = 0; i < ObjectTypeFilters.Count; ++i)
                {
                    for (int j = 1; j < ObjectTypeFilters.Count - i; j++)
                    {
                        int stringCompareResult = String.Compare(ObjectTypeFilters[j - 1].Name, ObjectTypeFilters[j].Name);

                        if (stringCompareResult > 0)
                        {
                            var temp = ObjectTypeFilters[j];
                            ObjectTypeFilters.RemoveAt(j);
                            ObjectTypeFilters.Insert(j - 1, temp);
                        }
                    }
                }
            }

            // Each filter sorts its own contents whether or not SortObjectGroups is set.
            foreach (var filter in ObjectTypeFilters)
            {
                filter.ApplySort();
            }
        }

        internal List<string> GetAdditionalColumnHeaders()
        {
            var result = new List<string>();
            // Headers are collected only when the Additional Data column is displayed. They come
            // from every filter that has groups, whether or not it is checked.
            if (GetDataColumn("Additional Data").IsDisplayed)
            {
                foreach (var group in ObjectTypeFilters.Where(filter => filter.ObjectInfoGroups != null).SelectMany(filter => filter.ObjectInfoGroups))
                {
                    // Union removes duplicates without regard to case and keeps the first spelling
                    // and order. For example, ["Tag"] followed by ["TAG","Desc"] gives
                    // ["Tag","Desc"].
                    result = result.Union(group.AdditionalData.Attributes, StringComparer.InvariantCultureIgnoreCase).Union(group.AdditionalData.ObjectData, StringComparer.InvariantCultureIgnoreCase).Union(group.AdditionalData.PropertySets, StringComparer.InvariantCultureIgnoreCase).Union(group.AdditionalData.UserDefinedProperties, StringComparer.InvariantCultureIgnoreCase).ToList();
                }
            }
            return result;
        }
    }
}
