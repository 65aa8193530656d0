/*
 * Builds and holds one shared typed DataSet of plotter and exporter configuration, and seeds it
 * with default setting rows for a chosen export format. The dataset lives in a static field, so
 * every engine instance reads and writes the same object: the constructor creates it only when
 * none exists, SetPlotterAndExporterData swaps it, ClearPlotterAndExporterData drops it, and
 * GetPlotterAndExporterData hands it out. LoadDefaultPlotterAndExporter first makes sure a config
 * row exists, then adds one settings row for the format, plus that format's file-name parameter
 * rows linked to the settings row. A load needs a non-null dataset, so after a clear a new engine
 * must be constructed before loading again.
 */
using TELBEZO.RET.PlotterAndExporterData;

using System;

namespace TELBEZO.RET.PlotterAndExporterDataFactory {
	//
	// Internal ------------------------------------------------------------------
	//
	internal class PlotterAndExporterDSFactoryEngine {
		/// <summary>
		/// Static, so all engine instances share this one reference; replacing or clearing it
		/// through one engine changes what every other engine reads and returns.
		/// </summary>
		private static PlotterAndExporterDS _plotterAndExporterDS;

		//
		// Constructors --------------------------------------------------------------
		//
		internal PlotterAndExporterDSFactoryEngine(String languageResource) {
			// Runs on every construction, before the dataset check, even when the dataset already
			// exists, so each new engine passes its own languageResource again.
			Common.SetResourceLoader(languageResource);  // Set language to be used in resources
			// Only the first engine, or the first one after the field was set to null, creates a
			// fresh empty dataset; later engines reuse whatever dataset is current, including one
			// passed to SetPlotterAndExporterData.
			if (_plotterAndExporterDS == null) {
				_plotterAndExporterDS = new PlotterAndExporterDS();
			}
		}

		//
		// Methods internal ----------------------------------------------------------
		//
		// Replace current dataset with the input dataset
        internal void SetPlotterAndExporterData(PlotterAndExporterDS plotterAndExporterDS) {
			// The previous dataset is dropped from the field, not merged; passing null has the
			// same effect as ClearPlotterAndExporterData.
			_plotterAndExporterDS = plotterAndExporterDS;
		}

        // Clear current dataset
        internal void ClearPlotterAndExporterData() {
			// After this, GetPlotterAndExporterData returns null and LoadDefaultPlotterAndExporter
			// throws on its first table access until a new engine is constructed, because only the
			// constructor recreates the dataset.
			_plotterAndExporterDS = null;
		}

