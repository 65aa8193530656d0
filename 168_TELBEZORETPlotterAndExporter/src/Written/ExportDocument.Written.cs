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
    // Members ExportDocument's callers use that no piece declares, written from those calls.
    partial class ExportDocument
    {
        /// <summary>A document of an export run of the mode, in diagnostics mode (no data written) when asked.</summary>
        internal static ExportDocument Create(ExportingMode mode, bool diagnosticsOnly)
        {
            return new ExportDocument { exportMode = mode, diagnosticsMode = diagnosticsOnly };
        }

        // An export document holds nothing to release: its licence manager is disposed by ExportAll.
        internal void Dispose() { }

        internal FileErrorHandlingOption FileWriteErrorHandling { get; set; }

        /// <summary>Whether a feature is kept from this run: it is unless the run holds a bought licence (only scheduled runs
        /// hold theirs here).</summary>
        internal bool IsFeatureRestricted(string featureKey, int level, object value2, object value3)
        {
            var license = licenseManager == null ? default(TELBEZO.Licensing.Client.LicenseType) : licenseManager.GetProductLicense();
            return license != TELBEZO.Licensing.Client.LicenseType.CloudShared && license != TELBEZO.Licensing.Client.LicenseType.NodeLocked && license != TELBEZO.Licensing.Client.LicenseType.NetworkFloating;
        }

        internal static void SendLogEmail(EventLoggingDSFunctions logger, RevitDocumentFunctions revitDocumentFunctions, string sheetName, PlotterAndExporterDS.PlotAndExportConfigRow config, string toEmail)
        {
            EmailExportLog(logger, revitDocumentFunctions, sheetName, config, toEmail);
        }
    }
}
