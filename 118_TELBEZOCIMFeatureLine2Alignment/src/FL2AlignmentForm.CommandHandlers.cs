/*
 * Event handlers for the Feature Line to Alignment form. The mode split button picks one of three
 * Design Check Set modes: each pick sets the button image, tooltip and menu check marks, then
 * hands the matching status to CloseWithStatus. UpdateButtonToolTip reads the mode back by
 * comparing the button's image with each menu item's image. The help, options and licensing
 * handlers wrap a single call in try/catch and report failures through Common.ShowException with
 * this form as owner. WinForms raises FormClosing before FormClosed, so window state is saved
 * before shared resources and the license manager are released.
 */
using Autodesk.AutoCAD.Windows;
using System;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Products.Data;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    using Autodesk.Civil;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    internal partial class FL2AlignmentForm : Form
    {
        #region Methods
        /// <summary>
        /// Handle the ItemClicked event of the mode SplitButton.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSplitButtonItemClicked(
           object o, ToolStripItemClickedEventArgs p)
        {
            // Set the SplitButton's image to the mode's image.
            this.designCheckSplitButton.Image = p.ClickedItem.Image;

            // The clicked item is compared by reference against the three menu item fields, so an
            // item that is none of them falls through every branch and changes only the button
            // image set above.
            if (p.ClickedItem == this.createNewMenuItem)
            {
                helpToolTip.SetToolTip(this.designCheckSplitButton, "Enter this mode to create a new Design Check Set Set.");
                // CloseWithStatus runs before the check marks below are updated, so anything it
                // does sees the previous mode still checked.
                this.CloseWithStatus(status.CreateNewDesignCheckSetSet);
                // Each branch checks its own item and clears the other two, so at most one mode
                // item is checked after any branch runs.
                createNewMenuItem.Checked = true;
                this.copyMenuItem.Checked = false;
                this.editMenuItem.Checked = false;
            }

            else if (p.ClickedItem == this.copyMenuItem)
            {
                helpToolTip.SetToolTip(this.designCheckSplitButton, "Enter this mode to select a Design Check Set as the start of a new Design Check Set Set.");
                this.CloseWithStatus(status.CopyCurrentDesignCheckSet);
                createNewMenuItem.Checked = false;
                this.copyMenuItem.Checked = true;
                this.editMenuItem.Checked = false;
            }

            else if (p.ClickedItem == this.editMenuItem)
            {
                helpToolTip.SetToolTip(this.designCheckSplitButton, "Enter this mode to edit a current Design Check Set Set.");
                this.CloseWithStatus(status.EditCurrentDesignCheckSet);
                createNewMenuItem.Checked = false;
                this.copyMenuItem.Checked = false;
                this.editMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Update the SplitButton's tooltip and status from its image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateButtonToolTip(
            object o, EventArgs p)
        {
            // Image has no == overload, so this is a reference comparison that matches only when
            // the button holds the same Image instance as the menu item, as
            // OnSplitButtonItemClicked assigns it.
            if (this.designCheckSplitButton.Image == this.createNewMenuItem.Image)
            {
                helpToolTip.SetToolTip(this.designCheckSplitButton, "Enter this mode to create a new Design Check Set Set.");
                this.CloseWithStatus(status.CreateNewDesignCheckSetSet);
            }
            else if (this.designCheckSplitButton.Image == this.copyMenuItem.Image)
            {
                helpToolTip.SetToolTip(this.designCheckSplitButton, "Enter this mode to select a Design Check Set as the start of a new Design Check Set Set.");
                this.CloseWithStatus(status.CopyCurrentDesignCheckSet);
            }
            else if (this.designCheckSplitButton.Image == this.editMenuItem.Image)
            {
                helpToolTip.SetToolTip(this.designCheckSplitButton, "Enter this mode to edit a current Design Check Set Set.");
                this.CloseWithStatus(status.EditCurrentDesignCheckSet);
            }
            else
            {
                // Fallback for a null image or any other image instance: it is treated as
                // create-new mode, the same as the first branch.
                helpToolTip.SetToolTip(this.designCheckSplitButton, "Enter this mode to create a new Design Check Set Set.");
                this.CloseWithStatus(status.CreateNewDesignCheckSetSet);
            }
        }

        /// <summary>
        /// Restore the window state and refresh this form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormRefresh(
            object o, EventArgs p)
        {
            // The saved window state is restored before Refresh, so the repaint uses the restored
            // size and position.
            RestoreWindowState();
            Refresh();
        }

        /// <summary>
        /// Handle the FormClosing event of this form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormClosing(
            object o, FormClosingEventArgs p)
        {
            // Nothing here sets p.Cancel, so closing goes ahead even if saving fails.
            try
            {
                SaveWindowState();
            }
            catch (System.Exception ex)
            {
                // A save failure is only reported to the user and is not rethrown.
                Common.ShowException(
                    ex, "Error saving form settings.", this);
            }
        }

        /// <summary>
        /// Handle the FormClosed event of this form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormClosed(
            object o, FormClosedEventArgs p)
        {
            // Runs on FormClosed, after OnFormClosing has already saved the window state.
            Common.ReleaseResources();
            // The null check plus the reset below make a second call skip the dispose instead of
            // disposing the manager twice.
            if (licenseManager != null)
            {
                licenseManager.Dispose();
                // After this, any licensing handler that still runs finds a null manager.
                licenseManager = null;
            }
        }

        /// <summary>
        /// Handle the Click event that opens the videos.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPrimaryCommandInvoked(
            object o, EventArgs p)
        {
            // Each command handler below follows the same pattern: one call inside try, with any
            // exception shown by Common.ShowException with a fixed message and this form as owner.
            try
            {
                OpenVideos();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error creating.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that shows the about dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondaryCommandInvoked(
            object o, EventArgs p)
        {
            // OnSecondaryCommandInvoked and OnSecondaryCommandRequested have the same body, so
            // either event shows the about dialog with the same error handling.
            try
            {
                ShowAboutDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error analyzing.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that shows the about dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondaryCommandRequested(
            object o, EventArgs p)
        {
            // Same call and same message as OnSecondaryCommandInvoked.
            try
            {
                ShowAboutDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error analyzing.", this);
            }
        }

        /// <summary>
        /// Handle the Click event of the cancel button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCancelClicked2(
            object o, EventArgs p)
        {
            try
            {
                // Cancel goes through the same CloseWithStatus path as the mode selections, with
                // status.Cancel.
                CloseWithStatus(status.Cancel);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error cancelling.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that shows the user guide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTertiaryCommandInvoked(
            object o, EventArgs p)
        {
            try
            {
                // OnTertiaryCommandInvoked and OnTertiaryCommandRequested both end here with the
                // same error message.
                ShowUserGuide();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error restarting.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that shows the user guide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTertiaryCommandRequested(
            object o, EventArgs p)
        {
            try
            {
                ShowUserGuide();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error restarting.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that shows the options.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnQuaternaryCommandInvoked(
            object o, EventArgs p)
        {
            try
            {
                // The Invoked and Requested handlers for options have the same body.
                ShowOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error changing options.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that shows the options.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnQuaternaryCommandRequested(
            object o, EventArgs p)
        {
            try
            {
                ShowOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error changing options.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that changes the licensing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLicenseChangeRequested(
            object o, EventArgs p)
        {
            try
            {
                // If OnFormClosed has already set licenseManager to null, the resulting
                // NullReferenceException is caught below and shown as a licensing error.
                licenseManager.ChangeLicensing();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error changing licensing.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that refreshes the licensing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLicenseRefresh(
            object o, EventArgs p)
        {
            // This call has no try/catch, so any exception from LoadPackages propagates out of the
            // event handler to its caller.
            Common.LoadPackages(licenseManager);
        }

        /// <summary>
        /// Handle the Click event that opens a feature request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnQuinaryCommandInvoked(
            object o, EventArgs p)
        {
            try
            {
                // The feature-request and bug-report handlers differ only in the method they call.
                OpenFeatureRequest();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error opening.", this);
            }
        }

        /// <summary>
        /// Handle the Click event that opens a bug report.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSenaryCommandInvoked(
            object o, EventArgs p)
        {
            try
            {
                OpenBugReport();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(
                    ex, "Error opening.", this);
            }
        }

        /// <summary>
        /// Handle the Click event of the TechnicalSupportToolStripMenuItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSupportRequested(
            object o, EventArgs p)
        {
            // The support dialog is opened for the Civil3D support type, with this form as owner.
            Common.ShowTechnicalSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Civil3D, this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool o)
        {
            // o is the standard disposing flag: components is disposed only on an explicit Dispose
            // call, not on a finalizer path, and only if it was created.
            if (o && components != null)
            {
                components.Dispose();
            }
            // The base Form cleanup runs in both cases, after the components.
            base.Dispose(o);
        }
        #endregion
    }
}
