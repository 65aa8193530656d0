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
    // Members FileNamingParameterUtils's callers use that no piece declares, written from those calls.
    partial class FileNamingParameterUtils
    {
        internal static List<FileNamingParameter> ConvertFromNamingParameterDS(NamingParameterDS parameters) { return ToFileNamingParameters(parameters); }
        internal static NamingParameterDS ConvertToNamingParameterDS(List<FileNamingParameter> parameters, bool projectInformationAvailable, string customText1, string customText2) { return CreateNamingParameterDS(parameters, projectInformationAvailable, customText1, customText2); }
        internal static string Value { get; set; }
    }
}
