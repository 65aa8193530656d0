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
        // The dialog's entries under the names MainForm.7 reads them by (obfuscated): the search text, its description,
        // whether it searches sheets, the view type and discipline, case sensitivity, the revision filters and the
        // parameter filter.
        internal string LCFPNCMMFOEFBDKDJPAIHCAHGHDDGDLCCLJC() { return GetSearchText(); }
        internal string DNMJLKFJDKKKBABFHGBGFNAFFIFJBCGFLLFE() { return GetSearchTextDescription(); }
        internal bool HGDIPKKFHJONEHPOHAFBJKMOLMPHJGGAFGGH() { return GetSearchForSheets(); }
        internal int? MNIDLCEKLFGEHFLKNGOJKJLNGPAPGHALOKBE() { return GetViewType(); }
        internal int? HGDBCCKEKEGJPANOBDCHHPEEAMIPPOKECENF() { return GetViewDiscipline(); }
        internal bool BAMCIIIMIPFBJODILLLGOFBJHFGGOKKGNCHO() { return GetCaseSensitiveSearch(); }
        internal bool NLLMEJDLCONACONLHKIGFEJIBMKKENAJJPLM() { return GetWildcardFilterByRevisionSequences(); }
        internal string FDBLIOMCOGHGACJAOHNAPLBIGDALHCENJDFL() { return GetWildcardRevisionCustomSequences(); }
        internal bool LBDJKGHLMDHFLIIFGFMJGDPGDBPCKFDAAFFK() { return GetWildcardRevisionHighestIssued(); }
        internal bool MDEPKMKEEBEHDAHKKEOBKIALCFMBKKEOANOI() { return GetWildcardRevisionHighestDefined(); }
        internal string OFDFLNCBFHFIEADOCLIIBOAJNAPMJMNODMGC(bool performValidation) { return GetWildcardFilterByParameters_searching(performValidation); }
    }
}
