/*
 * Switching the object kind in the combo box reconfigures the two filtered list boxes and the
 * action buttons, and the form's disposal and support button are also handled here. Combo indexes
 * 0 to 3 each set the layer list's title and the captions of the select and commit buttons, while
 * keeping the same selection modes and display member. Any index other than 0 then disables the
 * revert, commit and support buttons. Every change clears the objects list and calls
 * UpdateUI(true, true).
 */
#pragma warning disable 1587
///////////////////////////////////////////////////////////
// Namespaces
///////////////////////////////////////////////////////////
#pragma warning restore 1587

using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.CIM.LayerTrace.Properties;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs.Shared;

using Color = TELBEZO.Products.Data.Color;

#pragma warning disable 1587
///////////////////////////////////////////////////////////
// Namespace
///////////////////////////////////////////////////////////
#pragma warning restore 1587

namespace TELBEZO.CIM.LayerTrace
{
    ///////////////////////////////////////////////////////////
    // Class: MainForm
    ///////////////////////////////////////////////////////////
    internal partial class MainForm : System.Windows.Forms.Form
    {
        //---------------------------------------------------------

        private void cmbObjects_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Only indexes 0 to 3 are handled. Any other value, such as -1 when nothing is
            // selected, leaves titles and captions as they were but still reaches the disabling
            // and clearing steps below.
            if (this.cmbObjects.SelectedIndex == 0)
            {
                this.filteredListBoxLayers.TitleLabel.Text = Strings.ControlTitleSources;
                // The layer list allows one selection, while the objects list uses MultiExtended
                // so that Shift and Ctrl clicks can pick several candidates.
                this.filteredListBoxLayers.ListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
                this.filteredListboxObjects.TitleLabel.Text = Strings.ControlTitleOwnersCandidates;
                this.filteredListboxObjects.ListBox.SelectionMode = SelectionMode.MultiExtended;
                // WinForms shows each item's DisplayName property here and falls back to ToString
                // when an item has no such property.
                this.filteredListBoxLayers.ListBox.DisplayMember = "DisplayName";
                this.btnSelectObjects.Text = Strings.ButtonSelectObjects;
                this.btnCommit.Text = Strings.ButtonSelectOwners;
            }
            else if (this.cmbObjects.SelectedIndex == 1)
            {
                this.filteredListBoxLayers.TitleLabel.Text = Strings.ControlTitleOwners;
                this.filteredListBoxLayers.ListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
                this.filteredListboxObjects.TitleLabel.Text = Strings.ControlTitleOwnersCandidates;
                this.filteredListboxObjects.ListBox.SelectionMode = SelectionMode.MultiExtended;
                this.filteredListBoxLayers.ListBox.DisplayMember = "DisplayName";
                this.btnSelectObjects.Text = Strings.ButtonSelectSources;
                this.btnCommit.Text = Strings.ButtonSelectApplieds;
            }
            else if (this.cmbObjects.SelectedIndex == 2)
            {
                this.filteredListBoxLayers.TitleLabel.Text = Strings.ControlTitleApplieds;
                this.filteredListBoxLayers.ListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
                this.filteredListboxObjects.TitleLabel.Text = Strings.ControlTitleOwnersCandidates;
                this.filteredListboxObjects.ListBox.SelectionMode = SelectionMode.MultiExtended;
                this.filteredListBoxLayers.ListBox.DisplayMember = "DisplayName";
                this.btnSelectObjects.Text = Strings.ButtonSelectAppliedsSources;
                this.btnCommit.Text = Strings.ButtonSelectAppliedsOwners;
            }
            else if (this.cmbObjects.SelectedIndex == 3)
            {
                this.filteredListBoxLayers.TitleLabel.Text = Strings.ControlTitleGrips;
                this.filteredListBoxLayers.ListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
                this.filteredListboxObjects.TitleLabel.Text = Strings.ControlTitleOwnersCandidates;
                this.filteredListboxObjects.ListBox.SelectionMode = SelectionMode.MultiExtended;
                this.filteredListBoxLayers.ListBox.DisplayMember = "DisplayName";
                this.btnSelectObjects.Text = Strings.ButtonSelectGrips;
                this.btnCommit.Text = Strings.ButtonSelectGripsOwners;
            }

            // For index 0 these three buttons are not touched, so they keep whatever enabled state
            // they had. Index 1, 2, 3 or -1 turns all three off.
            if(this.cmbObjects.SelectedIndex != 0)
            {
                this.btnRevert.Enabled = false;
                this.btnCommit.Enabled = false;
                this.btnContactSupport.Enabled = false;
            }

            // Clearing the list before calling UpdateUI drops candidates gathered under the
            // previous mode, so they do not show under the new title.
            this.filteredListboxObjects.ListBox.Items.Clear();
            this.UpdateUI(true, true);
        }

        //---------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call (disposing is
            // true) and only if the designer created it. The base form is disposed in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------

        private void btnContactSupport_Click(object sender, System.EventArgs e)
        {
            // The form is passed as the owner of the LayerTrace support dialog.
            Common.ContactSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.LayerTrace, this);
        }
    }
    ///////////////////////////////////////////////////////////
}
