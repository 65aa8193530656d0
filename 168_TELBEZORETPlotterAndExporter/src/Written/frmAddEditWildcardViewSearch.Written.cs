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
        internal bool BAMCIIIMIPFBJODILLLGOFBJHFGGOKKGNCHO() { return default; }
        internal string DNMJLKFJDKKKBABFHGBGFNAFFIFJBCGFLLFE() { return default; }
        internal string FDBLIOMCOGHGACJAOHNAPLBIGDALHCENJDFL() { return default; }
        internal bool FilterByHighestDefined() { return default; }
        internal bool FilterByHighestIssued() { return default; }
        internal bool FilterBySequences() { return default; }
        internal string GetDescription() { return default; }
        internal int? GetDiscipline() { return default; }
        internal string GetName() { return default; }
        internal string GetSequencesToFilter() { return default; }
        internal int? HGDBCCKEKEGJPANOBDCHHPEEAMIPPOKECENF() { return default; }
        internal bool HGDIPKKFHJONEHPOHAFBJKMOLMPHJGGAFGGH() { return default; }
        internal bool IsElementView() { return default; }
        internal bool IsSearchCaseSensitive() { return default; }
        internal bool LBDJKGHLMDHFLIIFGFMJGDPGDBPCKFDAAFFK() { return default; }
        internal string LCFPNCMMFOEFBDKDJPAIHCAHGHDDGDLCCLJC() { return default; }
        internal bool MDEPKMKEEBEHDAHKKEOBKIALCFMBKKEOANOI() { return default; }
        internal int? MNIDLCEKLFGEHFLKNGOJKJLNGPAPGHALOKBE() { return default; }
        internal bool NLLMEJDLCONACONLHKIGFEJIBMKKENAJJPLM() { return default; }
        internal TextBox NameTextBox { get; set; }
        internal string OFDFLNCBFHFIEADOCLIIBOAJNAPMJMNODMGC(bool value0) { return default; }
    }
}
