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

namespace TELBEZO.RET.PlotterAndExporter
{
    // Members frmAddEditWildcardViewSearch's callers use that no piece declares, written from those calls.
    partial class frmAddEditWildcardViewSearch
    {
        internal bool BAMCIIIMIPFBJODILLLGOFBJHFGGOKKGNCHO() { return default(bool); }
        internal string DNMJLKFJDKKKBABFHGBGFNAFFIFJBCGFLLFE() { return default(string); }
        internal string FDBLIOMCOGHGACJAOHNAPLBIGDALHCENJDFL() { return default(string); }
        internal bool FilterByHighestDefined() { return default(bool); }
        internal bool FilterByHighestIssued() { return default(bool); }
        internal bool FilterBySequences() { return default(bool); }
        internal string GetDescription() { return default(string); }
        internal int? GetDiscipline() { return default(int?); }
        internal string GetName() { return default(string); }
        internal string GetSequencesToFilter() { return default(string); }
        internal int? HGDBCCKEKEGJPANOBDCHHPEEAMIPPOKECENF() { return default(int?); }
        internal bool HGDIPKKFHJONEHPOHAFBJKMOLMPHJGGAFGGH() { return default(bool); }
        internal bool IsElementView() { return default(bool); }
        internal bool IsSearchCaseSensitive() { return default(bool); }
        internal bool LBDJKGHLMDHFLIIFGFMJGDPGDBPCKFDAAFFK() { return default(bool); }
        internal string LCFPNCMMFOEFBDKDJPAIHCAHGHDDGDLCCLJC() { return default(string); }
        internal bool MDEPKMKEEBEHDAHKKEOBKIALCFMBKKEOANOI() { return default(bool); }
        internal int? MNIDLCEKLFGEHFLKNGOJKJLNGPAPGHALOKBE() { return default(int?); }
        internal bool NLLMEJDLCONACONLHKIGFEJIBMKKENAJJPLM() { return default(bool); }
        internal TextBox NameTextBox { get; set; }
        internal string OFDFLNCBFHFIEADOCLIIBOAJNAPMJMNODMGC(bool value0) { return default(string); }
    }
}
