using System;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporterDataFactory
{
    /// <summary>
    /// The factory PlotterAndExporter creates its data sets with (written from its callers), joined to the engine that does
    /// the work: a new data set with the defaults of one export format, the data set loaded from a file, and a reset.
    /// </summary>
    public class PlotterAndExporterDSFactory
    {
        private PlotterAndExporterDSFactoryEngine engine;

        /// <summary>The caller's licensing manager is kept with the factory; the engine does not need it.</summary>
        public PlotterAndExporterDSFactory(object licensingManager)
        {
            LicensingManager = licensingManager;
        }

        public object LicensingManager { get; }

        /// <summary>A new data set holding one export set of the format, with its defaults (the date format and language given).</summary>
        public PlotterAndExporterDS CreateAndInitializePlotterAndExporterDS(String dateFormat, String languageCode, ExportFormat exportFormat, Guid exportSetGuid)
        {
            engine = new PlotterAndExporterDSFactoryEngine(languageCode);
            engine.ClearPlotterAndExporterData();
            engine = new PlotterAndExporterDSFactoryEngine(languageCode);
            return engine.LoadDefaultPlotterAndExporter(dateFormat, null, exportFormat, exportSetGuid);
        }

        public void SetPlotterAndExporterDS(PlotterAndExporterDS plotterAndExporterDS)
        {
            if (engine == null) engine = new PlotterAndExporterDSFactoryEngine(null);
            engine.SetPlotterAndExporterData(plotterAndExporterDS);
        }

        public void ResetPlotterAndExportedDS()
        {
            engine?.ClearPlotterAndExporterData();
            engine = null;
        }
    }
}
