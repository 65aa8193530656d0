// UpdateLayoutsGridForm (018): what its pieces call or leave to the window that no piece holds, written from them and
// from CreateLayoutsGridForm beside it: on load the plan groups are listed and the sheets grid is filled, then the
// lists (LoadComboBoxes) and the saved settings (UpdateLayoutsForm_Load); on closing the settings are written back as
// SaveSettingsAndUpdateLayouts stores them; the layouts of the grid's ticked rows; and the gate the update run passes
// before it starts.
namespace TELBEZO.CIM.SheetGenerator.Forms
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using TELBEZO.CIM.SheetGenerator.Classes;
    using TELBEZO.CIM.SheetGenerator.ENUMS;

    partial class UpdateLayoutsGridForm
    {
        private void UpdateLayoutsGridForm_Load(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SetComboboxItems(planGroupNameCmbBx, PlanGroups.Select(p => p.PlanGroupName).ToList(), false);
                if (selectedPlanGroup != null)
                {
                    FillSheets(selectedPlanGroup.SiteSettings);
                }
                LoadComboBoxes();
                UpdateLayoutsForm_Load();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "loading the form", this);
            }
        }

        /// <summary>The sheets the update can run on, ticked, as the run hands them on: with sheet set storage the
        /// layouts of the sheet set's drawings (SiteLayouts.GetLayoutsInSheetSet: the drawing and the layout, as
        /// UpdateSiteLayoutsInDST takes them), else the site layouts of the current drawing; as there, only layouts
        /// that show a sheet of the plan group.</summary>
        private void FillSheets(SiteSettings siteSettings)
        {
            uiDataGridViewSheets.Rows.Clear();
            List<Tuple<string, AutoCADLayout>> sheets;
            if (siteSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet)
            {
                sheets = File.Exists(siteSettings.SheetSetFile)
                    ? SiteLayouts.GetLayoutsInSheetSet(siteSettings.SheetSetFile, siteSettings.PlanPrintAreaBlockName, siteSettings.PlanViewshapeLayer, selectedPlanGroup)
                    : new List<Tuple<string, AutoCADLayout>>();
            }
            else
            {
                sheets = SiteLayouts.GetSiteLayouts(Document.Database, siteSettings.PlanPrintAreaBlockName, siteSettings.PlanViewshapeLayer, selectedPlanGroup)
                    .Where(l => !string.IsNullOrWhiteSpace(l.PrimaryStationRangeDisplay))
                    .Select(l => new Tuple<string, AutoCADLayout>(Document.Name, l)).ToList();
            }
            foreach (var sheet in sheets)
            {
                uiDataGridViewSheets.Rows.Add(true, sheet.Item1, sheet.Item2.Name, sheet.Item2.PrimaryStationRangeDisplay);
            }
        }

        private void UpdateLayoutsGridForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                UserSettings.GetInstance().UpdateSiteLayoutsSettings = GetLayoutSettings(out SiteSettings siteSettings);
                UserSettings.GetInstance().SiteSettings = siteSettings;
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetInstance().UpdateSiteLayoutsFormWindowPosition = Location;
                    UserSettings.GetInstance().UpdateSiteLayoutsFormWindowSize = Size;
                }
                UserSettings.GetInstance().WriteSettings();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "shutting down the main window", this);
            }
        }

        /// <summary>The layouts of the grid's ticked rows (name, sheet label), as the update run reads them.</summary>
        private List<AutoCADLayoutBase> SelectedLayouts()
        {
            var layouts = new List<AutoCADLayoutBase>();
            foreach (DataGridViewRow row in uiDataGridViewSheets.Rows)
                if (row.Cells[columnSelect.Name].Value is bool selected && selected)
                    layouts.Add(new AutoCADLayoutBase(row.Cells[columnLayoutName.Name].Value?.ToString(), row.Cells[columnSavedFileName.Name].Value?.ToString(), string.Empty));
            return layouts;
        }
    }
}

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal static class SiteLayoutsWritten
    {
        /// <summary>The update form's gate before an update run ("nothing further runs unless the existing sheets can be
        /// gathered", no message shown there): the run goes on when the settings passed SiteLayouts' check (which
        /// reports what is wrong); UpdateSiteLayouts(InDST) then gather the sheets themselves.</summary>
        internal static bool GetAllExistingSheets(this SiteLayouts siteLayouts) => siteLayouts.IsValid;
    }
}
