/*
 * Event handlers for a form that shows AutoCAD layouts in a grid and links each layout to
 * generator polylines. RefreshLayoutGrid rebuilds the grid. It clears the rows and three grid
 * column item lists, then adds a row for each layout from a chosen starting layout onward. Next it
 * collects the polylines whose stations fall between two selected stations and fills each row's
 * cells. Last, it runs a per-row routine on every row. Edits to three of the columns rerun that
 * routine for the edited row. The other handlers fill combo boxes, open a template editor or file
 * dialog, and check or uncheck items in two checked lists.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.CIM.SheetGenerator.Properties;
using System.Collections.Generic;
using fSxStKlmqHyEdGRUYu;

#nullable disable
namespace TELBEZO.CIM.SheetGenerator
{
  internal partial class UpdateLayoutsForm : Form, ISheetGeneratorForm, IWin32Window
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshLayoutGrid(object sender, EventArgs e)
    {
      try
      {
        // The rows and all three item lists are emptied first, so each refresh starts fresh rather
        // than adding to earlier results.
        this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows.Clear();
        this.OCOEFGJIMEMGBOILOEGBHMFJGEPOFDEPDEPF.Items.Clear();
        this.BLPEPPBCKFPIHJFIFPPFHMOIGMKDJPEHNBMB.Items.Clear();
        this.NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Items.Clear();
        // The flag turns true at the first layout whose name equals the start text and then stays
        // true. With layouts A, B, C and start text "B", rows are added for B and C only. If no
        // name matches, the grid stays empty.
        bool startLayoutReached = false;
        foreach (AutoCADLayout layout in this.JBGDHMEMPIIOJMAMDCAAGFPNEOBOPFFMDAEM)
        {
          startLayoutReached = startLayoutReached || string.Equals(this.DOMBJGMLGCDKHPJHGKGPDDOLLMCFOELHLJFO.Text, layout.CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH);
          if (startLayoutReached)
          {
            this.NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Items.Add((object) layout.CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH);
            // Rows are added empty here and filled later, so row order matches the order of the
            // layout-name items added just above.
            this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows.Add();
          }
        }
        GeneralSettings generalSettings;
        // The general settings come back through the out parameter and, together with the update
        // settings, decide which polylines the generator returns.
        UpdateLayoutsSettings updateSettings = this.BGMDKCAMAGAMIPFADFICAIGNJNHMBAJKEAAP(out generalSettings);
        List<SheetGeneratorPolyline> generatorPolylineList = new List<SheetGeneratorPolyline>();
        foreach (SheetGeneratorPolyline generatorPolyline in SheetGenerator.LILGCPOENFKCCBNMGJJMEHEHEJAAKPGNFOIC(this.Document.Database, generalSettings, updateSettings))
        {
          // A polyline is kept only when one of its station values is at or above the "from"
          // station and the other is at or below the "to" station. Polylines that cross either
          // bound are dropped.
          if (generatorPolyline.GLEEKAGCINDAGNMNNPOPJPKGNODJGHNPDCML().AAFEADLBHAPJINOHCCLIFPOPMLJJGMOMBAJA >= ((AlignmentStation) this.ELAMGKHBAPAJNHDGJOKFPGJNGFDAHONLLELP.SelectedItem).AAFEADLBHAPJINOHCCLIFPOPMLJJGMOMBAJA && generatorPolyline.AHCFCAEJIIEKEFONPHIKIBLBNLFLAJIIGOEK().AAFEADLBHAPJINOHCCLIFPOPMLJJGMOMBAJA <= ((AlignmentStation) this.NHGJNHKLGNKPEKGKIFEDGHIADFJFFCGMMDOG.SelectedItem).AAFEADLBHAPJINOHCCLIFPOPMLJJGMOMBAJA)
          {
            generatorPolylineList.Add(generatorPolyline);
            // The same display value goes into both polyline columns, so either cell can show any
            // polyline kept in range.
            this.OCOEFGJIMEMGBOILOEGBHMFJGEPOFDEPDEPF.Items.Add((object) generatorPolyline.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP());
            this.BLPEPPBCKFPIHJFIFPPFHMOIGMKDJPEHNBMB.Items.Add((object) generatorPolyline.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP());
          }
        }
        // The rows and the layout-name items were added in the same order, so rowNumber indexes
        // both together.
        int rowNumber = 0;
        foreach (DataGridViewRow row in (IEnumerable) this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows)
        {
          UpdateLayoutsForm.bn layoutMatch = new UpdateLayoutsForm.bn();
          row.Cells[this.NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Name].Value = this.NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Items[rowNumber];
          // rowNumber is increased before it is stored, so numbering starts at 1 while the item
          // index above used the old value.
          row.Cells[this.KHGFKKPKFFDHALBFHNKEGKAMKALGBPGGHLPD.Name].Value = (object) (rowNumber = rowNumber + 1);
          layoutMatch.layoutName = row.Cells[this.NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Name].Value.ToString();
          // The predicate built from layoutMatch finds the layout whose name is in this row. If
          // none is found, the polyline cells stay empty.
          AutoCADLayout autoCadLayout = this.JBGDHMEMPIIOJMAMDCAAGFPNEOBOPFFMDAEM.FirstOrDefault<AutoCADLayout>(new Func<AutoCADLayout, bool>(layoutMatch.ja));
          if (autoCadLayout != null)
          {
            SheetGeneratorPolyline chosenPolyline;
            // The first polyline cell is filled only when this layout string is not blank and the
            // range match, using center-in-target-range, reports success. Otherwise the cell keeps
            // no value.
            if (!string.IsNullOrWhiteSpace(autoCadLayout.MEOGPFFMKIMJCAMNFFAMOKINDOHPHGIKEFFG) && SheetGenerator.LJMBMPLOBOIJOPINJMFGAMMIKGJDAJGMMKOJ(autoCadLayout.EHDNGNGJGHPIOCGKEBPIBNFMPCFIEFKKKKPC, generatorPolylineList, RangeMatching.FoundCenterInTargetRange, out chosenPolyline).FKBJLHKPADCFANKEALOMFHHEHFOOHCDLIMDP())
              row.Cells[this.OCOEFGJIMEMGBOILOEGBHMFJGEPOFDEPDEPF.Name].Value = (object) chosenPolyline.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP();
            SheetGeneratorPolyline chosenPolyline2;
            // The second polyline cell also needs its column to be visible, so a hidden column
            // never gets a value.
            if (!string.IsNullOrWhiteSpace(autoCadLayout.IOEGGIPDJDKNFFEGIFJGBKDCICNPEEDFIJJB) && this.BLPEPPBCKFPIHJFIFPPFHMOIGMKDJPEHNBMB.Visible && SheetGenerator.LJMBMPLOBOIJOPINJMFGAMMIKGJDAJGMMKOJ(autoCadLayout.DHLGCMMJKLGCNFEBOPDFEIEBHCCAOBLJJJMC, generatorPolylineList, RangeMatching.FoundCenterInTargetRange, out chosenPolyline2).FKBJLHKPADCFANKEALOMFHHEHFOOHCDLIMDP())
              row.Cells[this.BLPEPPBCKFPIHJFIFPPFHMOIGMKDJPEHNBMB.Name].Value = (object) chosenPolyline2.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP();
            // Only on the last row, the second polyline cell is locked when the total layout count
            // is odd. That count covers all layouts, not just the listed ones. With 5 layouts the
            // cell is read-only; with 4 it is editable.
            if (row.Index == this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows.Count - 1)
              row.Cells[this.BLPEPPBCKFPIHJFIFPPFHMOIGMKDJPEHNBMB.Name].ReadOnly = this.JBGDHMEMPIIOJMAMDCAAGFPNEOBOPFFMDAEM.Count % 2 == 1;
          }
        }
        // This pass runs only after every cell is filled, so the per-row routine sees complete
        // rows. It gets true here, while a cell edit passes false.
        foreach (DataGridViewRow row in (IEnumerable) this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows)
          this.NPEKENKOCFKHMPIJKAHHLKHBCBLEPOIPOBBF(row.Index, true);
      }
      catch (Exception ex)
      {
        // Any failure during the rebuild is shown through the shared error reporter, with this
        // form as the owner window.
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39962), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLayoutGridCellChanged(
      object sender,
      DataGridViewCellEventArgs e)
    {
      try
      {
        // Only the layout-name column and the two polyline columns trigger the update. Edits to
        // any other column are ignored.
        if (e.ColumnIndex != this.NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Index && e.ColumnIndex != this.OCOEFGJIMEMGBOILOEGBHMFJGEPOFDEPDEPF.Index && e.ColumnIndex != this.BLPEPPBCKFPIHJFIFPPFHMOIGMKDJPEHNBMB.Index)
          return;
        this.NPEKENKOCFKHMPIJKAHHLKHBCBLEPOIPOBBF(e.RowIndex, false);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSelectAllOrNoneClick(object sender, EventArgs e)
    {
      try
      {
        // Two buttons share this handler. The sender decides whether boxes are set or cleared.
        bool selectAll = sender == (object) this.EOEDOMPDOMNOACBPJABPKOMKAIEMEHEJILIA;
        // If more than one row is selected, only those rows change. Otherwise every row changes.
        if (this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.SelectedRows.Count > 1)
        {
          // Using ReadOnly in the AND means a read-only box is always set false, even on
          // select-all.
          foreach (DataGridViewRow selectedRow in (IEnumerable) this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.SelectedRows)
            selectedRow.Cells[this.NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].Value = (object) (!selectedRow.Cells[this.NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].ReadOnly & selectAll);
        }
        else
        {
          foreach (DataGridViewRow row in (IEnumerable) this.FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows)
            row.Cells[this.NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].Value = (object) (!row.Cells[this.NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].ReadOnly & selectAll);
        }
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBlockListDropDown(object sender, EventArgs e)
    {
      try
      {
        // Refills the block combo box through the helper just before its list opens.
        ControlsHelpers.EDFAPKMMLHBIECGJBPBFOANDAEBNABIONLCJ((Control) this, this.EKKJJCOCFDMDDKAHLNPLAOCAPPBJJIBBJGPP, true);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27334), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBlockChanged(
      object sender,
      EventArgs e)
    {
      try
      {
        // The block definition is looked up by the name shown in the block combo box. Its
        // attribute names then feed the combo boxes below.
        AutoCADBlockDefinition definitionAndExternalRefs = SheetGenerator.ENCPGIHGAAEKOPBJEOBBOCPDOCADBGDNNNDE(this.Document.Database, this.EKKJJCOCFDMDDKAHLNPLAOCAPPBJJIBBJGPP.Text);
        List<string> attiributeNamesInBlock = SheetGenerator.INBPFPNFIDJJBLEDMJFOGCBMGCKMAPNMAIJJ(this.Document, definitionAndExternalRefs.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO);
        // The same attribute-name list fills three combo boxes.
        ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(this.MBPINDJMLHDGHHFGOFOHNLFFKAIMDLKLEINC, (IList<string>) attiributeNamesInBlock, true);
        ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(this.LIANBACMIKAEMKBBPECBIELLNLAOGFPDDLAN, (IList<string>) attiributeNamesInBlock, true);
        ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(this.CFBECBINNDPNLLNMAMDOBCBLAINIBHFIBPDF, (IList<string>) attiributeNamesInBlock, true);
        // The fourth combo box gets a separate list, built from the same block with a null third
        // argument.
        ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(this.HAIDOJNECBCMOLAKOBILLBAEGEHANFDOHLJE, (IList<string>) SheetGenerator.ACDHPNAOHGBELJBMCFOJHJKFLBCMEJDGDPON(this.Document, definitionAndExternalRefs.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, null), true);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28494), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnEditTemplateClick(object sender, EventArgs e)
    {
      try
      {
        TemplateEditorForm templateEditorForm = new TemplateEditorForm();
        // The editor starts with the current template text.
        templateEditorForm.ENEPEEKPAPMKHMBIOMGKMLECPNEILKGOFAFC(this.KGMFJAMDMBKDNOGDMPEOELFLGGHBABGECEOL.Text);
        // On any result other than OK the handler returns, so the text box keeps its old value.
        if (templateEditorForm.ShowDialog((IWin32Window) this) != DialogResult.OK)
          return;
        this.KGMFJAMDMBKDNOGDMPEOELFLGGHBABGECEOL.Text = templateEditorForm.FBDADNGDJJENKGMIIKNMHCBGNIHDCALHKMOD();
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28450), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBrowseFileClick(object sender, EventArgs e)
    {
      try
      {
        // The file filter comes from a stored resource string.
        OpenFileDialog openFileDialog = new OpenFileDialog()
        {
          Filter = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28336)
        };
        if (openFileDialog.ShowDialog() != DialogResult.OK)
          return;
        // The chosen path goes to a form method only when the dialog returns OK.
        this.OPIMFFAGNJJEPMMNNJBIIIPJCGDNGNJNBDAG(openFileDialog.FileName);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28398), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnCheckAllFirstListClick(object sender, EventArgs e)
    {
      try
      {
        // Checks every item in the first checked list, one index at a time.
        for (int index = 0; index < this.FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.Items.Count; ++index)
          this.FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.SetItemChecked(index, true);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnUncheckAllFirstListClick(object sender, EventArgs e)
    {
      try
      {
        // Clears every check in the first list. Failures are ignored, as in the other list
        // handlers.
        for (int index = 0; index < this.FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.Items.Count; ++index)
          this.FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.SetItemChecked(index, false);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnCheckAllSecondListClick(object sender, EventArgs e)
    {
      try
      {
        // Same as the first-list handler, applied to the second checked list.
        for (int index = 0; index < this.DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.Items.Count; ++index)
          this.DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.SetItemChecked(index, true);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnUncheckAllSecondListClick(object sender, EventArgs e)
    {
      try
      {
        for (int index = 0; index < this.DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.Items.Count; ++index)
          this.DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.SetItemChecked(index, false);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSingleComboDropDown(object sender, EventArgs e)
    {
      try
      {
        // Refills the single combo box through the helper just before its list opens, passing
        // false.
        ControlsHelpers.CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP((Control) this, this.CIFLPCKJAELKBGNAKKEMPEHCPFPFGAJABNAC, false);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28564), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnComboGroupDropDown(object sender, EventArgs e)
    {
      try
      {
        // The three combo boxes are refreshed together in one helper call when any of them drops
        // down.
        ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD((Control) this, new List<ComboBox>()
        {
          this.CIFLPCKJAELKBGNAKKEMPEHCPFPFGAJABNAC,
          this.FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM,
          this.JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL
        }, false);
      }
      catch (Exception ex)
      {
        Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28630), (IWin32Window) this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      // The field is disposed only on an explicit dispose and when it is set. Base disposal always
      // runs afterward.
      if (disposing && this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
        this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
      base.Dispose(disposing);
    }
  }
}
