using System.Linq;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporterDataDALFile
{
    [System.Reflection.ObfuscationAttribute(Feature = "Apply to type PlotterAndExporterDataDALFile.PlotterAndExporterDataDALFileFunctions: virtualization")]
    public class PlotterAndExporterDataDALFileFunctions
    {
        #region Constants

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlotterAndExporterDataDALFileFunctions(string authorizationKey)
        {
            // The key is checked before the engine is built, so an invalid key throws and no
            // engine is ever created.
            Common.CheckAuthorizationKey(authorizationKey);
            // The engine receives the same key that passed the check, and it has to accept that
            // key as well.
            BatchExportDataDALFileFunctionsEngine = new BatchExportDataDALFileFunctionsEngine(authorizationKey);
        }

        #endregion

        #region Instance Functions
        /// <summary>
        /// Load RET PlotterAndExporter Data from a file.
        /// </summary>
        /// <param name="fileName">Path and file name to load from.</param>
        /// <param name="acceptChangesWhenDone">Indicates whether to accept all changes to the data in the PlotterAndExporterDataSet.</param>
        /// <returns>A plotter and exporter data set.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlotterAndExporterDS LoadPlotterAndExporterDS(string fileName, bool acceptChangesWhenDone)
        {
            // This only delegates to the engine. File access, decompression and whether changes
            // are accepted all happen there.
            return BatchExportDataDALFileFunctionsEngine.ReadBatchExportData(fileName, acceptChangesWhenDone);
        }

        /// <summary>
        /// Save the RET Plotter And Exporter Data to a file.
        /// </summary>
        /// <param name="plotterAndExporterDS">The plotter and exporter data set to be saved.</param>
        /// <param name="fileName">Path and file name to save to.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SavePlotterAndExporterDS(PlotterAndExporterDS plotterAndExporterDS, string fileName)
        {
            // The data set and file name go to the engine unchanged, so any validation of them
            // happens in the engine.
            BatchExportDataDALFileFunctionsEngine.WriteBatchExportData(plotterAndExporterDS, fileName);
        }
        #endregion

        #region Data Members
        /// <summary>
        /// It is assigned only in the constructor, so once construction succeeds it refers to an
        /// engine built with a checked key.
        /// </summary>
        internal BatchExportDataDALFileFunctionsEngine BatchExportDataDALFileFunctionsEngine;
        #endregion
    }
}
