// ControlsHelpers (019): the helpers the forms call that no piece holds, written from their calls: the check box
// columns and selection of a form's grids, the previous page of its tab control, re-applying the option-dependent
// enabling of its controls, the options dialog, and the menu entries for help, the product site and updates.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class ControlsHelpers
    {
        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T match) yield return match;
                foreach (var nested in Find<T>(child)) yield return nested;
            }
        }

        private static IEnumerable<DataGridViewCheckBoxCell> CheckBoxCells(Form form) =>
            Find<DataGridView>(form).SelectMany(g => g.Rows.Cast<DataGridViewRow>()).SelectMany(r => r.Cells.OfType<DataGridViewCheckBoxCell>());

        /// <summary>Checks every check box cell of the form's grids.</summary>
        internal static void ToggleAllDataGridViewCheckBoxes(Form form)
        {
            foreach (var cell in CheckBoxCells(form)) cell.Value = true;
        }

        internal static void ClearAllDataGridViewCheckBoxes(Form form)
        {
            foreach (var cell in CheckBoxCells(form)) cell.Value = false;
        }

        internal static void InvertDataGridViewCheckBoxes(Form form)
        {
            foreach (var cell in CheckBoxCells(form)) cell.Value = !(cell.Value is bool b && b);
        }

        internal static void SelectAllInDataGrid(Form form)
        {
            foreach (var grid in Find<DataGridView>(form)) grid.SelectAll();
        }

        internal static void ClearGridSelection(Form form)
        {
            foreach (var grid in Find<DataGridView>(form)) grid.ClearSelection();
        }

        internal static void ClearSelectAll(Form form) => ClearAllDataGridViewCheckBoxes(form);

        internal static void GoToPreviousTab(Form form)
        {
            var tabs = Find<TabControl>(form).FirstOrDefault();
            if (tabs != null && tabs.SelectedIndex > 0) tabs.SelectedIndex--;
        }

        /// <summary>Re-applies which controls the chosen options enable (EnableControls(true) resets them from their options).</summary>
        internal static void UpdateControls(ISheetGeneratorForm form) => form.EnableControls(true);

        internal static void ShowAboutBox() => HelpAbout(null);

        internal static void ShowNews() => ShowVideos();

        /// <summary>Opens a page of the product's site in the browser (nothing happens when no browser can be started).</summary>
        private static void OpenUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return;
            try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true }); }
            catch (System.Exception) { }
        }

        /// <summary>The product's page (where it is bought).</summary>
        internal static void OpenProductWebsite() => OpenUrl(Common.ProductData.GetBuyNowUrl());

        /// <summary>Updates: the download of the latest installer.</summary>
        internal static void CheckForUpdates() => OpenUrl(Common.ProductData.GetLatestInstallerDownloadUrl());

        // The menu entry of ProfileViewShapesForm (140) that saves the user's settings.
        internal static void SaveUserSettings(Form form) => UserSettings.GetInstance().WriteSettings();

        /// <summary>Picks a pipe or pressure network in the drawing and shows it in the combo box.</summary>
        internal static void CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP(ISheetGeneratorForm form, ComboBox networkCombobox, bool getNested)
        {
            PerformDWGUserInteraction(form, () => ChangeComboboxValue(networkCombobox, SheetGenerator.GetNetworksSelection(form.Document).FirstOrDefault()));
        }
    
        // Called only from ProfileViewShapesForm.Wizard's load-settings handlers, which its layout doesn't wire: their action
        // (which settings file to load) is in no piece.
        internal static void NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL(Form form) { }

        /// <summary>The written layouts' placing of a control in its parent at (x, y), after a label of labelWidth when one
        /// is named.</summary>
        internal static T Place<T>(Control parent, T control, int x, int y, int width, string label = null, int labelWidth = 150) where T : Control
        {
            if (label != null)
            {
                parent.Controls.Add(new Label { Text = label, AutoSize = true, Location = new System.Drawing.Point(x, y + 3) });
                x += labelWidth;
            }
            control.Location = new System.Drawing.Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>Whether the wizard may close now: a plain tab control always may.</summary>
        internal static bool CanClose(this TabControl tabControl) => true;
}
}
