using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Products.Data;
using View = Autodesk.Revit.DB.View;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Members ExportSettingsUtils's callers use that no piece declares, written from those calls.
    partial class ExportSettingsUtils
    {
        internal static void ConvertExportSettingToOtherFormat(PlotterAndExporterDS.PlotAndExportConfigRow tempCopy, PlotterAndExporterDS.PlotAndExportConfigRow m_existingConfigToEdit, object formatForPrinter, ExportFormat format) { }
        internal static void CopyAllSettings(PlotterAndExporterDS.PlotAndExportConfigRow drLocal, PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRow, ExportFormat navisworks, ExportFormat exportFormat) { }
        internal static void CopyCurrentFormatExportSettingsFromSourceToTarget(PlotterAndExporterDS.PlotAndExportConfigRow sourcePlotAndExportConfigRow, PlotterAndExporterDS.PlotAndExportConfigRow targetPlotAndExportConfigRow, ExportFormat currentExportFormat, ExportFormat targetExportFormat) { }
        internal static void CopyExportFormatSettings(PlotterAndExporterDS.PlotAndExportConfigRow tempCopyProjectRow, PlotterAndExporterDS.PlotAndExportConfigRow currentConfigRow, ExportFormat pDF, ExportFormat exportFormat) { }
        internal static void CopyExportSettings(PlotterAndExporterDS.PlotAndExportConfigRow mergedPlotAndExportConfigRow, PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRowSelected, ExportFormat dXF, ExportFormat format) { }
        internal static void CopySettingsFromFormat(PlotterAndExporterDS.PlotAndExportConfigRow oClonePlotAndExportConfigDR, PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRow, object autoCAD, ExportFormat eSelectedFormat) { }
        internal static void CopySettingsFromOneFormatToAnotherFormat(PlotterAndExporterDS.PlotAndExportConfigRow copyOfSettingsConfig, PlotterAndExporterDS.PlotAndExportConfigRow settingsConfig, object dWF_or_DWFx, ExportFormat curSelectedFormat) { }
        internal static void PRIVATE_CopyExportFormatSettings(PlotterAndExporterDS.PlotAndExportConfigRow aPlotAndExportConfigRow, PlotterAndExporterDS.PlotAndExportConfigRow originalPlotAndExportConfigRow, ExportFormat iFC, ExportFormat exportFormat) { }
        internal static void RebuildBranchNEmptyBydEnum(PlotterAndExporterDS.PlotAndExportConfigRow newPlotConfig, PlotterAndExporterDS.PlotAndExportConfigRow m_plotConfig, object exportFBX, ExportFormat exportFormat) { }
        internal static void RepeatExportFormatInAnotherExportFormat(PlotterAndExporterDS.PlotAndExportConfigRow updatedData, PlotterAndExporterDS.PlotAndExportConfigRow m_plotAndExportConfigRow, ExportFormat dGN, ExportFormat exportFormat) { }
    }
}
