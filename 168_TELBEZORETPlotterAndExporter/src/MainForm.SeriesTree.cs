/*
 * Event handlers for the main form's series tree, settings text boxes and export menu. Most
 * handlers run their work inside try/catch and pass any exception to
 * Common.HandleUnanticipatedException, each with its own message string and the form as owner. The
 * Leave handlers copy text box values into the settings object
 * KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, but only when it is non-null. The export handlers all
 * follow one pattern: save changes, require the node BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC, read
 * its Tag as a Guid and open a modal settings dialog. The tree handlers act only on nodes whose
 * Tag is a WildcardSearch.
 */
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Client.Shared;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.RET.PlotterAndExporterDataDALFile;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Authentication.Shared;

namespace TELBEZO.RET.PlotterAndExporter
{
  partial class MainForm : Form
  {
    #region Private Callback Methods

    /// <summary>
    /// Clicking the series number label runs Process; any exception is reported rather than allowed
    /// to escape the event.
    /// </summary>
    private void lblSeriesNumber_Click(object sender, System.EventArgs e)
    {
      try
      {
        Process();
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._70, this);
      }
    }
    /// <summary>
    /// Writes the date format text into the settings object when focus leaves the box; when the
    /// object is null, the edit is not stored anywhere.
    /// </summary>
    private void txtDateFormat_Leave(object sender, System.EventArgs e)
    {
      try
      {
        if (KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI != null)
        {
          KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI.DateFormat = GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text;
        }
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._321, this);
      }
    }
    /// <summary>
    /// Reuses the text box handler, so the stored value comes from the text box
    /// GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK and not from this combo box's own text.
    /// </summary>
    private void cmbDateFormat_Leave(object sender, System.EventArgs e)
    {
      txtDateFormat_Leave(sender, e);
    }
    /// <summary>
    /// Stores the replacement text for invalid file name characters into the settings object when
    /// it is non-null.
    /// </summary>
    private void txtInvalidChars_Leave(object sender, System.EventArgs e)
    {
      try
      {
        if (KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI != null)
        {
          KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI.ReplaceInvalidFileCharsWith = BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text;
        }
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._482, this);
      }
    }
    private void lblProcessInvalid_Click(object sender, System.EventArgs e)
    {
      try
      {
        ProcessInvalidFilenameChars();
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._573, this);
      }
    }
    private void btnRun_Click(object sender, System.EventArgs e)
    {
      try
      {
        RunSelectedSeries();
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._620, this);
      }
    }
    /// <summary>
    /// Rejects replacement text that itself contains a character that cannot appear in a file name;
    /// it shows one message for the first such character and returns.
    /// </summary>
    private void btnSave_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The loop follows the order of the invalid-character array, not the text. For the text
        // "a:b/c", the character reported is whichever of ':' or '/' appears earlier in that
        // array.
        string invalidChars = new string(System.IO.Path.GetInvalidFileNameChars());

        for (int i = 0; i < invalidChars.Length; i++)
        {
          char invalidChar = invalidChars[i];
          if (BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text.Contains(invalidChar))
          {
            string message = string.Format(STR._661, invalidChar);
            MessageBox.Show(this, message, STR._872, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
          }
        }
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1062, this);
      }
    }
    /// <summary>
    /// Selecting several nodes leaves the detail panel unchanged. Otherwise the panel is filled
    /// from the node held in KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD, not from SelectedNodes.
    /// </summary>
    private void treeSeries_AfterSelect(object sender, EventArgs e)
    {
      try
      {
        if (PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.Count > 1)
        {
          return;
        }

        Populate(KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1175, this);
      }
    }
    /// <summary>
    /// On a double-click with at most one node selected, a WildcardSearch node is made the only
    /// selection before NewFilterButton receives it.
    /// </summary>
    private void treeSeries_MouseDoubleClick(object sender, EventArgs e)
    {
      try
      {
        if (PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.Count > 1)
        {
          return;
        }

        if (KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.Tag is WildcardSearch)
        {
          PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.Clear();
          KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.Selected = true;
          NewFilterButton(KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD);
        }
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1276, this);
      }
    }
    /// <summary>
    /// Unlike the mouse handler, this does not check the selection count. Clearing and then
    /// reselecting ensures EditSelectedFilter sees exactly this one filter node as selected.
    /// </summary>
    private void treeSeries_OnDoubleClick(object sender, EventArgs e)
    {
      try
      {
        if (KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.Tag is WildcardSearch)
        {
          PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.Clear();
          KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.Selected = true;
          EditSelectedFilter();
        }
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1330, this);
      }
    }
    /// <summary>
    /// Requires exactly one selected node: zero or several return early, and the panel is filled
    /// from SelectedNodes[0].
    /// </summary>
    private void treeSeries_EnterEditMode(object sender, EventArgs e)
    {
      try
      {
        if (PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.Count != 1)
        {
          return;
        }

        UltraTreeNode node = PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes[0];
        Populate(node);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1175, this);
      }
    }
    /// <summary>
    /// Puts the node KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD into label-edit mode after the mapped key
    /// action.
    /// </summary>
    private void EditFilterTreeNode_AfterKeyActionMapped(object sender, EventArgs e)
    {
      try
      {
        KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.BeginEdit();
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1378, this);
      }
    }

    /// <summary>
    /// Edits to other nodes are ignored. If the node's Tag is not a WildcardSearch, the new label
    /// stays on screen but nothing is stored or saved.
    /// </summary>
    private void treeSeries_AfterLabelEdit(object sender, NodeEventArgs e)
    {
      try
      {
        if (e.TreeNode != KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD)
        {
          return;
        }

        WildcardSearch wildcardSeriesFilter = KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.Tag as WildcardSearch;

        if (wildcardSeriesFilter != null)
        {
          // The description is set before the node is removed and re-added through
          // AddFilterNode(…, true). The rebuilt node therefore carries the new text, and
          // IBMCOAPLPLFEBIIGIIIEKAJBMNJLBABAGPOG.Save then writes it out.
          wildcardSeriesFilter.Description = KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.Text;
          KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD.Parent.Nodes.Remove(KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD);

          AddFilterNode(wildcardSeriesFilter, true);
          IBMCOAPLPLFEBIIGIIIEKAJBMNJLBABAGPOG.Save();
        }
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1500, this);
      }
    }
    /// <summary>
    /// Opens the support help form with this form as owner.
    /// </summary>
    private void btnFilterItem_Click(object sender, EventArgs e)
    {
      Common.OpenHelpForm(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Support, this);
    }
    /// <summary>
    /// Opens the same support help form as the filter item button.
    /// </summary>
    private void btnAddParameters_Click(object sender, EventArgs e)
    {
      Common.OpenHelpForm(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Support, this);
    }
    private void MainForm_Resize(object sender, EventArgs e)
    {
      try
      {
        // Splits the width of IKOEFAKDHPBDEENGOPDCPPEHJEAHNIAKOPAL between two side-by-side
        // controls. For a width of 410, halfWidth is 410/2 - 10 = 195, so the left control sits at
        // 7 with width 195. The right control then sits at 7 + 195 + 5 = 207, also with width 195.
        int halfWidth = IKOEFAKDHPBDEENGOPDCPPEHJEAHNIAKOPAL.Width / 2 - 5 - 5;
        EGABJNJFCEMIKLNPKKCHGGAKHHMBHIJAFGJJ.Left = 7;
        EGABJNJFCEMIKLNPKKCHGGAKHHMBHIJAFGJJ.Width = halfWidth;
        BBLGLAEHEFHIGFDEKHEEKFJOFKHKACLPDMFK.Left = EGABJNJFCEMIKLNPKKCHGGAKHHMBHIJAFGJJ.Left + halfWidth + 5;
        BBLGLAEHEFHIGFDEKHEEKFJOFKHKACLPDMFK.Width = halfWidth;
      }
      catch { }
    }
    /// <summary>
    /// Opens the printer export settings dialog for the selected setting. It passes the settings
    /// object, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, the date format text, the replacement text and
    /// the setting Guid.
    /// </summary>
    private void exportPrinter_Click(object e, EventArgs o)
    {
      try
      {
        // SaveChanges(true) is evaluated first, so it runs even when no setting node is selected;
        // a false result aborts the export. The node's Tag must hold a Guid, or the cast throws
        // into the catch below.
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsPrinter frm = new frmExportSettingsPrinter(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1781, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the PDF settings dialog.
    /// </summary>
    private void exportPDF_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsPDF frm = new frmExportSettingsPDF(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1818, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the DWG settings dialog.
    /// </summary>
    private void exportDWG_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsDWG frm = new frmExportSettingsDWG(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1858, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the DXF settings dialog.
    /// </summary>
    private void exportDXF_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsDXF frm = new frmExportSettingsDXF(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1902, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the DGN settings dialog.
    /// </summary>
    private void exportDGN_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsDGN frm = new frmExportSettingsDGN(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1946, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the DWF/DWFx settings dialog.
    /// </summary>
    private void exportDWFDWFx_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsDWFDWFx frm = new frmExportSettingsDWFDWFx(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._1990, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the model compare settings dialog.
    /// </summary>
    private void exportModelCompare_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsModelCompare frm = new frmExportSettingsModelCompare(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._2034, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the Navisworks settings dialog.
    /// </summary>
    private void exportNavisworks_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsNavisworks frm = new frmExportSettingsNavisworks(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._2075, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the IFC settings dialog.
    /// </summary>
    private void exportIFC_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsIFC frm = new frmExportSettingsIFC(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._2125, this);
      }
    }
    /// <summary>
    /// Same flow as the printer handler, opening the FBX settings dialog.
    /// </summary>
    private void exportFBX_Click(object e, EventArgs o)
    {
      try
      {
        if (SaveChanges(true) == false || BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC == null)
        {
          return;
        }

        Guid _settingId = (Guid)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
        frmExportSettingsFBX frm = new frmExportSettingsFBX(KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI, KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK, GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK.Text, BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM.Text, _settingId);
        frm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Common.HandleUnanticipatedException(ex, STR._2168, this);
      }
    }
    /// <summary>
    /// Shows OBKFPACOAOJAIJCMBAIJFBKFOAPDONIPJCMF relative to MIFCNBIFCMGGDCLDNJFDLCGEOJDICGECNENJ
    /// at the point (0, Height), which lies on that control's lower edge. This handler has no
    /// exception handling of its own.
    /// </summary>
    private void btnProcess_Click(object e, EventArgs o)
    {
      OBKFPACOAOJAIJCMBAIJFBKFOAPDONIPJCMF.Show(MIFCNBIFCMGGDCLDNJFDLCGEOJDICGECNENJ, new Point(0, MIFCNBIFCMGGDCLDNJFDLCGEOJDICGECNENJ.Height));
    }
    /// <summary>
    /// Returns 1 if any direct child of NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL has a key equal to the
    /// decimal text of flip, and 0 otherwise. For flip = 42, a child keyed "42" gives 1, while
    /// "042" does not match. Nested nodes are not searched, and the loop keeps going after a match.
    /// </summary>
    public int FlipStrings(int flip)
    {
      int fir = 0;
      foreach (UltraTreeNode i in NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes)
      {
        if (i.Key.ToString() == flip.ToString())
        {
          fir = 1;
        }
      }
      return fir;
    }
    #endregion
  }
}
