/*
 * Builds a fresh default settings data set for the plot-and-export tool: one configuration row,
 * one settings row per export format linked to it, and file-name token rows under each format row.
 * The same set of local defaults feeds several format rows, so changing one value changes the
 * default of each format that takes it. The partial class also routes each format's
 * settings-button click to ShowExportFormatSettings with the matching ExportFormat. On form
 * closing it walks the top-level nodes of the output formats tree and hands each checked or partly
 * checked node to SaveExportFormatSettings, under the format its text names.
 */
using TELBEZO.RET.PlotterAndExporterData;
using Infragistics.Win.UltraWinTree;
using System;
using System.Windows.Forms;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// The attribute keeps the runtime from inlining the method. It builds and returns a new
        /// PlotterAndExporterDS without reading any form state, so each call gives an independent
        /// data set whose Guids differ from call to call. Only dateFormat and directory come from
        /// the caller; every other value is a fixed default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal PlotterAndExporterDS GetDefaultSettingDS(string dateFormat, string directory)
        {
            // A new, empty typed data set; every row below is added to it, and this is the object
            // the method returns.
            PlotterAndExporterDS plotterAndExporterDS = new PlotterAndExporterDS();

            #region PlotAndExport

            // Key of the single PlotAndExportConfig row; each format row gets its own fresh Guid
            // below and does not reuse this one.
            Guid id = Guid.NewGuid();

            // Null and empty are both replaced, so a caller cannot store an empty date format; the
            // fallback comes from DateFormats.GetDefaultDateFormat.
            if (string.IsNullOrEmpty(dateFormat))
            {
                dateFormat = DateFormats.GetDefaultDateFormat();
            }
            // Only null is replaced here, unlike dateFormat, so an empty string passes through and
            // is stored as an empty directory. Example: null gives "C:\\", while "" stays "".
            if (directory == null)
            {
                directory = "C:\\";
            }
            // The config row is the parent that every format settings row below attaches to
            // through plotAndExportRow, so it has to exist before any of them.
            PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportRow = plotterAndExporterDS.PlotAndExportConfig.AddPlotAndExportConfigRow(id, dateFormat, directory);

            #endregion PlotAndExport

            #region ExportDWG
            // These locals are shared defaults. The same variables are passed into several format
            // rows below, so changing one here changes the default of each format that receives
            // it, not only DWG.
            bool combineSheetsWithSameSize = false;
            string combinedFileDirectory = string.Empty;

            // These flags travel as ordinary arguments into other formats' rows too. For example,
            // exportDWG also goes to the DWF/DWFx, PDF, Printer and FBX rows.
            bool exportDWG = false;
            string setupAutoCADCustomProperties = "";
            string autoCADCustomSettingFile = string.Empty;
            string onAfterExportEventScriptDirectory = string.Empty;

            bool exportDXF = false;
            string setupAutoCADCustomPropertiesDXF = "";
            string autoCADDXFCustomSettingFile = string.Empty;
            string onAfterExportEventScriptDirectoryDXF = string.Empty;

            bool exportDGN = false;
            string onAfterExportEventScriptDirectoryDGN = "";
            string setupMicrostationCustomProperties = "";
            string microStationCustomSettingFile = string.Empty;


            bool exportDWF_DWFX = false;

            // Defaults that switch features on: cloud export, section population, plot info,
            // shared coordinates, and hiding scope boxes, reference planes and unreferenced view
            // tags.
            bool exportToCloud = true;
            bool populateTELBEZOSection = true;
            string customPrinterName = string.Empty;
            bool populatePlotInfo = true;
            bool saveAsNWCSetting = false;
            // Stored as given; this method does not interpret the number, and the same holds for
            // the other int options below.
            int exportToHSFType = 22;
            bool populateViewProperties = false;
            bool exportSharedCoordinates = true;
            // The version is kept as text, not as a number.
            string dwgVersion = "2018";
            bool hideScopeBox = true;
            bool hideReferencePlanes = true;
            bool hideUnreferencedViewTags = true;
            bool preserveCoincidentLines = false;
            int dataType = 1;
            bool mergedViews = false;
            int dataGathering = 0;
            int modelExportOption = 0;
            string exportLayerSetting = string.Empty;
            int transactFileVersion = 2;
            string docSetting = string.Empty;
            int CollectorExportOption = 0;
            string saveAsDXFSetting = string.Empty;
            int dwgPaperSpaceViewportArrangement = 0;

            // Arguments bind by position to the generated Add method, and many neighbours share a
            // type (bool or string), so a swapped pair would still compile and store values in the
            // wrong columns. Keep the order matching the table's columns when adding any. Passing
            // plotAndExportRow links this row to the config row.
            var exportDWGSetting = plotterAndExporterDS.ExportDWGSetting.AddExportDWGSettingRow(
                Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize,
                combinedFileDirectory, exportToCloud, populateTELBEZOSection, customPrinterName, populatePlotInfo,
                saveAsNWCSetting, exportToHSFType, populateViewProperties, exportSharedCoordinates,
                dwgVersion, hideScopeBox, hideReferencePlanes, hideUnreferencedViewTags,
                preserveCoincidentLines, dataType, mergedViews, dataGathering, modelExportOption,
                exportLayerSetting, transactFileVersion, docSetting, CollectorExportOption,
                saveAsDXFSetting, dwgPaperSpaceViewportArrangement,
                setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
                setupAutoCADCustomPropertiesDXF, autoCADDXFCustomSettingFile, onAfterExportEventScriptDirectoryDXF, exportDGN);
            // Default file-name tokens for exported views are project number, view name and view
            // number. The last argument runs 0, 1, 2 in the order the rows are added, and only the
            // first row passes true in the second position.
            plotterAndExporterDS.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(exportDWGSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(exportDWGSetting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(exportDWGSetting, "<VIEW NUMBER>", false, false, false, 2);
            // The same three-token pattern for sheets, with sheet name and sheet number in place
            // of the view tokens.
            plotterAndExporterDS.ExportDWGSheetFileNameParameter.AddExportDWGSheetFileNameParameterRow(exportDWGSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDWGSheetFileNameParameter.AddExportDWGSheetFileNameParameterRow(exportDWGSetting, "<SHEET NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDWGSheetFileNameParameter.AddExportDWGSheetFileNameParameterRow(exportDWGSetting, "<SHEET NUMBER>", false, false, false, 2);

            #endregion ExportDWG

            #region ExportDXF
            
            // The DXF row reuses the DWG defaults value for value except populatePlotInfo, which
            // it does not take, so DWG and DXF start out alike.
            var exportDXFSetting = plotterAndExporterDS.ExportDXFSetting.AddExportDXFSettingRow(
                Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize,
                combinedFileDirectory, exportToCloud, populateTELBEZOSection, customPrinterName,
                saveAsNWCSetting, exportToHSFType, populateViewProperties, exportSharedCoordinates,
                dwgVersion, hideScopeBox, hideReferencePlanes, hideUnreferencedViewTags,
                preserveCoincidentLines, dataType, mergedViews, dataGathering, modelExportOption,
                exportLayerSetting, transactFileVersion, docSetting, CollectorExportOption,
                saveAsDXFSetting, dwgPaperSpaceViewportArrangement,
                setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
                setupAutoCADCustomPropertiesDXF, autoCADDXFCustomSettingFile, onAfterExportEventScriptDirectoryDXF, exportDGN);
            // The same view and sheet token rows as DWG, attached to the DXF row.
            plotterAndExporterDS.ExportDXFViewFileNameParameter.AddExportDXFViewFileNameParameterRow(exportDXFSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDXFViewFileNameParameter.AddExportDXFViewFileNameParameterRow(exportDXFSetting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDXFViewFileNameParameter.AddExportDXFViewFileNameParameterRow(exportDXFSetting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportDXFSheetFileNameParameter.AddExportDXFSheetFileNameParameterRow(exportDXFSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDXFSheetFileNameParameter.AddExportDXFSheetFileNameParameterRow(exportDXFSetting, "<SHEET NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDXFSheetFileNameParameter.AddExportDXFSheetFileNameParameterRow(exportDXFSetting, "<SHEET NUMBER>", false, false, false, 2);
            #endregion ExportDXF

            #region ExportDGN
            // DGN-only defaults. The DGN row takes a shorter list than DWG and, among others,
            // leaves out the DWG version and data gathering options.
            bool exportToDGNSeed = true;
            // Stored as given; like the other int options, it is not interpreted here.
            int exportOptionDGNSHEETView = 20;

            string dgnSheetViewFilterSetting = string.Empty;
            bool dgnAssignModelByNameCollection = true;
            // As with DWG, arguments bind by position, and the row links to the config row through
            // plotAndExportRow.
            var exportDGNSetting = plotterAndExporterDS.ExportDGNSetting.AddExportDGNSettingRow(
               Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory,
               exportToCloud, populateTELBEZOSection, customPrinterName, exportToDGNSeed, exportOptionDGNSHEETView,
               hideScopeBox, hideReferencePlanes, hideUnreferencedViewTags, preserveCoincidentLines,
               dgnSheetViewFilterSetting, dgnAssignModelByNameCollection,
               exportLayerSetting, CollectorExportOption, saveAsDXFSetting, dwgPaperSpaceViewportArrangement,
               setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
               setupAutoCADCustomPropertiesDXF, autoCADDXFCustomSettingFile, onAfterExportEventScriptDirectoryDXF, exportDGN);

            // The same project number, name and number token rows for DGN views and sheets.
            plotterAndExporterDS.ExportDGNViewFileNameParameter.AddExportDGNViewFileNameParameterRow(exportDGNSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDGNViewFileNameParameter.AddExportDGNViewFileNameParameterRow(exportDGNSetting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDGNViewFileNameParameter.AddExportDGNViewFileNameParameterRow(exportDGNSetting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportDGNSheetFileNameParameter.AddExportDGNSheetFileNameParameterRow(exportDGNSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDGNSheetFileNameParameter.AddExportDGNSheetFileNameParameterRow(exportDGNSetting, "<SHEET NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDGNSheetFileNameParameter.AddExportDGNSheetFileNameParameterRow(exportDGNSetting, "<SHEET NUMBER>", false, false, false, 2);
            #endregion ExportDGN

            #region ExportDWF_DWFx
            // DWF/DWFx defaults. combineSheets is a separate flag from the shared
            // combineSheetsWithSameSize, and both go into the row.
            bool combineSheets = true;
            bool merge3DView = false;
            bool All3DviewsInOneFile = true;
            bool exportMarkupsForParameters = false;
            bool exportExcelViews = true;
            bool includeObjectData = true;
            int hyperlinksOption = 0;
            int sheetNameWithinWhiteSpaceOption = 0;
            bool defaultForMarkups = false;
            bool exportOption = true;

            // This is the first row to take the DGN script directory, the MicroStation properties
            // and setting file, and exportDWF_DWFX. The DWG, DXF and DGN rows do not receive
            // these.
            var exportDWF_DWFSetting = plotterAndExporterDS.ExportDWFDWFxSetting.AddExportDWFDWFxSettingRow(Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory, exportToCloud,
              populateTELBEZOSection, combineSheets, merge3DView, exportDWG, All3DviewsInOneFile, exportMarkupsForParameters, exportExcelViews, includeObjectData, hyperlinksOption,
              sheetNameWithinWhiteSpaceOption, defaultForMarkups, exportOption,
              setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
              setupAutoCADCustomPropertiesDXF, autoCADDXFCustomSettingFile, onAfterExportEventScriptDirectoryDXF, exportDGN,
              onAfterExportEventScriptDirectoryDGN, setupMicrostationCustomProperties, microStationCustomSettingFile, exportDWF_DWFX);

            // View and sheet tokens, as for the earlier formats.
            plotterAndExporterDS.ExportDWFDWFxViewFileNameParameter.AddExportDWFDWFxViewFileNameParameterRow(exportDWF_DWFSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDWFDWFxViewFileNameParameter.AddExportDWFDWFxViewFileNameParameterRow(exportDWF_DWFSetting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDWFDWFxViewFileNameParameter.AddExportDWFDWFxViewFileNameParameterRow(exportDWF_DWFSetting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportDWFDWFxSheetFileNameParameter.AddExportDWFDWFxSheetFileNameParameterRow(exportDWF_DWFSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportDWFDWFxSheetFileNameParameter.AddExportDWFDWFxSheetFileNameParameterRow(exportDWF_DWFSetting, "<SHEET NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportDWFDWFxSheetFileNameParameter.AddExportDWFDWFxSheetFileNameParameterRow(exportDWF_DWFSetting, "<SHEET NUMBER>", false, false, false, 2);
            // Unlike DWG, DXF and DGN, DWF/DWFx also gets a combined-file name table, seeded with
            // only the project number token at position 0.
            plotterAndExporterDS.ExportDWFDWFxCombinedFileNameParameter.AddExportDWFDWFxCombinedFileNameParameterRow(exportDWF_DWFSetting, "<PROJECTNO>", true, false, false, 0);
            #endregion ExportDWF_DWFx

            #region ExportPDF
            // This empty string is shared by the PDF and Printer rows.
            string onAfterExportSpecifyEachPDFPrinter = string.Empty;
            // Combined PDF output defaults to on, while the Printer counterpart below defaults to
            // off.
            bool exportPDFCombined = true;
            // Linked to the config row like the others; the argument order must match the
            // generated method.
            var exportPDF_Setting = plotterAndExporterDS.ExportPDFSetting.AddExportPDFSettingRow(Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory, exportToCloud,
               populateTELBEZOSection, onAfterExportSpecifyEachPDFPrinter, customPrinterName, exportDWG, exportPDFCombined,
               setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
               setupAutoCADCustomPropertiesDXF, autoCADDXFCustomSettingFile, onAfterExportEventScriptDirectoryDXF, exportDGN,
               onAfterExportEventScriptDirectoryDGN, setupMicrostationCustomProperties, microStationCustomSettingFile, exportDWF_DWFX);

            // Six token rows for views and sheets plus one combined-file row, the same layout as
            // DWF/DWFx.
            plotterAndExporterDS.ExportPDFViewFileNameParameter.AddExportPDFViewFileNameParameterRow(exportPDF_Setting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportPDFViewFileNameParameter.AddExportPDFViewFileNameParameterRow(exportPDF_Setting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportPDFViewFileNameParameter.AddExportPDFViewFileNameParameterRow(exportPDF_Setting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportPDFSheetFileNameParameter.AddExportPDFSheetFileNameParameterRow(exportPDF_Setting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportPDFSheetFileNameParameter.AddExportPDFSheetFileNameParameterRow(exportPDF_Setting, "<SHEET NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportPDFSheetFileNameParameter.AddExportPDFSheetFileNameParameterRow(exportPDF_Setting, "<SHEET NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportPDFCombinedFileNameParameter.AddExportPDFCombinedFileNameParameterRow(exportPDF_Setting, "<PROJECTNO>", true, false, false, 0);
            #endregion ExportPDF

            #region ExportPrinter
            // Printer defaults are one copy, no print to file and no combined output.
            bool printToFile = false;
            int exportPrinterCopies = 1;
            bool exportPrinterCombined = false;
            // The copies count and combined flag come last in this call, after the shared values.
            var exportPrinterSetting = plotterAndExporterDS.ExportPrinterSetting.AddExportPrinterSettingRow(Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory, exportToCloud,
                populateTELBEZOSection, onAfterExportSpecifyEachPDFPrinter, customPrinterName, printToFile, exportDWG,
                setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
                setupAutoCADCustomPropertiesDXF, autoCADDXFCustomSettingFile, onAfterExportEventScriptDirectoryDXF, exportDGN,
                onAfterExportEventScriptDirectoryDGN, setupMicrostationCustomProperties, microStationCustomSettingFile, exportDWF_DWFX,
                exportPrinterCopies, exportPrinterCombined);

            // The same token layout as PDF: view tokens, sheet tokens, and a single combined-file
            // project number token.
            plotterAndExporterDS.ExportPrinterViewFileNameParameter.AddExportPrinterViewFileNameParameterRow(exportPrinterSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportPrinterViewFileNameParameter.AddExportPrinterViewFileNameParameterRow(exportPrinterSetting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportPrinterViewFileNameParameter.AddExportPrinterViewFileNameParameterRow(exportPrinterSetting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportPrinterSheetFileNameParameter.AddExportPrinterSheetFileNameParameterRow(exportPrinterSetting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportPrinterSheetFileNameParameter.AddExportPrinterSheetFileNameParameterRow(exportPrinterSetting, "<SHEET NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportPrinterSheetFileNameParameter.AddExportPrinterSheetFileNameParameterRow(exportPrinterSetting, "<SHEET NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportPrinterCombinedFileNameParameter.AddExportPrinterCombinedFileNameParameterRow(exportPrinterSetting, "<PROJECTNO>", true, false, false, 0);

            #endregion ExportPrinter

            #region ExportIFC

            // IFC defaults; the per-view and combined-file options are stored as plain ints.
            int exportOptionIFCExportPerView = 0;
            bool onAfterExportSpecifyAllSheetFile = false;
            bool recreateExportDirectory = false;
            int exportOptionIFCCombinedFiles = 1;
            string onAfterExportEachIFCFileScriptDirectory = string.Empty;
            bool exchangeIdentifier = true;
            // The IFC row takes a shorter shared list than PDF and Printer. After exportDXF it
            // goes straight to the DGN script directory, leaving out the DXF-specific strings and
            // exportDGN.
            var IFC_Setting = plotterAndExporterDS.ExportIFCSetting.AddExportIFCSettingRow(Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory, exportToCloud,
                populateTELBEZOSection, exportOptionIFCExportPerView, onAfterExportSpecifyAllSheetFile, recreateExportDirectory,
                exportOptionIFCCombinedFiles, onAfterExportEachIFCFileScriptDirectory, exchangeIdentifier,
                setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
                onAfterExportEventScriptDirectoryDGN, setupMicrostationCustomProperties, microStationCustomSettingFile, exportDWF_DWFX);

            // IFC has view and combined-file token tables but no sheet table, so only four token
            // rows are added.
            plotterAndExporterDS.ExportIFCViewFileNameParameter.AddExportIFCViewFileNameParameterRow(IFC_Setting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportIFCViewFileNameParameter.AddExportIFCViewFileNameParameterRow(IFC_Setting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportIFCViewFileNameParameter.AddExportIFCViewFileNameParameterRow(IFC_Setting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportIFCCombinedFileNameParameter.AddExportIFCCombinedFileNameParameterRow(IFC_Setting, "<PROJECTNO>", true, false, false, 0);
            #endregion ExportIFC

            #region ExportFBX

            // Both FBX-specific options default to off.
            bool exportFBXFlipGamma = false;
            bool exportFBXUseLevelOfDetail = false;
            // The same trimmed shared list as IFC, with exportDWG added after the section flag.
            var FBX_Setting = plotterAndExporterDS.ExportFBXSetting.AddExportFBXSettingRow(Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory, exportToCloud,
                populateTELBEZOSection, exportDWG, exportFBXFlipGamma, exportFBXUseLevelOfDetail,
                setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
                onAfterExportEventScriptDirectoryDGN, setupMicrostationCustomProperties, microStationCustomSettingFile, exportDWF_DWFX);

            // Like IFC: three view tokens and one combined-file token, with no sheet tokens.
            plotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(FBX_Setting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(FBX_Setting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(FBX_Setting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportFBXCombinedFileNameParameter.AddExportFBXCombinedFileNameParameterRow(FBX_Setting, "<PROJECTNO>", true, false, false, 0);
            #endregion ExportFBX

            #region Navisworks

            // Navisworks defaults mostly switch inclusion on: links, parts, rooms, center lines,
            // URLs, element ids, scope, property conversion, and grid/crop/level.
            bool exportFileToDirectoryModelName = true;
            int exportFileToDirectoryOption = 0;
            bool exportLinks = true;
            bool exportParts = true;
            bool exportRooms = true;
            bool exportCenterLinesForLines = true;
            bool exportURLs = true;
            bool exportElementIds = true;
            bool exportScope = true;
            bool convertElementProperties = true;
            bool exportGridAndCropAndLevel = true;
            int levelOfDetailOption = 2;
            // Kept as a double; it and exportGridAndCropAndLevel are passed at the end of the call
            // below, apart from the other Navisworks flags.
            double linkedFileDecimalPointsOption = 1.0;
            // The argument order differs from the order of the local declarations.
            // levelOfDetailOption comes before the shared strings, and exportGridAndCropAndLevel
            // goes at the very end, so follow the generated signature rather than the order above.
            var navisWorks_Setting = plotterAndExporterDS.ExportNavisworksSetting.AddExportNavisworksSettingRow(Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory,
                 exportToCloud, populateTELBEZOSection, exportFileToDirectoryModelName, exportFileToDirectoryOption, exportLinks, exportParts, exportRooms, exportCenterLinesForLines, exportURLs,
                 exportElementIds, exportScope, convertElementProperties, levelOfDetailOption,
                 setupAutoCADCustomProperties, autoCADCustomSettingFile, onAfterExportEventScriptDirectory, exportDXF,
                 onAfterExportEventScriptDirectoryDGN, setupMicrostationCustomProperties, microStationCustomSettingFile, exportDWF_DWFX,
                 linkedFileDecimalPointsOption, exportGridAndCropAndLevel);

            // View tokens plus one combined-file token, with no sheet tokens.
            plotterAndExporterDS.ExportNavisworksViewFileNameParameter.AddExportNavisworksViewFileNameParameterRow(navisWorks_Setting, "<PROJECTNO>", true, false, false, 0);
            plotterAndExporterDS.ExportNavisworksViewFileNameParameter.AddExportNavisworksViewFileNameParameterRow(navisWorks_Setting, "<VIEW NAME>", false, false, false, 1);
            plotterAndExporterDS.ExportNavisworksViewFileNameParameter.AddExportNavisworksViewFileNameParameterRow(navisWorks_Setting, "<VIEW NUMBER>", false, false, false, 2);
            plotterAndExporterDS.ExportNavisworksCombinedFileNameParameter.AddExportNavisworksCombinedFileNameParameterRow(navisWorks_Setting, "<PROJECTNO>", true, false, false, 0);
            #endregion Navisworks

            #region Model Compare

            // Model Compare's only specific default is an empty category setting string.
            string exportMCCategorySetting = string.Empty;
            // The smallest shared list of all the rows. It skips the AutoCAD and DXF strings and
            // takes the DGN, MicroStation and DWF_DWFX values.
            var modelCompare_Setting = plotterAndExporterDS.ExportModelCompareSetting.AddExportModelCompareSettingRow(Guid.NewGuid(), plotAndExportRow, combineSheetsWithSameSize, combinedFileDirectory,
                 exportToCloud, populateTELBEZOSection, exportMCCategorySetting,
                 onAfterExportEventScriptDirectoryDGN, setupMicrostationCustomProperties, microStationCustomSettingFile, exportDWF_DWFX);

            // Only a combined-file table is seeded for Model Compare, holding the project number
            // token alone.
            plotterAndExporterDS.ExportModelCompareCombinedFileNameParameter.AddExportModelCompareCombinedFileNameParameterRow(modelCompare_Setting, "<PROJECTNO>", true, false, false, 0);

            #endregion Model Compare

            // The returned set holds one config row, one settings row for each of the ten formats,
            // and the token rows under each.
            return plotterAndExporterDS;
        }
        /// <summary>
        /// Opens the DWG settings through ShowExportFormatSettings. Each of the handlers below does
        /// the same for its own ExportFormat value, and that value is the only difference between
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DWGSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.DWG);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DXFSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.DXF);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DGNSettings_Click(object sender, EventArgs e)
        {
            // Routes the DGN settings click in the same way.
            ShowExportFormatSettings(ExportFormat.DGN);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DWFDWFxSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.DWF_DWFx);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PDFSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.PDF);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrinterSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.Printer);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void IFCSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.IFC);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FBXSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.FBX);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NavisworksSettings_Click(object sender, EventArgs e)
        {
            ShowExportFormatSettings(ExportFormat.Navisworks);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ModelCompareSettings_Click(object sender, EventArgs e)
        {
            // Last of the ten click handlers. ModelCompare is also the one format the closing
            // handler matches by conversion rather than by substring.
            ShowExportFormatSettings(ExportFormat.ModelCompare);
        }
        /// <summary>
        /// The body is empty, so showing the form triggers no work here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormSettings_Shown_Handler(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// On closing, saves settings for each top-level format node left checked or partly
        /// checked. Unchecked formats are skipped, and nothing is saved for them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormSettings_FormClosing_Handler(object sender, EventArgs e)
        {
            // Counts nodes across the flattened tree whose state is exactly Checked; indeterminate
            // nodes are not included in this tally.
            int checkedCount = 0;
            foreach (UltraTreeNode node in UltraTreeUtils.FlattenTree(outputFormatsControl, true))
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    checkedCount++;
                }
            }
            // Only the root Nodes collection is walked here, unlike in the count above. Child
            // nodes are reached only through the node handed to SaveExportFormatSettings.
            foreach (UltraTreeNode node in outputFormatsControl.Nodes)
            {
                string nodeText = node.Text;
                // Indeterminate is accepted too, so a format with only some of its children ticked
                // is still saved.
                if (node.CheckedState == CheckState.Checked || node.CheckedState == CheckState.Indeterminate)
                {
                    // string.Contains is ordinal and case-sensitive, and the first matching branch
                    // wins, so the order of these tests decides the format when a node's text
                    // holds more than one format name. Example: an Indeterminate node whose text
                    // contains "PDF" fails the DWG, DXF, DGN and DWF_DWFx tests and is saved as
                    // PDF.
                    if (nodeText.Contains(ExportFormat.DWG.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.DWG, node);
                    }
                    else if (nodeText.Contains(ExportFormat.DXF.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.DXF, node);
                    }
                    else if (nodeText.Contains(ExportFormat.DGN.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.DGN, node);
                    }
                    else if (nodeText.Contains(ExportFormat.DWF_DWFx.ToString()))
                    {
                        // This branch needs the enum member name itself, underscore included, to
                        // appear in the node text.
                        SaveExportFormatSettings(ExportFormat.DWF_DWFx, node);
                    }
                    else if (nodeText.Contains(ExportFormat.PDF.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.PDF, node);
                    }
                    else if (nodeText.Contains(ExportFormat.Printer.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.Printer, node);
                    }
                    else if (nodeText.Contains(ExportFormat.IFC.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.IFC, node);
                    }
                    else if (nodeText.Contains(ExportFormat.FBX.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.FBX, node);
                    }
                    else if (nodeText.Contains(ExportFormat.Navisworks.ToString()))
                    {
                        SaveExportFormatSettings(ExportFormat.Navisworks, node);
                    }
                    else if (ConvertToExportFormat(nodeText) == ExportFormat.ModelCompare)
                    {
                        // Model Compare is matched by running ConvertToExportFormat on the whole
                        // text instead of a substring test, and only when no earlier name matched.
                        // A checked node that matches none of the branches is left unsaved.
                        SaveExportFormatSettings(ExportFormat.ModelCompare, node);
                    }
                }
            }
        }
    }
}
