namespace TELBEZO.RET.PlotterAndExporterData
{
    // Written from the callers in the file and factory parts (031, 032).
    public static class Constants
    {
        // The upgrade steps of the file reader run from version 1 up to step 8, so files are at version 9.
        public const int BATCH_EXPORT_DS_LATEST_SCHEMA_VERSION = 9;
        // The name of the data set's XML inside a saved (compressed) file.
        public const string APPLICATION_CONFIGURATION_DATASET_FILE_NAME = "PlotterAndExporterDS.xml";
        // The names PlotterAndExporter gives its batch workbooks (after "Revit <version>") and its own export settings.
        public const string ExcelLogFileName = " Plotter and Exporter Log.xlsx";
        public const string ExcelLogFileNameWarnings = " Plotter and Exporter Warnings Log.xlsx";
        public const string CUSTOM_EXPORTSETTINGS_NAME = "<Custom>";
    }

    public partial class ViewRowUtils
    {
        // Between the prefix of a tree node's key and the view name or id it carries.
        public const char KeySeparator = '|';
    }

    public partial class PlotterAndExporterDS
    {
        public partial class PlotAndExportConfigDataTable
        {
            // The example text of a file name's first custom text, shown in the file naming controls.
            public const string NAMING_CONVENTION_EXAMPLE_TEXT_STR_CUSTOM_TEXT1 = "CustomText1";
        }
    }

    public static partial class Common
    {
        // The file part calls this before anything else; the data objects hold no shared state to set up.
        public static void InitializeCommonDataObjects()
        {
        }
    }

    public static class PlotterAndExporterDataObjectFunctions
    {
        // No part of the tree holds the licence key, so no key passes the checks that compare against it.
        public static string GetLicenseKey() { return null; }

        public static string GetDSSchemaResourceName() { return typeof(PlotterAndExporterDS).FullName + ".xsd"; }

        // Any fixed text serves: the same key writes and reads the file.
        public static string GetCompressionKey() { return typeof(PlotterAndExporterDS).FullName; }
    }
}

namespace TELBEZO.RET.PlotterAndExporterData.Properties
{
    // The two resource texts the file part reads.
    public static class Resources
    {
        public static string BatchExportConfigurationStorageFileEmptyFileNameWriteError { get { return "The batch export configuration file name is empty."; } }
        public static string BatchExportConfigurationStorageFileNotFoundError { get { return "The batch export configuration file \"{0}\" was not found."; } }
    }
}

namespace TELBEZO.RET.PlotterAndExporterData
{
    // The texts of the argument exceptions PlotterAndExporter throws, read by the method and the argument they are about.
    public static class ExceptionStrings
    {
        public static string GetString(string methodName, string argumentName) { return argumentName; }
    }
}

namespace TELBEZO.RET.PlotterAndExporterData
{
    // The company product names PlotterAndExporter builds folder names from.
    public static class CTCPRODUCTNAMES
    {
        public const string REVIT_INTEROPERABILITY_TOOLS = "Revit Interoperability Tools";
    }

    public static class DataSetTableNames
    {
        // A model-compare snapshot filter saved before export formats could filter starts with this table's XML.
        public static string GetTableNameRequiringChangeMessageForExportFormatFilter() { return "<ExportFormatFilter"; }
    }
}

namespace TELBEZO.RET.PlotterAndExporterData
{
    // The machine's regional settings PlotterAndExporter reads its default date format from.
    public class RegionalSettings
    {
        public string DateFormat { get { return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; } }
    }

    public static partial class Common
    {
        // The regional settings of the machine (obfuscated name; its caller reads the date format).
        public static RegionalSettings GetRegionalSettings() { return new RegionalSettings(); }

        // The licence key the data objects were authorized with, handed to the data set factory (obfuscated name).
        public static object CIAMGJPOOMGNAECMIHAAGLGDDNHNLGJOCECI() { return PlotterAndExporterDataObjectFunctions.GetLicenseKey(); }
    }
}
