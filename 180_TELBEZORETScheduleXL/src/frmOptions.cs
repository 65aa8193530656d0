/*
 * Fills the dialog's controls from UserSettings and ScheduleXLOptions when it is built, and writes
 * them back when Save is clicked. Save stores the UserSettings values first, then writes
 * ScheduleXLOptions only if the updates checkbox is enabled. The constructor enables that checkbox
 * only when GetValue's out flag is false. The view-tracking checkbox controls whether the
 * table-warning checkbox can be used.
 */
using System;

using System.Windows.Forms;

using TELBEZO;

namespace TELBEZO.RET.ScheduleXL
{
    partial class frmOptions : Form
    {
        #region Constructors

        public frmOptions()
        {
            InitializeComponent();
            // Any exception while loading is swallowed so the dialog still opens; controls not yet
            // assigned keep their designer defaults, which are all checked.
            try
            {
                chkRememberLastSizeAndPosition.Checked = UserSettings.Default.RememberLastWindowSizeAndPosition;
                chkAutoUpdate.Checked = UserSettings.Default.AutoUpdateByDefault;
                chkUsePrintAreaCreate.Checked = UserSettings.Default.UsePrintAreaByDefault;
                rdoCreateSheet.Checked = UserSettings.Default.UseScheduleByDefault;
                rdoCreateView.Checked = !UserSettings.Default.UseScheduleByDefault;
                chkTrackViewChanges.Checked = UserSettings.Default.KeepTrackOfViewChanges;
                chkTrackTableChanges.Checked = UserSettings.Default.WarnTableChanged;
                chkMaintainScheduleCellSizesInUpdates.Checked = UserSettings.Default.MaintainScheduleCellSizesInUpdates;
                bool appSettingUpdateValueExists;
                ScheduleXLOptions options = ScheduleXLOptions.GetValue(out appSettingUpdateValueExists);
                // When the out flag is true, the checkbox is locked and the red restart label is
                // shown, but it still displays options.EnableAutoUpdates.
                chkEnableUpdatesCreate.Enabled = !appSettingUpdateValueExists;
                chkEnableUpdatesCreate.Checked = options.EnableAutoUpdates;
                lblTitle.Visible = appSettingUpdateValueExists;
            }
            catch
            {
            }
        }

        #endregion

        #region User Interface Event Handler Methods

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "Cancelling Updates", this);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                UserSettings.Default.RememberLastWindowSizeAndPosition = chkRememberLastSizeAndPosition.Checked;
                UserSettings.Default.AutoUpdateByDefault = chkAutoUpdate.Checked;
                UserSettings.Default.UsePrintAreaByDefault = chkUsePrintAreaCreate.Checked;
                // Only the sheet radio button is stored, because the view button is always its
                // opposite within the same group.
                UserSettings.Default.UseScheduleByDefault = rdoCreateSheet.Checked;
                UserSettings.Default.KeepTrackOfViewChanges = chkTrackViewChanges.Checked;
                UserSettings.Default.WarnTableChanged = chkTrackTableChanges.Checked;
                UserSettings.Default.MaintainScheduleCellSizesInUpdates = chkMaintainScheduleCellSizesInUpdates.Checked;
                UserSettings.Default.Save();
                // A locked checkbox means the stored option is not written, so the value GetValue
                // reported as existing stays unchanged.
                if (chkEnableUpdatesCreate.Enabled)
                {
                    ScheduleXLOptions.SetValue(new ScheduleXLOptions()
                    {
                        EnableAutoUpdates = chkEnableUpdatesCreate.Checked
                    });
                }
                this.Close();
            }
            catch (Exception exception)
            {
                Common.HandleException(exception, "Saving Updates", this);
            }
        }

        #endregion

        private void chkTrackViewChanges_CheckedChanged(object sender, EventArgs e)
        {
            chkTrackTableChanges.Enabled = chkTrackViewChanges.Checked;
            // When the checkbox is disabled, this clears its check. When it is enabled, the
            // current check is kept, so checking view tracking again does not restore the warning.
            chkTrackTableChanges.Checked &= chkTrackTableChanges.Enabled;
        }
    }
}
