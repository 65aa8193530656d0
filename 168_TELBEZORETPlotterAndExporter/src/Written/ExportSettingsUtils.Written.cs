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
        // Each form's "copy these settings to other formats" under the name it calls it by: the file naming settings of
        // the source format, as the form holds them in its copy of the configuration, go to the target format of the
        // configuration edited.
        internal static void ConvertExportSettingToOtherFormat(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void CopyAllSettings(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void CopyCurrentFormatExportSettingsFromSourceToTarget(PlotterAndExporterDS.PlotAndExportConfigRow sourcePlotAndExportConfigRow, PlotterAndExporterDS.PlotAndExportConfigRow targetPlotAndExportConfigRow, ExportFormat currentExportFormat, ExportFormat targetExportFormat) { TransferFileNamingSettings(sourcePlotAndExportConfigRow, targetPlotAndExportConfigRow, currentExportFormat, targetExportFormat); }
        internal static void CopyExportFormatSettings(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void CopyExportSettings(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void CopySettingsFromFormat(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void CopySettingsFromOneFormatToAnotherFormat(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void PRIVATE_CopyExportFormatSettings(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void RebuildBranchNEmptyBydEnum(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
        internal static void RepeatExportFormatInAnotherExportFormat(PlotterAndExporterDS.PlotAndExportConfigRow source, PlotterAndExporterDS.PlotAndExportConfigRow target, ExportFormat sourceFormat, ExportFormat targetFormat) { TransferFileNamingSettings(source, target, sourceFormat, targetFormat); }
    }
}
