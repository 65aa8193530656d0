namespace TELBEZO.RET.ProjectFileUpgrader
{
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Data;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using System.Xml.Serialization;

	internal partial class MainForm : Form
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadProjectFolder_Click(object sender, EventArgs e)
    {
      try
      {
        if(string.IsNullOrEmpty(this.ANALHCKIKIGBCDAFIGLLEENNEDFINJCCBMON.Text) || !System.IO.Directory.Exists(this.ANALHCKIKIGBCDAFIGLLEENNEDFINJCCBMON.Text))
        {
          MessageBox.Show("Please enter a valid folder path.", "Browse for Project Files", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        this.CBKPAOFENCEIDEDHGLPLHPJGOMEKDHIHLLKG(this.ANALHCKIKIGBCDAFIGLLEENNEDFINJCCBMON.Text, this.EGAMBEIJAPMPCAGFMAADONAMEBLNGINKMLID.Checked);
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error loading project folder.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BrowseCopyToFolder_Click(object sender, EventArgs e)
    {
      try
      {
        FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
        if(!string.IsNullOrWhiteSpace(this.FMNJJOAAICBMPCDLDFIABBKNDPIHPAHLAICO.Text) && System.IO.Directory.Exists(this.FMNJJOAAICBMPCDLDFIABBKNDPIHPAHLAICO.Text))
        {
          folderBrowser.SelectedPath = this.FMNJJOAAICBMPCDLDFIABBKNDPIHPAHLAICO.Text;
        }
        else if(string.IsNullOrWhiteSpace(this.FMNJJOAAICBMPCDLDFIABBKNDPIHPAHLAICO.Text) && System.IO.Directory.Exists(UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CopyFamilyPathLocation))
        {
          folderBrowser.SelectedPath = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CopyFamilyPathLocation;
        }
        folderBrowser.ShowNewFolderButton = true;
        folderBrowser.Description = "Folder for copying upgraded files...";
        if(folderBrowser.ShowDialog() == DialogResult.OK)
        {
          this.FMNJJOAAICBMPCDLDFIABBKNDPIHPAHLAICO.Text = folderBrowser.SelectedPath;
          UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CopyFamilyPathLocation = folderBrowser.SelectedPath;
          UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().FCKIFCEPFBIFEKINIIGIEHLEGDKONOFFKELJ();
        }
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error setting copy to folder path.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectDependencies_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.DataSource == null)
        {
          return;
        }
        FamilyFilesUgrader.FEOOIBDLJCNGJCILBGIHFBOKAJMIODNCKEBG(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB, true);
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error selecting file dependencies.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearDependencies_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.DataSource == null)
        {
          return;
        }
        FamilyFilesUgrader.FEOOIBDLJCNGJCILBGIHFBOKAJMIODNCKEBG(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB, false);
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error clearing file dependencies.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Upgrade_Click(object sender, EventArgs e)
    {
      try
      {
        if(!System.IO.Directory.Exists(this.ANALHCKIKIGBCDAFIGLLEENNEDFINJCCBMON.Text))
        {
          MessageBox.Show(this, "Select a valid project folder to upgrade.", "Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        if(this.OBMPLENBEDGJAFELCHFPEMPMMKMICPPIKDGF.Checked && !System.IO.Directory.Exists(this.FMNJJOAAICBMPCDLDFIABBKNDPIHPAHLAICO.Text))
        {
          MessageBox.Show(this, "Select a valid folder path to copy the upgraded files to.", "Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.DataSource == null)
        {
          return;
        }
        if(this.PIPOPPFGBHOKHLEKBJHCJEEAFGIOANBCBFEA.Checked && string.IsNullOrWhiteSpace(this.NDFKNFEPDELHDCDHPACMAAECHODEJGHFDADJ.Text) && string.IsNullOrWhiteSpace(this.CMGILFBDAJCMAMBJNPOFEMGAMPHONJKAMJCP.Text) && MessageBox.Show(this, "You don\'t have any error or override parameters specified.\rAre you sure you want to continue?", "Possible Problem", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) != DialogResult.Yes)
        {
          return;
        }
        if(!string.IsNullOrWhiteSpace(this.HCCIEDDJBLEKOECMKPLJDJHACOMKFOKNJFIA.Text) && string.IsNullOrWhiteSpace(this.PGGAGADMPJEAEPBMOAKJDABGCALDNCNJEIPN.Text))
        {
          MessageBox.Show(this, "Enter a type override value to convert a type parameter to an instance parameter.", "Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        if(this.DHCOIIBHGNBIAKDFDKNPOIAMIGLPMAGCKKIE.Checked && string.IsNullOrWhiteSpace(this.ELFJEGHINCFAEBBJMKPPLONEMPIHKEFIBGAE.Text))
        {
          MessageBox.Show(this, "Enter a category to filter by in the category textbox.", "Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          this.ELFJEGHINCFAEBBJMKPPLONEMPIHKEFIBGAE.Focus();
          return;
        }
        FamilyFilesDS.FamilyFileDataTable families = (FamilyFilesDS.FamilyFileDataTable)this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.DataSource;
        if(TrialMode.JCBHEOLDLPJHBMBAJLAEJJEMOPFPMOCDOCBA() && FamilyFilesUgrader.GPLPDPFGBHIECKHHFBKNMEFGFMKHCEOEMGKI(families) > TrialMode.HFKOIGAPFLDBBCAPHBEJDNCICCNPPOPCEIBA())
        {
          MessageBox.Show(this, string.Format("The Document Preparation software is currently running in a {0} file upgrade limit trial mode.", TrialMode.HFKOIGAPFLDBBCAPHBEJDNCICCNPPOPCEIBA()), "Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        TELBEZO.Util.LoggingTools.EventLoggingDSFunctions log = null;
        int numberOfFilesUpgraded = 0;
        FamilyFilesUgrader.IGLGEBJJOKDDDCCDGANJJGBJGJEHKPGKNEIH(families, this.NDFKNFEPDELHDCDHPACMAAECHODEJGHFDADJ.Text, this.CMGILFBDAJCMAMBJNPOFEMGAMPHONJKAMJCP.Text, this.PGGAGADMPJEAEPBMOAKJDABGCALDNCNJEIPN.Text, this.HCCIEDDJBLEKOECMKPLJDJHACOMKFOKNJFIA.Text, this.ANALHCKIKIGBCDAFIGLLEENNEDFINJCCBMON.Text, this.FMNJJOAAICBMPCDLDFIABBKNDPIHPAHLAICO.Text, this.OBMPLENBEDGJAFELCHFPEMPMMKMICPPIKDGF.Checked, this.EGFGMBGEHDMCJKMGJGFMNKIFHAGBMDKPFBJA.Checked, UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().IncludeTypeCatalog, this.DHCOIIBHGNBIAKDFDKNPOIAMIGLPMAGCKKIE.Checked, this.ELFJEGHINCFAEBBJMKPPLONEMPIHKEFIBGAE.Text, this.DGOAPINAAKIJKEIFIHMOHHEIEPEFBPNJDHCO, this.HELPKCDPFMMCHJJINBFCAFGLBKFFFHJELDMK, this.KOPLIIAGMHIAOPKABHCDENBBMJDJHFALBJHL, out numberOfFilesUpgraded, out log);
        if(TrialMode.JCBHEOLDLPJHBMBAJLAEJJEMOPFPMOCDOCBA())
        {
          TrialMode.CLBOBDOLDBJFMFPCEGPIFGOILACPHBGOKLDD(TrialMode.MGCGLMILIHAPFOEIHLDFPDIDPCJNPPDHANEO() + numberOfFilesUpgraded);
        }
        if(log != null)
        {
          if(UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ShowLog)
          {
            TELBEZO.Util.LoggingTools.frmEventLoggingDSReport report = new TELBEZO.Util.LoggingTools.frmEventLoggingDSReport(Common.DMHCGLLKDGCPBFHEKIDBKGOHPLPOJPIJFOJA(), new TELBEZO.Util.LoggingTools.ReportViewerSettings
            {
              AutoHideColumnsWithNoData = true,
              EventLoggingDS = log.EventLoggingDS,
              DefaultShortFileNameNoExtension = Common.OMEMNPBKKNIGADIOKHINAGFIHDMLBPHGHPBL() + "_",
              ShowSourceColumnBeforeMessage = true
            });
            report.ShowDialog(this);
          }
          foreach(DataGridViewRow row in this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.Rows)
          {
            row.Cells[0].Value = false;
          }
        }
      }
      catch(Exception gif)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(gif, "There was a problem during the upgrade process.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CancelUpgrade_Click(object sender, EventArgs e)
    {
      try
      {
        FamilyFilesUgrader.HMCHAFLCKNHBABDAENEMMEFDJLMLMJBMFJKH = true;
        ProjectFileUpgrader.HMCHAFLCKNHBABDAENEMMEFDJLMLMJBMFJKH = true;
        this.KOPLIIAGMHIAOPKABHCDENBBMJDJHFALBJHL.Visible = false;
        this.HELPKCDPFMMCHJJINBFCAFGLBKFFFHJELDMK.Text = "Cancelling, please wait...";
        Application.DoEvents();
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error cancelling upgrade.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadFamilyFolder_Click(object sender, EventArgs e)
    {
      try
      {
        if(string.IsNullOrEmpty(this.LJPKKPMCKFPJBFEAOKLFAFFMGEKFLOHIBPMF.Text) || !System.IO.Directory.Exists(this.LJPKKPMCKFPJBFEAOKLFAFFMGEKFLOHIBPMF.Text))
        {
          MessageBox.Show("Please enter a valid folder path.", "Browse for Project Files", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        this.OAGIIOHNNMEKIJKGOPOMNFCJPNAMKHMDMMLA(AddInRevitCommand.GetFiles);
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error loading project folder.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Placeholder_Click(object sender, EventArgs e)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnselectAllProjects_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.DIDIFDNEOLHPGCCOIPCAKKAAHLABKOBGKGFP == null)
        {
          return;
        }
        foreach(DataGridViewRow row in this.DIDIFDNEOLHPGCCOIPCAKKAAHLABKOBGKGFP.Rows)
        {
          row.Cells["Selected"].Value = false;
        }
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error unselecting projects.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectAllFamilyFiles_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB == null)
        {
          return;
        }
        foreach(DataGridViewRow row in this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.Rows)
        {
          ((FamilyFilesDS.FamilyFileRow)((DataRowView)row.DataBoundItem).Row).Upgrade = true;
        }
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error selecting family files.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectAllDependencyFiles_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB == null)
        {
          return;
        }
        foreach(DataGridViewRow row in this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.Rows)
        {
          ((FamilyFilesDS.FamilyFileRow)((DataRowView)row.DataBoundItem).Row).Upgrade = true;
        }
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error selecting file dependencies.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectHighlightedFiles_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB == null)
        {
          return;
        }
        foreach(DataGridViewRow row in this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.SelectedRows)
        {
          ((FamilyFilesDS.FamilyFileRow)((DataRowView)row.DataBoundItem).Row).Upgrade = true;
        }
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error selecting files.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnselectAllFamilyFiles_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB == null)
        {
          return;
        }
        foreach(DataGridViewRow row in this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.Rows)
        {
          ((FamilyFilesDS.FamilyFileRow)((DataRowView)row.DataBoundItem).Row).Upgrade = false;
        }
      }
      catch(Exception f)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(f, "Error unselecting family files.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnselectHighlightedFiles_Click(object sender, EventArgs e)
    {
      try
      {
        if(this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB == null)
        {
          return;
        }
        foreach(DataGridViewRow row in this.JBEDKGPILBCKCHDCCEENCBBDMINLDHEJIKPB.SelectedRows)
        {
          ((FamilyFilesDS.FamilyFileRow)((DataRowView)row.DataBoundItem).Row).Upgrade = false;
        }
      }
      catch(Exception myEx)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(myEx, "Error unselecting family files.", this);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnableOptionCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if(this.KNGNOMLICEGFOHBJFBCLCDJGOGJEJGKGDGBN.Checked)
      {
        this.EHKDHCJMKKPNFAEIFIJHLKICLACGJHBKPJGA.Enabled = true;
        return;
      }
      this.EHKDHCJMKKPNFAEIFIJHLKICLACGJHBKPJGA.Enabled = false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FilterByCategory_CheckedChanged(object sender, EventArgs e)
    {
      if(this.DHCOIIBHGNBIAKDFDKNPOIAMIGLPMAGCKKIE.Checked)
      {
        this.ELFJEGHINCFAEBBJMKPPLONEMPIHKEFIBGAE.Enabled = true;
        return;
      }
      this.ELFJEGHINCFAEBBJMKPPLONEMPIHKEFIBGAE.Enabled = false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Help_Click(object sender, EventArgs e)
    {
      Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Guide, this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UserGuide_Click(object sender, EventArgs e)
    {
      Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Guide, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if(disposing && (this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null))
      {
        this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