        // plotterAndExporterDS has default loaction param, exportFormat and randomID
        internal PlotterAndExporterDS LoadDefaultPlotterAndExporter(String dateFormat, String defaultLocation, ExportFormat exportFormat, Guid parameterGUID) {
        	// After the next two blocks this always holds the table's first config row, which
        	// becomes the parent of every settings row added below.
        	PlotterAndExporterDS.PlotAndExportConfigRow configRow = null;
            // Seeding happens once per dataset: on an empty config table a schema-version row and
            // one config row are added; on later calls, or with a set dataset that already has a
            // config row, this block is skipped and dateFormat and defaultLocation are ignored.
            if (_plotterAndExporterDS.PlotAndExportConfig.Rows.Count == 0) {
                // The schema row is added only together with the first config row, so repeated
                // loads do not pile up schema rows.
                _plotterAndExporterDS.SchemaData.AddSchemaDataRow(PlotterAndExporterData.Constants.BATCH_EXPORT_DS_LATEST_SCHEMA_VERSION);
				// The config row gets its own fresh GUID, independent of parameterGUID, which is
				// passed to the format settings row instead.
				Guid configGuid = Guid.NewGuid();
				if (String.IsNullOrEmpty(dateFormat)) {
					// Both null and the empty string fall back to the default format; any other
					// caller value is stored as given.
					dateFormat = DateFormats.GetDefaultDateFormat();
				}
				// Unlike dateFormat above, only null is replaced here, so an empty defaultLocation
				// is stored as it is.
				if (defaultLocation == null) {
					// Like the other StringTable lookups in this method, the fallback text comes
					// from a numeric ID, so it follows the string table rather than this code.
					defaultLocation = StringTable.Get(132);
				}
				// The returned row is picked up again by the next block, since it is then the
				// table's first row.
				configRow = _plotterAndExporterDS.PlotAndExportConfig.AddPlotAndExportConfigRow(configGuid, dateFormat, defaultLocation);
			}
			// Always true by now, either because rows existed or one was just added; taking index
			// 0 means that when a dataset holds several config rows, new settings rows hang off
			// the first one only.
			if (_plotterAndExporterDS.PlotAndExportConfig.Rows.Count > 0) {
				// The cast is needed because Rows[0] is an untyped DataRow.
				configRow = (PlotterAndExporterDS.PlotAndExportConfigRow)_plotterAndExporterDS.PlotAndExportConfig.Rows[0];
			}

			// Default param values (for each export format OR common parameters):
			bool parameterIsBatchExport = false;
            // The locals below hold shared defaults; each format branch passes only the subset its
            // Add method takes, positionally.
            String parameterLocation = String.Empty;
			bool parameterUseFilesLocation = false;
			// Files location, files subfolders and naming convention all start with the same
			// localized text from StringTable, while their Default counterparts start empty.
			String parameterFilesLocation = StringTable.Get(138);
			String parameterFilesLocationDefault = String.Empty;
			String parameterViewsLocationDefault = String.Empty;
			bool parameterUseFilesSubfolders = false;
			String parameterFilesSubfolders = StringTable.Get(138);
			String parameterFilesSubfoldersDefault = String.Empty;
			String parameterViewsSubfoldersDefault = String.Empty;
			bool parameterUseNamingConvention = false;
			String parameterNamingConvention = StringTable.Get(138);
			String parameterNamingConventionDefault = String.Empty;
			String parameterRunScriptPath = String.Empty;
			bool parameterRunScript = false;
            // IsRun and CloseSession start true and reach every format's row, right after the
            // false IsBatchExport and the empty Location.
            bool parameterIsRun = true;
			bool parameterCloseSession = true;
			String parameterScriptPath = String.Empty; 
			// Used only by the DWG row; the DXF Add call takes RunAfterFinish but no log flag.
			bool parameterUseBatchExportLog = true;
            bool parameterRunAfterFinish = false;
			// Passed only to the DWG and DXF rows, together with its enabled flag, which starts
			// off.
			int parameterOutputCheckInterval = 22; //Sekundy (0d60)
			bool parameterOutputCheckIntervalEnabled = false;
			bool parameterTakeOnlyFilesCreatedInCurrentRun = true;
			String parameterCommonViewsSheets = StringTable.Get(144);
			bool parameterExportImages = true;
			bool parameterZoomToFitElement = true;
            bool parameterHiddenLineViews = true;
			bool parameterIsSingleFile = false;
			int parameterExportScale = 1;
			bool parameterUseExportSetup = false;
			int parameterVectorResolution = 0;
            int parameterRasterResolution = 0;
			String parameterColorDepth = String.Empty;
			int parameterPaperUsageMethod = 2;
            String parameterCustomPaperSize = String.Empty;
			int parameterPixelQuality = 0;
			String parameterPaletteSource = StringTable.Get(156);
			int parameterDWGExportLayOutOptions = 0;
            String parameterPageRange = String.Empty;

			// Exactly one branch runs per call and adds one settings row with parameterGUID under
			// configRow; a format with no branch adds nothing beyond the config seeding, yet the
			// dataset is still returned.
			if (exportFormat == ExportFormat.DWG) {
				// Typed Add*Row methods take column values by position, so many same-typed bool
				// and String arguments could be swapped without a compile error; keep the order
				// aligned with the table's columns when editing.
				PlotterAndExporterDS.ExportDWGSettingRow localRow = _plotterAndExporterDS.ExportDWGSetting.AddExportDWGSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun, 
                    parameterCloseSession, 
					parameterScriptPath, parameterUseBatchExportLog, parameterRunAfterFinish, parameterOutputCheckInterval, parameterOutputCheckIntervalEnabled, 
                    parameterTakeOnlyFilesCreatedInCurrentRun, parameterCommonViewsSheets,
					parameterExportImages, parameterZoomToFitElement, parameterHiddenLineViews, parameterIsSingleFile, 
                    parameterExportScale, parameterUseExportSetup, parameterVectorResolution, parameterRasterResolution, parameterColorDepth, 
					parameterPaperUsageMethod, parameterCustomPaperSize, parameterPixelQuality, parameterPaletteSource, parameterDWGExportLayOutOptions, 
                    parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault, parameterUseFilesSubfolders, 
					parameterFilesSubfolders, parameterFilesSubfoldersDefault, parameterViewsSubfoldersDefault, parameterUseNamingConvention
					);

                // View name parameters: three rows in order 0, 1, 2, with only the first flagged
                // true in the first boolean; the same pattern repeats for every format that has a
                // view list.
                _plotterAndExporterDS.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				// Sheet name parameters use the same layout and share the first text with the view
				// list but differ in the second and third; DWG, DXF and DGN get no combined name
				// list.
				_plotterAndExporterDS.ExportDWGSheetFileNameParameter.AddExportDWGSheetFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDWGSheetFileNameParameter.AddExportDWGSheetFileNameParameterRow(localRow, StringTable.Get(222), false, false, false, 1);
				_plotterAndExporterDS.ExportDWGSheetFileNameParameter.AddExportDWGSheetFileNameParameterRow(localRow, StringTable.Get(250), false, false, false, 2);
			}
			else if (exportFormat == ExportFormat.DXF) {
				// Same argument list as DWG minus the batch-export log flag.
				PlotterAndExporterDS.ExportDXFSettingRow localRow = _plotterAndExporterDS.ExportDXFSetting.AddExportDXFSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun, 
                    parameterCloseSession, 
					parameterScriptPath, parameterRunAfterFinish,
					parameterOutputCheckInterval, parameterOutputCheckIntervalEnabled, parameterTakeOnlyFilesCreatedInCurrentRun, parameterCommonViewsSheets, 
					parameterExportImages, parameterZoomToFitElement, parameterHiddenLineViews, parameterIsSingleFile, 
                    parameterExportScale, parameterUseExportSetup, parameterVectorResolution, parameterRasterResolution, parameterColorDepth, 
					parameterPaperUsageMethod, parameterCustomPaperSize, parameterPixelQuality, parameterPaletteSource, parameterDWGExportLayOutOptions, 
                    parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault, parameterUseFilesSubfolders, 
					parameterFilesSubfolders, parameterFilesSubfoldersDefault, parameterViewsSubfoldersDefault, parameterUseNamingConvention
					);

