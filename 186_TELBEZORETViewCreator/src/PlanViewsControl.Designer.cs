using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.LoggingTools;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.ViewCreator
{
  public partial class PlanViewsControl : UserControl, IBaseTabPanel
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGridCellChangedUpdateChecked(object e, EventArgs o)
    {
      try
      {
        if (this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK)
          return;
        this.DADLCMOPAMLKMOFDOKLODPAMOPKOHFEHBLND(Common.ViewCreatorDS, Common.GetRevitDocument());
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem updating the Row IsChecked property after a cell change.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSilentRefresh(object e, EventArgs o)
    {
      try
      {
        this.EBEFNLDLIKHJOOPNCJHDANOKJOPDKMDEKHOM();
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnUpdateAvailableViews(object e, EventArgs o)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        Cursor.Show();
        this.LFGGOBKKHCHCGCJNJEJDBOEKHIHAAPIKPAED(Common.ViewCreatorDS, Common.GetRevitDocument());
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem updating the Available Views.", this);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
        Cursor.Show();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnViewTitleCellUpdated(object e, CellEventArgs o)
    {
      try
      {
        if (this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK || o.Cell.Column.Index != 3)
          return;
        int? nullable = this.LPPPEGBMEMLNIHBDGKCDLCNADJBJBGMCBNGN(o.Cell.Row);
        if (nullable.HasValue && ViewFunctions.GDOPDHNDMGBCKGEDMAKLCOCHLLKDHCMEIMBF().ContainsKey(nullable.Value))
          return;
        ViewFunctions.OJNLCGJECJFPOCKNLGEFBHBAGOGNMHBINNAG(Common.GetRevitDocument(), Common.ViewCreatorDS);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem updating all default view titles", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSheetTypeCellUpdated(object e, CellEventArgs o)
    {
      try
      {
        if (this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK || this.MCLBAKDIEKGLIJGOHIGOOMAFNNKGBGPKDMHL == null || o.Cell.Column.Index != 3 && o.Cell.Column.Index != 4)
          return;
        this.MCLBAKDIEKGLIJGOHIGOOMAFNNKGBGPKDMHL(null, EventArgs.Empty);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem with Default Sheet Type Auto-selecting: Committing on the Grid does not happen unless the user also clicks on another tab, which is needed prior to activating Auto-selecting functionality.", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDeleteSheetClick(object e, EventArgs o)
    {
      try
      {
        this.EEMEGCMPAPMCGINGGKBKLBNLEEEHJIOPAAIA();
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem deleting Sheet...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClearSelectedViewsClick(object e, EventArgs o)
    {
      try
      {
        if (MessageBox.Show("This will clear all items in the Selected Views List. Proceed?", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
          return;
        this.JILAADGMHPDBGEGOHIPOLHNELOAMPDNAOANL.Items.Clear();
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Clearing Selected Items...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnShowSelectedSheetViewsClick(object e, EventArgs o)
    {
      try
      {
        this.MEHEBNBDDJPOLBGALGCNOHKEODEOFGPGFPFO();
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Showing Selected Sheet Views...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSelectedViewDoubleClick(object e, ItemDoubleClickEventArgs o)
    {
      try
      {
        this.MEHEBNBDDJPOLBGALGCNOHKEODEOFGPGFPFO();
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Showing Selected Sheet Views...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFirstGridKeyDown(object e, KeyEventArgs o)
    {
      try
      {
        this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK = true;
        UltraGridFunctions.FOAANEMKHGNFEIOGGBPGAODNLNBECNBMHEHJ(this.FDLGBOEMDDIIIBCBKCCFNDDMMMPOFJOJDKPB, o);
      }
      catch
      {
      }
      finally
      {
        this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSecondGridKeyDown(object e, KeyEventArgs o)
    {
      try
      {
        this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK = true;
        UltraGridFunctions.FOAANEMKHGNFEIOGGBPGAODNLNBECNBMHEHJ(this.FCOKFILNOEJMEPMJHCAMHNNIHALNJIKEAGAB, o);
      }
      catch
      {
      }
      finally
      {
        this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnThirdGridKeyDown(object e, KeyEventArgs o)
    {
      try
      {
        this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK = true;
        UltraGridFunctions.FOAANEMKHGNFEIOGGBPGAODNLNBECNBMHEHJ(this.CJDJPEHFMBCBPHNAOHNMOPDGCLFJDHICDNJO, o);
      }
      catch
      {
      }
      finally
      {
        this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFirstGridSelectAllClick(object e, EventArgs o)
    {
      try
      {
        this.CAMNEPFCLEIHIPKCHMANEHOPMALFCOKDJJIL(this.FDLGBOEMDDIIIBCBKCCFNDDMMMPOFJOJDKPB, true);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Selecting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFirstGridCheckAllClick(object e, EventArgs o)
    {
      try
      {
        this.AODOCMABNHLOFKDOGLMPOFJAIHBBHGPMCMDH(this.FDLGBOEMDDIIIBCBKCCFNDDMMMPOFJOJDKPB, true);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem setting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFirstGridDeselectAllClick(object e, EventArgs o)
    {
      try
      {
        this.CAMNEPFCLEIHIPKCHMANEHOPMALFCOKDJJIL(this.FDLGBOEMDDIIIBCBKCCFNDDMMMPOFJOJDKPB, false);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Deselecting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFirstGridUncheckAllClick(object e, EventArgs o)
    {
      try
      {
        this.AODOCMABNHLOFKDOGLMPOFJAIHBBHGPMCMDH(this.FDLGBOEMDDIIIBCBKCCFNDDMMMPOFJOJDKPB, false);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem clearing all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSecondGridSelectAllClick(object e, EventArgs o)
    {
      try
      {
        this.CAMNEPFCLEIHIPKCHMANEHOPMALFCOKDJJIL(this.FCOKFILNOEJMEPMJHCAMHNNIHALNJIKEAGAB, true);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Selecting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSecondGridCheckAllClick(object e, EventArgs o)
    {
      try
      {
        this.AODOCMABNHLOFKDOGLMPOFJAIHBBHGPMCMDH(this.FCOKFILNOEJMEPMJHCAMHNNIHALNJIKEAGAB, true);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem setting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSecondGridDeselectAllClick(object e, EventArgs o)
    {
      try
      {
        this.CAMNEPFCLEIHIPKCHMANEHOPMALFCOKDJJIL(this.FCOKFILNOEJMEPMJHCAMHNNIHALNJIKEAGAB, false);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Deselecting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSecondGridUncheckAllClick(object e, EventArgs o)
    {
      try
      {
        this.AODOCMABNHLOFKDOGLMPOFJAIHBBHGPMCMDH(this.FCOKFILNOEJMEPMJHCAMHNNIHALNJIKEAGAB, false);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem clearing all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnThirdGridSelectAllClick(object e, EventArgs o)
    {
      try
      {
        this.CAMNEPFCLEIHIPKCHMANEHOPMALFCOKDJJIL(this.CJDJPEHFMBCBPHNAOHNMOPDGCLFJDHICDNJO, true);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Selecting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnThirdGridCheckAllClick(object e, EventArgs o)
    {
      try
      {
        this.AODOCMABNHLOFKDOGLMPOFJAIHBBHGPMCMDH(this.CJDJPEHFMBCBPHNAOHNMOPDGCLFJDHICDNJO, true);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Selecting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnThirdGridDeselectAllClick(object e, EventArgs o)
    {
      try
      {
        this.CAMNEPFCLEIHIPKCHMANEHOPMALFCOKDJJIL(this.CJDJPEHFMBCBPHNAOHNMOPDGCLFJDHICDNJO, false);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem Deselecting all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnThirdGridUncheckAllClick(object e, EventArgs o)
    {
      try
      {
        this.AODOCMABNHLOFKDOGLMPOFJAIHBBHGPMCMDH(this.CJDJPEHFMBCBPHNAOHNMOPDGCLFJDHICDNJO, false);
      }
      catch (Exception ex)
      {
        Common.HandleCommonExceptions(ex, "Problem clearing all Checkboxes...", this);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
        this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
      base.Dispose(disposing);
    }
  }
}
