using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.AutoCAD.Storage.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Products.Data;
using TELBEZO.Util.CompressionTools;
using TELBEZO.Util.LoggingTools;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Schema;
using System.Xml.Serialization;
using AcadApp = Autodesk.AutoCAD.ApplicationServices;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using AcadRx = Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Represents the model for serialization and deserialization of the pipe planner .xml configuration file and the configuration file stored in the .dwg drawing
    /// </summary>
    public class PipePlannerTemplate
    {
        #region Properties

        /// <summary>
        /// Gets or sets the selected pipe networks
        /// </summary>
        public List<long> SelectedPipeNetworks { get; set; }


        /// <summary>
        /// Gets or sets the selected columns
        /// </summary>
        public List<int> Columns { get; set; }

        /// <summary>
        /// Gets or sets the data to be exported
        /// </summary>
        public List<PipeNetworkRow> Rows { get; set; }

        /// <summary>
        /// Gets or sets the excel file name
        /// </summary>
        public string ExcelFileName { get; set; }

        /// <summary>
        /// Gets or sets the selected sheet writing options
        /// </summary>
        public int SelectedSheetWritingOption { get; set; }

        /// <summary>
        /// Gets or sets column header export option
        /// </summary>
        public bool IsExportHeader { get; set; } = true;

        /// <summary>
        /// Whether structure or pipe is checked
        /// </summary>
        public bool IsStructureOrPipeChecked { get; set; }

        /// <summary>
        /// Gets or sets the selected index of the tab control
        /// </summary>
        public WorkbookSheet SelectedTabIndex { get; set; }

        /// <summary>
        /// Gets or sets the visibility of the parts grid
        /// </summary>
        public Visibility PartsGridVisibility { get; set; }

        /// <summary>
        /// Gets or sets the visibility of the properties grid
        /// </summary>
        public Visibility PropertiesGridVisibility { get; set; }

        /// <summary>
        /// Gets or sets the parts grid width
        /// </summary>
        public double PartsGridWidth { get; set; } = 250d;

        /// <summary>
        /// Gets or sets the structure worksheet name
        /// </summary>
        public string StructureExportSheetName { get; set; }

        /// <summary>
        /// Gets or sets the pipe worksheet name
        /// </summary>
        public string PipeExportSheetName { get; set; }

        /// <summary>
        /// Gets or sets the structure start address
        /// </summary>
        public string StructureStartCell { get; set; }

        /// <summary>
        /// Gets or sets the pipe start address
        /// </summary>
        public string PipeStartCell { get; set; }

        /// <summary>
        /// Gets the sort column
        /// </summary>
        public string SortColumn { get; set; }

        /// <summary>
        /// Gets the sort order
        /// </summary>
        public SortOrder SortOrder { get; set; }

        /// <summary>
        /// Gets the parts grid sort column
        /// </summary>
        public string PartsGridSortColumn { get; set; }

        /// <summary>
        /// Gets the parts grid sort order
        /// </summary>
        public ListSortDirection PartsGridSortOrder { get; set; }

        /// <summary>
        /// Gets or sets the column paths of all tabs in which user last selected in the datagrid
        /// </summary>
        public List<string> ColumnsOrderInAllTab { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the column paths of structure tab in which user last selected in the datagrid
        /// </summary>
        public List<string> ColumnsOrderInStructureTab { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the column paths of pipe tab in which user last selected in the datagrid
        /// </summary>
        public List<string> ColumnsOrderInPipeTab { get; set; } = new List<string>();

        /// <summary>
        /// Gets Custom Cell Values in which user have last saved
        /// </summary>
        public List<CustomCellValue> CustomCellValues { get; set; } = new List<CustomCellValue>();

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the compression tools object
        /// </summary>
        /// <returns>The CompressionFunctions object</returns>
        private static CompressionFunctions GetCompressionTools()
        {
            // A new CompressionFunctions is built from the same Common key on every call.
            // Compressing and uncompressing therefore always use matching keys, so text written by
            // SerializeAsCompressedString can be read back by DeserializeCompressedString.
            return new CompressionFunctions(Common.GetCompressionKey());
        }

        /// <summary>
        /// Returns a compressed XML string representation of the object
        /// </summary>
        /// <returns>A compressed XML string representation of the object</returns>
        public string SerializeAsCompressedString()
        {
            // XmlSerializer writes only public read/write properties, so every setting to be kept
            // must stay a public property with a getter and a setter.
            XmlSerializer serializer = new XmlSerializer(typeof(PipePlannerTemplate));

            TextWriter textWriter = new StringWriter();

            serializer.Serialize(textWriter, this);

            string fileContents = textWriter.ToString();

            textWriter.Close();

            // The XML is compressed only after the writer has produced the complete document;
            // compressing a partial string would leave text that cannot be uncompressed.
            fileContents = GetCompressionTools().CompressString(fileContents, true);

            return fileContents;
        }

        /// <summary>
        /// Deserializes the specified compressed XML string into a PipePlannerTemplate object
        /// </summary>
        /// <param name="s">The XML string to deserialize</param>
        /// <returns>A new PipePlannerTemplate object</returns>
        public static PipePlannerTemplate DeserializeCompressedString(string s)
        {
            // Any failure, whether from uncompressing or from reading the XML, gives null, the
            // same result as empty input. Callers cannot tell a corrupt string from a missing one.
            try
            {
                // Null, empty or whitespace-only input returns null at once, before any
                // uncompressing is tried.
                if (string.IsNullOrWhiteSpace(s)) { return null; }

                // XmlSerializer first creates the object with its default constructor and then
                // sets only the elements that are present. A missing element keeps its
                // initializer, so PartsGridWidth stays 250 and IsExportHeader stays true.
                XmlSerializer serializer = new XmlSerializer(typeof(PipePlannerTemplate));

                TextReader textReader = new StringReader(GetCompressionTools().UncompressString(s));

                return serializer.Deserialize(textReader) as PipePlannerTemplate;
            }
            catch { return null; }
        }

        /// <summary>
        /// Stores the settings in the Autocad drawing in the form of a DbSummaryInfo object
        /// </summary>
        /// <param name="settings">The settings object</param>
        /// <param name="document">The Autocad Document</param>
        internal static void StoreSettingsInDrawing(PipePlannerTemplate settings, AcadApp.Document document)
        {
            // In AutoCAD, a transaction that is disposed without Commit is rolled back, so the
            // write below is kept only if the Commit is reached.
            using (AcadDb.Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                // The manager is disposed before transaction.Commit runs, so all of its work
                // finishes inside the open transaction.
                using (DbSummaryInfoManager dbSummaryInfoMgr = new DbSummaryInfoManager(Common.GetCurrentDatabase()))
                {
                    // The object itself is passed with its serializer and is stored through the
                    // manager, not through SerializeAsCompressedString. Reading it back must use a
                    // serializer for the same type.
                    dbSummaryInfoMgr.Write(PipePlanner.SettingsStorage.Key, settings, new XmlSerializer(typeof(PipePlannerTemplate)));
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Loads the settings from the customizations stored in the Drawing
        /// </summary>
        /// <returns>A Settings object containing the user settings</returns>
        internal static PipePlannerTemplate LoadSavedUserSettings(string key)
        {
            DbSummaryInfoManager dbSummaryInfoMgr = new DbSummaryInfoManager(Common.GetCurrentDatabase());

            // If nothing is stored under the key, or the stored data is not a PipePlannerTemplate,
            // the "as" cast gives null.
            PipePlannerTemplate settings = dbSummaryInfoMgr.Read(key, new XmlSerializer(typeof(PipePlannerTemplate))) as PipePlannerTemplate;

            if (settings == null)
            {
                return null;
            }
            else
            {
                return settings;
            }
        }

        /// <summary>
        /// Deletes the DbSummaryInfo corresponding to the key from the drawing
        /// </summary>
        /// <param name="key">The key of the DbSummaryInfo object to be deleted</param>
        internal static void DeleteDbSummaryInfo(string key)
        {
            // Every exception here is swallowed, so a failed delete leaves the stored settings in
            // place and gives the caller no signal.
            try
            {
                // The document is locked before the transaction starts, because deleting changes
                // the drawing database.
                using (AcadApp.Core.Application.DocumentManager.CurrentDocument.LockDocument())
                {
                    using (AcadDb.Transaction transaction = Common.ActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        // The delete runs and the manager is disposed inside the transaction; the
                        // removal only becomes permanent at the Commit that follows.
                        using (DbSummaryInfoManager dbSummaryInfoMgr = new DbSummaryInfoManager(Common.GetCurrentDatabase()))
                        {
                            dbSummaryInfoMgr.Delete(key);
                        }
                        transaction.Commit();
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