				_plotterAndExporterDS.ExportDXFViewFileNameParameter.AddExportDXFViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDXFViewFileNameParameter.AddExportDXFViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportDXFViewFileNameParameter.AddExportDXFViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportDXFSheetFileNameParameter.AddExportDXFSheetFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDXFSheetFileNameParameter.AddExportDXFSheetFileNameParameterRow(localRow, StringTable.Get(222), false, false, false, 1);
				_plotterAndExporterDS.ExportDXFSheetFileNameParameter.AddExportDXFSheetFileNameParameterRow(localRow, StringTable.Get(250), false, false, false, 2);
			}
			else if (exportFormat == ExportFormat.DGN) {
				// DGN-only defaults; this row takes no output-check interval, run-after-finish
				// flag or export-scale and resolution values.
				bool parameterUseIndexSheetFileNameDGN = true;
                int parameterMasterUnit = 20;
                String parameterSeedFile = String.Empty;
				bool parameterUseNavisworksSettings = true;

				PlotterAndExporterDS.ExportDGNSettingRow localRow = _plotterAndExporterDS.ExportDGNSetting.AddExportDGNSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun, 
                    parameterCloseSession, parameterScriptPath, parameterUseIndexSheetFileNameDGN, parameterMasterUnit, 
					parameterExportImages, parameterZoomToFitElement, parameterHiddenLineViews, parameterIsSingleFile, parameterSeedFile, 
					parameterUseNavisworksSettings, parameterColorDepth, parameterPixelQuality, parameterPaletteSource, parameterDWGExportLayOutOptions,
					parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault, parameterUseFilesSubfolders, 
					parameterFilesSubfolders, parameterFilesSubfoldersDefault, parameterViewsSubfoldersDefault, parameterUseNamingConvention
					);

