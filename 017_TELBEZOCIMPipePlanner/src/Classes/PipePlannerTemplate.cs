/*
 * Holds the pipe planner's user settings and moves them between memory, a compressed string and
 * drawing storage. XmlSerializer reads and writes the public read/write properties, so every
 * persisted setting is a property. SerializeAsCompressedString and DeserializeCompressedString are
 * a pair: the first writes XML and then compresses it, and the second decompresses and then
 * parses. Drawing storage goes through DbSummaryInfoManager inside a transaction. Writes always
 * use the key PipePlanner.PPAutoCadStorageBag.Key, while reads and deletes use a key the caller
 * passes in.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Storage.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.Util.CompressionTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    // Can not be obfuscated because we must serialize and de-serialize this class
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class PipePlannerTemplate
    {
        public List<long> SelectedPipeNetworks { get; set; }
        public List<int> Columns { get; set; }
        /// <summary>
        /// Per-network grid rows: each entry pairs a network id with the grid index and part id of
        /// each of its rows.
        /// </summary>
        public List<PipeNetworkRow> Rows { get; set; }

        public string ExcelFileName { get; set; }
        public int SelectedSheetWritingOption { get; set; }

        public bool IsStructureOrPipeChecked { get; set; }
        public WorkbookSheet SelectedTabIndex { get; set; }

        /// <summary>
        /// A new CompressionFunctions is built on each call from Common's key. Both directions go
        /// through it, so compression and decompression use matching settings.
        /// </summary>
        private static CompressionFunctions GetCompressionTools()
        {
            return new CompressionFunctions(Common.GetCompressionToolsAuthorizationKey());
        }

        public string SerializeAsCompressedString()
        {
            // The XML goes to an in-memory StringWriter, and its text is taken before the writer
            // is closed.
            var serializer = new XmlSerializer(typeof(PipePlannerTemplate));
            TextWriter textWriter = new StringWriter();
            serializer.Serialize(textWriter, this);
            string s = textWriter.ToString();
            textWriter.Close();

            // Only the compressed form is returned. DeserializeCompressedString expects that form,
            // not raw XML.
            s = GetCompressionTools().CompressString(s);
            return s;
        }

        /// <summary>
        /// Gives null for null or blank input, for any exception while decompressing or parsing,
        /// and when the root object is not a PipePlannerTemplate, so callers must check for null
        /// rather than catch.
        /// </summary>
        public static PipePlannerTemplate DeserializeCompressedString(string s)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(s)) { return null; }

                var serializer = new XmlSerializer(typeof(PipePlannerTemplate));
                TextReader tr = new StringReader(GetCompressionTools().UncompressString(s));

                return serializer.Deserialize(tr) as PipePlannerTemplate;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The write always uses the fixed PipePlanner key, whatever key later reads use. The
        /// manager is disposed before Commit, which keeps the write inside the transaction.
        /// </summary>
        internal static void StoreSettingsInDrawing(PipePlannerTemplate settings, Document document)
        {
            using (var ts = document.Database.TransactionManager.StartTransaction())
            {
                using (var summaryInfo = new DbSummaryInfoManager(Common.GetAutoCADStorageUtilsAuthorizationKey()))
                {
                    summaryInfo.Write(PipePlanner.PPAutoCadStorageBag.Key, settings, new XmlSerializer(typeof(PipePlannerTemplate)));
                }
                // Without Commit, disposing the transaction aborts it and the write is lost.
                ts.Commit();
            }
        }

        internal static PipePlannerTemplate LoadSavedUserSettings(string key)
        {
            var dbSummaryInfo = new DbSummaryInfoManager(Common.GetAutoCADStorageUtilsAuthorizationKey());
            // The pattern match returns null both when nothing is stored under the key and when
            // the stored value is of another type.
            if (dbSummaryInfo.Read(key, new XmlSerializer(typeof(PipePlannerTemplate))) is PipePlannerTemplate readValue)
            {
                return readValue;
            }
            else
            {
                return null;
            }
        }

        internal static void DeleteDbSummaryInfo(string key)
        {
            try
            {
                // The current document is locked before the transaction opens, so the delete can
                // change the database. Any exception is caught and ignored, so the method gives
                // callers no result.
                using (var docLock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.LockDocument())
                {
                    using (var ts = Common.CADDoc.Database.TransactionManager.StartTransaction())
                    {
                        using (var summaryInfo = new DbSummaryInfoManager(Common.GetAutoCADStorageUtilsAuthorizationKey()))
                        {
                            summaryInfo.Delete(key);
                        }
                        ts.Commit();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// XmlSerializer runs the default constructor, so these initial values remain wherever the
        /// stored XML has no matching element.
        /// </summary>
        public bool IsExportHeader { get; set; } = true;
        public double PartsGridWidth { get; set; } = 250;

        // This list stores column names in header.
        public List<string> ColumnsOrderInAllTab { get; set; } = new List<string>();
        public List<string> ColumnsOrderInStructureTab { get; set; } = new List<string>();
        public List<string> ColumnsOrderInPipeTab { get; set; } = new List<string>();

        /// <summary>
        /// Overrides for single cells, found by part row id and column name.
        /// </summary>
        public List<CustomCellValue> CustomCellValues { get; set; } = new List<CustomCellValue>();

        public string StructureExportSheetName { get; set; }
        public string PipeExportSheetName { get; set; }
        public string StructureStartCell { get; set; }
        public string PipeStartCell { get; set; }
        public string SortColumn { get; set; }
        public SortOrder SortOrder { get; set; }
        public string PartsGridSortColumn { get; set; }
        public System.ComponentModel.ListSortDirection PartsGridSortOrder { get; set; }

        public System.Windows.Visibility PartsGridVisibility { get; set; }
        public System.Windows.Visibility PropertiesGridVisibility { get; set; }

        // Pressure Network Settings
        public PressureNetworkTemplate PressureNetworkSettings { get; set; } = new PressureNetworkTemplate();
    }

    /// <summary>
    /// Groups the worksheet rows that belong to one pipe network.
    /// </summary>
    public class PipeNetworkRow
    {
        public long NetworkId { get; set; }
        public List<WorkSheetRow> Rows { get; set; }
    }

    public class CustomCellValue
    {
        public long RowId { get; set; }
        public string ColumnName { get; set; }
        public string Value { get; set; }
    }

    public class WorkSheetRow
    {
        public int index { get; set; } // it is row index in grid
        public long id { get; set; } // it is pipe or structure id
    }

    public class PropertyGroupExpanderState
    {
        public string Name { get; set; }
        public bool IsExpanded { get; set; }
    }
}
