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
    // Members frmAddEditWildcardViewSearch's callers use that no piece declares, written from those calls.
    partial class frmAddEditWildcardViewSearch
    {
        // The same entries under the names MainForm.EditWildcardView (the edit of a format's wildcard entry) reads them by: the search
        // text and its box, whether it searches sheets, the discipline, case sensitivity, the description and the
        // revision filters.
        internal string GetName() { return GetSearchText(); }
        internal TextBox NameTextBox => txtSearchText;
        internal bool IsElementView() { return GetSearchForSheets(); }
        internal int? GetDiscipline() { return GetViewDiscipline(); }
        internal bool IsSearchCaseSensitive() { return GetCaseSensitiveSearch(); }
        internal string GetDescription() { return GetSearchTextDescription(); }
        internal bool FilterBySequences() { return GetWildcardFilterByRevisionSequences(); }
        internal string GetSequencesToFilter() { return GetWildcardRevisionCustomSequences(); }
        internal bool FilterByHighestIssued() { return GetWildcardRevisionHighestIssued(); }
        internal bool FilterByHighestDefined() { return GetWildcardRevisionHighestDefined(); }
    }
}