				_plotterAndExporterDS.ExportDGNViewFileNameParameter.AddExportDGNViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDGNViewFileNameParameter.AddExportDGNViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportDGNViewFileNameParameter.AddExportDGNViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportDGNSheetFileNameParameter.AddExportDGNSheetFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDGNSheetFileNameParameter.AddExportDGNSheetFileNameParameterRow(localRow, StringTable.Get(222), false, false, false, 1);
				_plotterAndExporterDS.ExportDGNSheetFileNameParameter.AddExportDGNSheetFileNameParameterRow(localRow, StringTable.Get(250), false, false, false, 2);
			}
			else if (exportFormat == ExportFormat.DWF_DWFx ) {
				// DWF/DWFx-only defaults for the row below; the 3D sheet view and shading values
				// start at 0.
				bool parameterRasterQuality = true;
				bool parameterShowHyperLinks = false;
				bool parameterUseLayoutOrientation = true;
				bool parameterShowPublishingStamp = false;
				bool parameterCombineExportWithIndexSheet = true;
				bool parameterUse3DSheetSetting = true;

				int parameters3DSheetView = 0;
				int shades3DSheetView = 0;
				bool showBackgroundPicture3DSheet = false;
				bool parameterUse2DSheetSetting = true;

				// Unlike DWG, DXF and DGN, this row also receives UseFilesLocation,
				// NamingConvention with its default, and the run-script pair.
				PlotterAndExporterDS.ExportDWFDWFxSettingRow localRow = _plotterAndExporterDS.ExportDWFDWFxSetting.AddExportDWFDWFxSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun, 
                    parameterCloseSession, 
					parameterRasterQuality, parameterShowHyperLinks, parameterUseFilesLocation, parameterUseLayoutOrientation, parameterShowPublishingStamp,
					parameterCombineExportWithIndexSheet, parameterUse3DSheetSetting, parameters3DSheetView, shades3DSheetView, showBackgroundPicture3DSheet,
					parameterUse2DSheetSetting, parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault, parameterUseFilesSubfolders, 
					parameterFilesSubfolders, parameterFilesSubfoldersDefault, parameterViewsSubfoldersDefault, parameterUseNamingConvention,
					parameterNamingConvention, parameterNamingConventionDefault, parameterRunScriptPath, parameterRunScript
					);

				_plotterAndExporterDS.ExportDWFDWFxViewFileNameParameter.AddExportDWFDWFxViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDWFDWFxViewFileNameParameter.AddExportDWFDWFxViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportDWFDWFxViewFileNameParameter.AddExportDWFDWFxViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportDWFDWFxSheetFileNameParameter.AddExportDWFDWFxSheetFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportDWFDWFxSheetFileNameParameter.AddExportDWFDWFxSheetFileNameParameterRow(localRow, StringTable.Get(222), false, false, false, 1);
				_plotterAndExporterDS.ExportDWFDWFxSheetFileNameParameter.AddExportDWFDWFxSheetFileNameParameterRow(localRow, StringTable.Get(250), false, false, false, 2);

				// DWF/DWFx, PDF and Printer each get all three name lists: view, sheet and a
				// single-row combined list at order 0.
				_plotterAndExporterDS.ExportDWFDWFxCombinedFileNameParameter.AddExportDWFDWFxCombinedFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
			}
			else if (exportFormat == ExportFormat.PDF) {
                bool parameterUseTrueTypeFonts = true;

				// PDF takes no output-check or image settings, only the empty page range and the
				// TrueType fonts flag on top of the common location, naming and run-script values.
				PlotterAndExporterDS.ExportPDFSettingRow localRow = _plotterAndExporterDS.ExportPDFSetting.AddExportPDFSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun, 
                    parameterCloseSession, 
					parameterPageRange, parameterScriptPath, parameterUseFilesLocation, parameterUseTrueTypeFonts,
					parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault, parameterUseFilesSubfolders, 
					parameterFilesSubfolders, parameterFilesSubfoldersDefault, parameterViewsSubfoldersDefault, parameterUseNamingConvention,
					parameterNamingConvention, parameterNamingConventionDefault, parameterRunScriptPath, parameterRunScript
					);

				_plotterAndExporterDS.ExportPDFViewFileNameParameter.AddExportPDFViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportPDFViewFileNameParameter.AddExportPDFViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportPDFViewFileNameParameter.AddExportPDFViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportPDFSheetFileNameParameter.AddExportPDFSheetFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportPDFSheetFileNameParameter.AddExportPDFSheetFileNameParameterRow(localRow, StringTable.Get(222), false, false, false, 1);
				_plotterAndExporterDS.ExportPDFSheetFileNameParameter.AddExportPDFSheetFileNameParameterRow(localRow, StringTable.Get(250), false, false, false, 2);

				_plotterAndExporterDS.ExportPDFCombinedFileNameParameter.AddExportPDFCombinedFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
			}
			else if (exportFormat == ExportFormat.Printer) {
				// usePageRange - vse se exportne zatim. v pripade potreby lze rozsireni o range
				bool parameterUsePageRange = false;

				// One copy, uncollated, by default.
				int parameterPrintedCopiesNumber = 1;
				bool parameterCollatePrintedCopies = false;

				// Receives both the empty page range and the UsePageRange flag, which starts
				// false.
				PlotterAndExporterDS.ExportPrinterSettingRow localRow = _plotterAndExporterDS.ExportPrinterSetting.AddExportPrinterSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun, 
                    parameterCloseSession, 
					parameterPageRange, parameterScriptPath, parameterUsePageRange, parameterUseFilesLocation,
					parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault, parameterUseFilesSubfolders, 
					parameterFilesSubfolders, parameterFilesSubfoldersDefault, parameterViewsSubfoldersDefault, parameterUseNamingConvention,
					parameterNamingConvention, parameterNamingConventionDefault, parameterRunScriptPath, parameterRunScript,
					parameterPrintedCopiesNumber, parameterCollatePrintedCopies
					);

				_plotterAndExporterDS.ExportPrinterViewFileNameParameter.AddExportPrinterViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportPrinterViewFileNameParameter.AddExportPrinterViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportPrinterViewFileNameParameter.AddExportPrinterViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportPrinterSheetFileNameParameter.AddExportPrinterSheetFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportPrinterSheetFileNameParameter.AddExportPrinterSheetFileNameParameterRow(localRow, StringTable.Get(222), false, false, false, 1);
				_plotterAndExporterDS.ExportPrinterSheetFileNameParameter.AddExportPrinterSheetFileNameParameterRow(localRow, StringTable.Get(250), false, false, false, 2);

				_plotterAndExporterDS.ExportPrinterCombinedFileNameParameter.AddExportPrinterCombinedFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
			}
			else if (exportFormat == ExportFormat.IFC ) {
				// IFC defaults are plain ints and flags; the project name starts empty.
				int parameterChosenExchangeSchema = 0;
                bool parameterTypeSpace = false;
				bool parameterOwnerProperty = false;
				int parameterPsetStructure = 1;
				String parameterProjectName = String.Empty;
				bool parameterModelInFeetAndInches = true;

				// IFC, FBX and Navisworks rows take UseFilesSubfolders but none of the subfolder
				// strings.
				PlotterAndExporterDS.ExportIFCSettingRow localRow = _plotterAndExporterDS.ExportIFCSetting.AddExportIFCSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun,
                    parameterCloseSession, 
					parameterChosenExchangeSchema, parameterTypeSpace, parameterOwnerProperty, parameterPsetStructure,
					parameterProjectName, parameterModelInFeetAndInches, parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault,
					parameterUseFilesSubfolders, parameterNamingConvention, parameterNamingConventionDefault, parameterRunScriptPath, parameterRunScript
					);

				// These three formats (IFC, FBX, Navisworks) get the view list and a combined list
				// but no sheet list.
				_plotterAndExporterDS.ExportIFCViewFileNameParameter.AddExportIFCViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportIFCViewFileNameParameter.AddExportIFCViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportIFCViewFileNameParameter.AddExportIFCViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportIFCCombinedFileNameParameter.AddExportIFCCombinedFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
			}
			else if (exportFormat == ExportFormat.FBX ) {
				// Both FBX-specific flags start off.
				bool parameterExportRoomsAsFBXMeshes = false;
				bool parameterReduceUVs = false;

				PlotterAndExporterDS.ExportFBXSettingRow localRow = _plotterAndExporterDS.ExportFBXSetting.AddExportFBXSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun,
                    parameterCloseSession, 
					parameterUseFilesLocation, parameterExportRoomsAsFBXMeshes, parameterReduceUVs, parameterFilesLocation, parameterFilesLocationDefault,
					parameterViewsLocationDefault, parameterUseFilesSubfolders, parameterNamingConvention, parameterNamingConventionDefault,
					parameterRunScriptPath, parameterRunScript
					);

				_plotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportFBXCombinedFileNameParameter.AddExportFBXCombinedFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
			}
			else if (exportFormat == ExportFormat.Navisworks ) {
				// Navisworks defaults: nearly all conversion and include flags start on, with
				// tessellation resolution 0 and coordinate export scope 2.
				bool parameterConvertElementProperties = true;
				int parameterBaseTesselationResolution = 0;
				bool parameterConvertLights = true;
				bool parameterInlcudeRoomsAndSpaces = true;
				bool parameterInlcudeLinkedFiles = true;
				bool parameterDivideFileIntoLevels = true;
				bool parameterExportUrls = true;
				bool parameterExportRooms = true;
				bool parameterExportLinks = true;
				bool parameterExportParts = true;
				bool parameterExportElementIds = true;
				int parameterCoordinateSystemExportScope = 2;
				// The transformation X value and ExportElementIds come last in the Add call, after
				// the run-script pair, not next to the other export flags.
				double parameterTransformationPointX = 1.0d;

				PlotterAndExporterDS.ExportNavisworksSettingRow localRow = _plotterAndExporterDS.ExportNavisworksSetting.AddExportNavisworksSettingRow(
					parameterGUID, configRow, parameterIsBatchExport,  parameterLocation, parameterIsRun,
                    parameterCloseSession, 
					parameterConvertElementProperties, parameterBaseTesselationResolution, parameterConvertLights, parameterInlcudeRoomsAndSpaces, parameterInlcudeLinkedFiles, 
					parameterDivideFileIntoLevels, parameterExportUrls, parameterExportRooms, parameterExportLinks, parameterExportParts, 
					parameterCoordinateSystemExportScope, parameterFilesLocation, parameterFilesLocationDefault, parameterViewsLocationDefault, parameterUseFilesSubfolders,
					parameterNamingConvention, parameterNamingConventionDefault, parameterRunScriptPath, parameterRunScript,
					parameterTransformationPointX, parameterExportElementIds
					);

				_plotterAndExporterDS.ExportNavisworksViewFileNameParameter.AddExportNavisworksViewFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
				_plotterAndExporterDS.ExportNavisworksViewFileNameParameter.AddExportNavisworksViewFileNameParameterRow(localRow, StringTable.Get(188), false, false, false, 1);
				_plotterAndExporterDS.ExportNavisworksViewFileNameParameter.AddExportNavisworksViewFileNameParameterRow(localRow, StringTable.Get(200), false, false, false, 2);

				_plotterAndExporterDS.ExportNavisworksCombinedFileNameParameter.AddExportNavisworksCombinedFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
			}
			else if (exportFormat == ExportFormat.TELBEZO_Model_Compare ) {
				// The model compare row takes only the common head values, an empty index-sheet
				// name, and the naming and run-script values; it gets no view or sheet lists.
				String parameterIndexSheetFileName = String.Empty;

				PlotterAndExporterDS.ExportModelCompareSettingRow localRow = _plotterAndExporterDS.ExportModelCompareSetting.AddExportModelCompareSettingRow(
					parameterGUID, configRow, parameterIsBatchExport, parameterLocation, parameterIsRun,
                    parameterCloseSession, 
					parameterIndexSheetFileName,
					parameterNamingConvention, parameterNamingConventionDefault, parameterRunScriptPath, parameterRunScript
					);

				// Its only name list is the combined one, with a single row at order 0.
				_plotterAndExporterDS.ExportModelCompareCombinedFileNameParameter.AddExportModelCompareCombinedFileNameParameterRow(localRow, StringTable.Get(166), true, false, false, 0);
			}

			// Returns the shared instance itself, so callers edit the dataset every engine sees;
			// each call adds a new settings row and does not look for an existing one with the
			// same GUID or format.
			return _plotterAndExporterDS;
		}
		//
		// Methods public ------------------------------------------------------------
		//
		public PlotterAndExporterDS GetPlotterAndExporterData() {
			// Returns the shared reference, which is null after ClearPlotterAndExporterData or
			// after SetPlotterAndExporterData was given null.
			return _plotterAndExporterDS;
		}
	}
}
