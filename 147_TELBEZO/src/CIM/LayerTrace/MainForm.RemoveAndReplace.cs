/*
 * Event handlers for a WinForms dialog that works on one of four kinds of drawing object (layers,
 * text styles, dimension styles and multileader styles), chosen by the index of cmbObjects. A
 * record picked in filteredListBoxLayers can be deleted, or, for dimension and multileader styles,
 * swapped out for another style at the uses picked in the second list,
 * BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA. The form keeps one cached list per object kind. After a
 * successful delete, the record is dropped from that list and the list is pushed back into the
 * list box. The shared flag HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE is raised around filter-text
 * changes and remove/replace work, and is lowered again in finally blocks. Every handler catches
 * its own exceptions and reports them through Common.ShowException, so no error reaches the
 * WinForms message loop.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;



#pragma warning disable 1591

namespace TELBEZO.CIM.LayerTrace
{
    using System;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.GraphicsInterface;
    using Autodesk.AutoCAD.Colors;
    using Autodesk.AutoCAD.Geometry;
    using Analytics;
    using System.Windows.Forms;
    using TELBEZO.RET.AppLicensing;
    using TELBEZO.CIM.LayerTrace.Classes;

    internal partial class MainForm : Form
    {
        #region Event Handlers

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Load(object l,EventArgs o)
        {
            try
            {
                // Setup runs before the combo box is bound, and the flag is cleared before
                // binding, so the later SelectedIndex assignment fires the combo's change logic
                // with the flag down. Setting SelectedIndex to 0 needs a non-empty data source; if
                // it is empty, the resulting exception is caught below and the handlers further
                // down are not attached.
                MMBOEICBGPKAHNOEBODKJEFPMBEBEIEAJIJO();
                HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = false;
                this.cmbObjects.DataSource = POFEPHJDBHJBHPMKNIIIMHKHINFDAONHBEPC;
                this.cmbObjects.SelectedIndex = 0;

                // Each handler is removed before it is added, so repeated Load calls still leave
                // exactly one subscription and a selection change never runs the handler twice.
                this.filteredListBoxLayers.ListBox.SelectedIndexChanged -= new EventHandler(DOPLGLLLDBPKFAELOAGDMLCGANGDBJLGBGBO);
                this.filteredListBoxLayers.ListBox.SelectedIndexChanged += new EventHandler(DOPLGLLLDBPKFAELOAGDMLCGANGDBJLGBGBO);

                this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.ListBox.SelectedIndexChanged -= new EventHandler(OCMEHALHJAHIDLEBMJOIPHFAEOOEDFNGMKIG);
                this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.ListBox.SelectedIndexChanged += new EventHandler(OCMEHALHJAHIDLEBMJOIPHFAEOOEDFNGMKIG);

                this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.ListBox.MouseDoubleClick -= new MouseEventHandler(HAJDACFNIKPAILKINECDKGEJADFOAJCGHJCA);
                this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.ListBox.MouseDoubleClick += new MouseEventHandler(HAJDACFNIKPAILKINECDKGEJADFOAJCGHJCA);
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Main Form Load", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object l,FormClosingEventArgs o)
        {
            try
            {
                FMOBOCJIPGHLAHPPOPDEFNODKOODLLMPKKPF();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Main Form Closing", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosed(object l,FormClosedEventArgs o)
        {
            // The object disposed and set to null here is the same one that lnkLicensing_Click and
            // the license checks in btnRemove_Click and btnReplace_Click use.
            Common.EndSession();
            if (EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI != null)
            {
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.Dispose();
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilteredListBox_StringSelect(object l, EventArgs o)
        {
            try
            {
                KHHKCAAAAMPMMHNGCHKDBAEJLOGMGBBJBGPD();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "FilteredListBox.StringSelect", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilteredListBox_ObjectSelect(object l, EventArgs o)
        {
            try
            {
                JAAKNECGJAAKMGMKJIAMNFAHDFNAKCEJGIDG();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "FilteredListBox.ObjectSelect", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilteredListBox_ObjectSelected(object l, EventArgs o)
        {
            try
            {
                // Shares its work with FilteredListBox_ObjectSelect, so either event leads to the
                // same refresh.
                JAAKNECGJAAKMGMKJIAMNFAHDFNAKCEJGIDG();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "FilteredListBox.ObjectSelect", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object l, EventArgs o)
        {
            try
            {
                // Close raises FormClosing and then FormClosed, so cancelling goes through the
                // same teardown as btnClose_Click.
                this.Close();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Cancel Click", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LayerInclude_Changed(object l, EventArgs o)
        {
            try
            {
                // Include and exclude changes share one routine, so both toggles rebuild the view
                // the same way.
                NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "LayerIncludeOrExcludeChanged", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LayerExclude_Changed(object l, EventArgs o)
        {
            try
            {
                NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "LayerIncludeOrExcludeChanged", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilteredListBox_FilterTextChanged(object l, EventArgs o)
        {
            try
            {
                // The flag is raised only for a text edit; FilteredListBox_FilterChanged calls the
                // same routine with the flag left as it is. The finally block lowers it even if
                // the routine throws, so a failed filter does not leave it set.
                HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = true;
                PPHCOEMKPFEHBGNINIPBKBOGBLKHMBCNBPLH();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "FilteredListBox.FilterChanged", this);
            }
            finally
            {
                HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilteredListBox_FilterChanged(object l, EventArgs o)
        {
            try
            {
                // Unlike the text-change handler, this path does not touch the flag.
                PPHCOEMKPFEHBGNINIPBKBOGBLKHMBCNBPLH();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "FilteredListBox.FilterChanged", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkLicensing_Click(object l, EventArgs o)
        {
            try
            {
                // Works on the object created elsewhere in the form and disposed in
                // MainForm_FormClosed.
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Click on Licensing not on/off", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkLoggingInstructions_Click(object l, EventArgs o)
        {
            try
            {
                HFDEIIIABGGIPOPNEIBFIMBPOHJNLACHBNCO();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Logging Instructions", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkDownloadLoggingInstructions_Click(object l, EventArgs o)
        {
            try
            {
                IAGDAILGFONLEKKFBMKFLICIPGFNGPNJHBLN();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Download Logging Instructions", this);
            }
        }

       
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HelpMenu_Click(object l, EventArgs o)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnClose_Click(object l, EventArgs o)
        {
            try
            {
                this.Close();
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Close Button", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnRemove_Click(object l, EventArgs o)
        {
            try
            {
                // The early return is inside the try, so the finally block still runs: the flag is
                // lowered and EnableControls(true) is called even when the license check fails.
                if (!Common.LicenseIsStillValid(EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI))
                {
                    return;
                }
                // Controls are disabled during the delete so the user cannot start a second
                // operation. The finally block turns them back on whether the delete succeeds,
                // fails or throws.
                EnableControls(false);

                HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = true;
                // Index order is 0 = layer, 1 = text style, 2 = dimension style, 3 = multileader
                // style. It must match the order of items in the list bound to cmbObjects in
                // MainForm_Load. Any other index does nothing.
                if (this.cmbObjects.SelectedIndex == 0)
                {
                    RemoveLayer();
                }
                else if (this.cmbObjects.SelectedIndex == 1)
                {
                    RemoveTextStyle();
                }
                else if (this.cmbObjects.SelectedIndex == 2)
                {
                    RemoveDimStyle();
                }
                else if (this.cmbObjects.SelectedIndex == 3)
                {
                    RemoveMultiLeaderStyle();
                }
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Remove Layer Options", this);
            }
            finally
            {
                HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = false;
                EnableControls(true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveMultiLeaderStyle()
        {
            // If nothing is selected, or the selection is not a multileader style (for example,
            // when the list still holds another kind), the `as` cast gives null and the method
            // does nothing.
            MLeaderStyle mleaderStyle = this.filteredListBoxLayers.SelectedSingleItem as MLeaderStyle;
            if (mleaderStyle != null)
            {
                // The name is read before the delete so the confirmation message does not depend
                // on the record after it is removed.
                String n = mleaderStyle.Name;
                // The cache and list box change only when the delete reports success. On false,
                // nothing is shown and both stay as they were.
                if (Commands.DeleteMultiLeaderStyles(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, mleaderStyle))
                {
                    EDLIBADAALEALBEONEGDKEPJCJHFPKNDBEDH(string.Format("Multileader Style '{0}' was removed.", n));
                    OPJENOFNNCMCDBDBMGMLNAGIDCIACHBEMPFI.Remove(mleaderStyle);
                    // The whole item set is pushed back from the cache, so the list box shows the
                    // cache minus the removed style, with any filter applied by the control.
                    this.filteredListBoxLayers.SetItems<MLeaderStyle>(OPJENOFNNCMCDBDBMGMLNAGIDCIACHBEMPFI);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveDimStyle()
        {
            // Same pattern as RemoveMultiLeaderStyle: a null or wrong-typed selection skips the
            // method without a message.
            DimStyleTableRecord dimStyleTableRecord = this.filteredListBoxLayers.SelectedSingleItem as DimStyleTableRecord;
            if (dimStyleTableRecord != null)
            {
                String n = dimStyleTableRecord.Name;
                // Only a true result updates the cache; a refused delete leaves the record in both
                // the cache and the list box.
                if (Commands.DeleteDimStyle(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, dimStyleTableRecord))
                {
                    EDLIBADAALEALBEONEGDKEPJCJHFPKNDBEDH(string.Format("Dimension Style '{0}' was removed.", n));
                    MKGPHPEONMGOIAPDMMOFADGEMLHEGGINIFHL.Remove(dimStyleTableRecord);
                    this.filteredListBoxLayers.SetItems<DimStyleTableRecord>(MKGPHPEONMGOIAPDMMOFADGEMLHEGGINIFHL);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveTextStyle()
        {
            // A selection that is not a text style record makes the method a no-op.
            TextStyleTableRecord textStyleTableRecord = this.filteredListBoxLayers.SelectedSingleItem as TextStyleTableRecord;
            if (textStyleTableRecord != null)
            {
                String n = textStyleTableRecord.Name;
                // The name is taken first, then the cache is pruned and the list box rebuilt only
                // on success.
                if (Commands.DeleteTextStyle(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, textStyleTableRecord))
                {
                    EDLIBADAALEALBEONEGDKEPJCJHFPKNDBEDH(string.Format("Text Style '{0}' was removed.", n));
                    OEKPEBAHBLGCAJJDNFKOBAANHEJABOAIAMPJ.Remove(textStyleTableRecord);
                    this.filteredListBoxLayers.SetItems<TextStyleTableRecord>(OEKPEBAHBLGCAJJDNFKOBAANHEJABOAIAMPJ);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveLayer()
        {
            // A selection that is not a layer record is ignored.
            LayerTableRecord layerTableRecord = this.filteredListBoxLayers.SelectedSingleItem as LayerTableRecord;
            if (null != layerTableRecord)
            {
                String n = layerTableRecord.Name;
                if (Commands.DeleteLayer(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, layerTableRecord))
                {
                    EDLIBADAALEALBEONEGDKEPJCJHFPKNDBEDH(string.Format("Layer '{0}' was removed.", n));
                    NDPPCDDMJGDDLFGBAJPCMACNFLMHLCFNAFAH.Remove(layerTableRecord);
                    this.filteredListBoxLayers.SetItems<LayerTableRecord>(NDPPCDDMJGDDLFGBAJPCMACNFLMHLCFNAFAH);
                    // Only layer removal also empties the second list. Its entries belonged to the
                    // deleted layer, and none would be left to act on.
                    this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.ListBox.Items.Clear();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnReplace_Click(object l, EventArgs o)
        {
            try
            {
                // Same guard shape as btnRemove_Click: a failed license check still passes through
                // finally, which re-enables the controls.
                if (!Common.LicenseIsStillValid(EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI))
                {
                    return;
                }
                EnableControls(false);

                HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = true;
                // Uses the same index order as btnRemove_Click; indexes 0 and 1 go to the layer
                // and text-style routines.
                if (this.cmbObjects.SelectedIndex == 0)
                {
                    JBHFHKDABHNAOKEMNGLEBOKKCFEGIIMOGFFO();
                }
                else if (this.cmbObjects.SelectedIndex == 1)
                {
                    AOBOPKGKCJFOFFKCGLGHOLKDIBNHHHELHLNI();
                }
                else if (this.cmbObjects.SelectedIndex == 2)
                {
                    ReplaceDimStyle();
                }
                else if (this.cmbObjects.SelectedIndex == 3)
                {
                    ReplaceMultiLeaderStyle();
                }
            }
            catch (Exception s)
            {
                Common.ShowException(s, "Modify Layer Options", this);
            }
            finally
            {
                HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = false;
                EnableControls(true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReplaceMultiLeaderStyle()
        {
            // Needs a style picked in the first list and at least one use picked in the second.
            // Without a style, nothing happens, including no refresh.
            MLeaderStyle mleaderStyle = this.filteredListBoxLayers.SelectedSingleItem as MLeaderStyle;
            if (mleaderStyle != null)
            {
                if (this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.SelectedItems.Count > 0 )
                {
                    // The replacement picker gets the full cached style list and the name of the
                    // style being replaced.
                    frmSelectLayer frmSelectLayer = new frmSelectLayer(OPJENOFNNCMCDBDBMGMLNAGIDCIACHBEMPFI, mleaderStyle.Name);
                    // Raised again here; the caller's finally block is what lowers it.
                    HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = true;
                    if (frmSelectLayer.ShowDialog() == DialogResult.OK)
                    {
                        MLeaderStyle mLeaderStyle0 = frmSelectLayer.SelectedMultiLeaderStyle;
                        foreach (object dlItem in this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.SelectedItems)
                        {
                            // The second list mixes a plain string entry for the drawing's current
                            // multileader style with DrawingMleader objects. Equals with a string
                            // literal matches only that string entry, so it is tested first and
                            // handled by changing the current style instead of a leader.
                            if (dlItem.Equals("Current Multileader Style"))
                            {
                                // Only the new style is passed, because the current setting is
                                // replaced regardless of which style it held.
                                Commands.SwapCurrentMultiLeaderStyle(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, mLeaderStyle0);
                                continue;
                            }
                            (dlItem as DrawingMleader).SwapMultiLeaderStyle(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, mleaderStyle, mLeaderStyle0);
                        }
                    }
                }
                // Runs whenever a style was picked in the first list, even if no uses were
                // selected or the dialog was cancelled.
                LNKDDPEDCCBHPBMIGCICFCHKFJDFMCFJIAIK(false, false);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReplaceDimStyle()
        {
            // Same preconditions as ReplaceMultiLeaderStyle: a dimension style in the first list
            // and at least one selected use in the second.
            DimStyleTableRecord dimStyleTableRecord = this.filteredListBoxLayers.SelectedSingleItem as DimStyleTableRecord;
            if (dimStyleTableRecord != null)
            {
                if (this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.SelectedItems.Count > 0)
                {
                    // The picker is built from the cached dimension-style list plus the name of
                    // the style being replaced.
                    frmSelectLayer frmSelectLayer = new frmSelectLayer(MKGPHPEONMGOIAPDMMOFADGEMLHEGGINIFHL, dimStyleTableRecord.Name);
                    HKDABCFNMEBOJEEACJJFNKIMKHHFHBIGJKPE = true;
                    if (frmSelectLayer.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen style is read once and applied to every selected entry in the
                        // loop.
                        DimStyleTableRecord dimStyleTableRecord0 = frmSelectLayer.SelectedDimStyle;
                        foreach (object dlItem in this.BIGFCBPJGLELNCPOIOJINHDLCNFLOCAEKPCA.SelectedItems)
                        {
                            // The string entry stands for the drawing's default dimension style
                            // and is swapped to the new record alone. Each `continue` stops an
                            // entry from falling through to the type checks below.
                            if (dlItem.Equals("Default Dimension Style"))
                            {
                                Commands.SwapDefaultDimStyle(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, dimStyleTableRecord0);
                                continue;
                            }
                            // DrawingDimensions and DrawingLeader each receive both the old and
                            // the new style records. Entries of any other type are skipped
                            // silently.
                            if (dlItem is DrawingDimensions)
                            {
                                ((DrawingDimensions)dlItem).SwapDimensionStyle(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, dimStyleTableRecord, dimStyleTableRecord0);
                                continue;
                            }
                            // Leader entries get the same old-to-new swap as dimension entries.
                            if (dlItem is DrawingLeader)
                            {
                                ((DrawingLeader)dlItem).SwapDimensionStyle(DGGBLKANLPILEAABJHCABLLAJCFPAJEIAOFA, dimStyleTableRecord, dimStyleTableRecord0);
                            }
                        }
                    }
                }
                // The refresh after replacing runs even when the dialog was cancelled, as long as
                // a dimension style was picked in the first list.
                LNKDDPEDCCBHPBMIGCICFCHKFJDFMCFJIAIK(false, false);
            }
        }


        #endregion
        
    }
}

#pragma warning restore 1591
