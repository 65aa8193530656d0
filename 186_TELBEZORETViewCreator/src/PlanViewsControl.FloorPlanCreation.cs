/*
 * Lays out the plan-view tab and turns the user's choices in its grids, combos and list view into
 * Revit plan views, recording each failure instead of stopping. CreateFloorPlans walks the
 * PlanViewData stored in the plan list items, and each item is checked for a name clash and then
 * duplicated from its clone source view. The view-template grid is filtered by discipline and view
 * type through the two CreateFloorPlans2 overloads. Smaller helpers write edited level cells back
 * to a shared parameter, build row tool tips, rename a single planned view, and append the
 * configured name separator.
 */
#pragma warning disable 1591

namespace TELBEZO.RET.ViewCreator
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using TELBEZO.Util.LoggingTools;
    using Infragistics.Win.UltraWinGrid;
    using static TELBEZO.RET.ViewCreator.StringDecryptionHelper;
    using Point = System.Drawing.Point;
    using Size = System.Drawing.Size;
    using View = Autodesk.Revit.DB.View;

    /// <summary>
    /// This control contains most of the UI for plan views
    /// </summary>
    public partial class PlanViewsControl : UserControl, IBaseTabPanel
    {

        /// <summary>
        /// Positions every control from the current client size, in an order that matters. The
        /// bottom buttons come first, then the plan list above them, then panelGenerateNames above
        /// the list, then the group boxes down to that panel, then the grids inside each box,
        /// because each step reads edges set by the one before. Example with a 600 px client width:
        /// each group box is (600 - 24) / 3 = 192 wide, with lefts at 6, 204 and 402, ending at 594
        /// with a 6 px margin.
        /// </summary>
        private void LocalResizeControls()
        {
            int marginWidth = 6;
            // Centres the OK button in the control. Later steps don't position relative to it.
            buttonOk.Location = new Point((this.ClientSize.Width / 2) - (buttonOk.Width / 2), (this.ClientSize.Height / 2) - (buttonOk.Height / 2));

            // Three boxes share four margins: one on each outer side and two between them. The
            // integer division drops any remainder to the right edge.
            int groupBoxWidth = (this.ClientSize.Width - (marginWidth * 4)) / 3;

            groupBoxViewTypes.Left = marginWidth;
            groupBoxViewTypes.Width = groupBoxWidth;

            groupBoxViewTemplates.Left = groupBoxViewTypes.Right + marginWidth;
            groupBoxViewTemplates.Width = groupBoxWidth;

            groupBoxLevels.Left = groupBoxViewTemplates.Right + marginWidth;
            groupBoxLevels.Width = groupBoxWidth;

            // Force Columns to layout UI:
            UltraGridBand defaultBand = this.ultraGridViewType.DisplayLayout.Bands[0];
            if (defaultBand.Columns.Count > 0)
            {
                defaultBand.Columns[0].PerformAutoResize();
            }

            defaultBand = this.ultraGridViewTemplates.DisplayLayout.Bands[0];
            if (defaultBand.Columns.Count > 0)
            {
                defaultBand.Columns[0].PerformAutoResize();
            }

            defaultBand = this.ultraGridLevels.DisplayLayout.Bands[0];
            if (defaultBand.Columns.Count > 0)
            {
                defaultBand.Columns[0].PerformAutoResize();
            }

            // Now you can extend/layout the controls as needed:
            buttonRedo.Location = new Point(marginWidth, this.ClientSize.Height - buttonRedo.Height - marginWidth);
            // Undo and History follow Redo left to right on the same row, each one margin apart.
            buttonUndo.Location = new Point(buttonRedo.Right + marginWidth, buttonRedo.Top);
            buttonHistory.Location = new Point(buttonUndo.Right + marginWidth, buttonUndo.Top);

            // Create Plans is right-aligned on the same row as the Redo, Undo and History buttons,
            // so its Top equals buttonRedo.Top.
            buttonCreatePlans.Location = new Point(this.ClientSize.Width - buttonCreatePlans.Width - marginWidth, buttonHistory.Top);

            // The plan list gets a quarter of the vertical space between the naming panel's bottom
            // and the button row, less two margins. Example: buttonCreatePlans.Top 500 and a panel
            // at top 10 with height 40 give 0.25 * (500 - 50 - 12) = 109.5, which is cast down to
            // 109.
            int middleControlsHeight = (int)(0.25 * (buttonCreatePlans.Top - panelTypeAndLevelNaming.Top - panelTypeAndLevelNaming.Height - marginWidth - marginWidth));
            ultraListViewPlans.Size = new Size(this.ClientSize.Width - marginWidth - marginWidth, middleControlsHeight);
            // The list's bottom edge sits one margin above the button row, so its Top depends on
            // the height just computed.
            ultraListViewPlans.Location = new Point(marginWidth, buttonRedo.Top - marginWidth - middleControlsHeight);

            panelGenerateNames.Location = new Point(marginWidth, ultraListViewPlans.Top - panelGenerateNames.Height - marginWidth);
            // Stretches the naming panel to one margin short of the right edge. The button on the
            // next line is aligned against the panel's new client width.
            panelGenerateNames.Width = this.ClientSize.Width - panelGenerateNames.Left - marginWidth;

            buttonAddSpecialField.Left = panelGenerateNames.ClientSize.Width - buttonAddSpecialField.Width;

            groupBoxViewTypes.Top = panelTypeAndLevelNaming.Top + panelTypeAndLevelNaming.Height + marginWidth;
            groupBoxViewTemplates.Top = groupBoxViewTypes.Top;
            groupBoxLevels.Top = groupBoxViewTypes.Top;
            // The group boxes fill the space between the naming panel above and panelGenerateNames
            // below. That is why panelGenerateNames has to be placed before this line.
            groupBoxViewTypes.Height = panelGenerateNames.Top - groupBoxViewTypes.Top - marginWidth;
            groupBoxViewTemplates.Height = groupBoxViewTypes.Height;
            groupBoxLevels.Height = groupBoxViewTypes.Height;

            panelViewTypeToolbar.Location = new Point(marginWidth, marginWidth);
            this.ultraGridViewType.Location = new Point(marginWidth, panelViewTypeToolbar.Top + panelViewTypeToolbar.Height + marginWidth);
            // Each grid sits below its box's toolbar and fills the rest of the box's client area,
            // leaving one margin on the right and the bottom.
            this.ultraGridViewType.Size = new Size(groupBoxViewTypes.ClientSize.Width - this.ultraGridViewType.Left - marginWidth, groupBoxViewTypes.ClientSize.Height - this.ultraGridViewType.Top - marginWidth);
            ultraToolbarsManager1.Location = new Point(marginWidth, marginWidth);
            this.ultraGridViewTemplates.Location = new Point(marginWidth, ultraToolbarsManager1.Top + ultraToolbarsManager1.Height + marginWidth);
            this.ultraGridViewTemplates.Size = new Size(groupBoxViewTemplates.ClientSize.Width - this.ultraGridViewTemplates.Left - marginWidth, groupBoxViewTemplates.ClientSize.Height - this.ultraGridViewTemplates.Top - marginWidth);
            ultraToolbarsManager2.Location = new Point(marginWidth, marginWidth);
            this.ultraGridLevels.Location = new Point(marginWidth, ultraToolbarsManager2.Top + ultraToolbarsManager2.Height + marginWidth);
            this.ultraGridLevels.Size = new Size(groupBoxLevels.ClientSize.Width - this.ultraGridLevels.Left - marginWidth, groupBoxLevels.ClientSize.Height - this.ultraGridLevels.Top - marginWidth);
        }

        /// <summary>
        /// Clears combo c when its current selection carries the same PlanViewNameFormat key as
        /// kvp. Other selections are left alone. If kvp.Key isn't a PlanViewNameFormat the cast
        /// throws InvalidCastException. A selection that isn't a DictionaryEntry is ignored.
        /// </summary>
        private void DeselectNameFormat(ComboBox c, System.Collections.DictionaryEntry kvp)
        {
            if (c == null)
            {
                throw new ArgumentNullException(DecryptString(29364));
            }

            PlanViewNameFormat nameFormat = (PlanViewNameFormat)kvp.Key;

            if (c.SelectedItem is System.Collections.DictionaryEntry)
            {
                if ((PlanViewNameFormat)((System.Collections.DictionaryEntry)c.SelectedItem).Key == nameFormat)
                {
                    // suppressComboEvents stays true only while SelectedIndex is set to -1. Any
                    // selection-change event raised by that assignment therefore sees the flag
                    // set.
                    suppressComboEvents = true;
                    c.SelectedIndex = -1;
                    suppressComboEvents = false;
                }
            }
        }

        /// <summary>
        /// Returns true only when the alignment, date-convention and date-separation combos all
        /// have a selected item. A single empty combo makes it false.
        /// </summary>
        private bool CanPreview()
        {
            if (this.ultraComboEditorNamingAlign.SelectedItem != null && this.ultraComboEditorNamingConvDate.SelectedItem != null && this.ultraComboEditorNamingDateSeparation.SelectedItem != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the description editor's text, or an empty string when that text is blank,
        /// whitespace, or exactly equal to the string returned by DecryptString(12126). The
        /// comparison is ordinal and case-sensitive, so a change in case counts as entered text.
        /// </summary>
        private string GetViewDescriptionTemplate()
        {
            string viewDescriptionTemplate = string.Empty;

            // If more than the default text was entered, use it for the view description
            if (!string.IsNullOrWhiteSpace(this.ultraTextEditorViewDescTemplate.Text) && !this.ultraTextEditorViewDescTemplate.Text.Equals(DecryptString(12126)))
            {
                viewDescriptionTemplate = this.ultraTextEditorViewDescTemplate.Text;
            }

            return viewDescriptionTemplate;
        }

        /// <summary>
        /// Works like GetViewDescriptionTemplate, but reads the view-name-in-view-filter editor and
        /// compares it with DecryptString(12142).
        /// </summary>
        private string GetViewNameInViewFilterTemplate()
        {
            string viewNameInViewFilterTemplate = string.Empty;

            // If more than the default text was entered, use it for the view name in the view filter
            if (!string.IsNullOrWhiteSpace(this.ultraTextEditorViewNameInViewFilter.Text) && !this.ultraTextEditorViewNameInViewFilter.Text.Equals(DecryptString(12142)))
            {
                viewNameInViewFilterTemplate = this.ultraTextEditorViewNameInViewFilter.Text;
            }

            return viewNameInViewFilterTemplate;
        }

        /// <summary>
        /// Creates one Revit plan view for each list item whose Tag is PlanViewData. A failure on
        /// one item is recorded and the loop goes on to the next. dataset and document must be
        /// non-null.
        /// </summary>
        private void CreateFloorPlans(ViewCreatorDS dataset, Autodesk.Revit.DB.Document document)
        {
            if (dataset == null)
            {
                throw new ArgumentNullException(DecryptString(4116));
            }

            if (document == null)
            {
                throw new ArgumentNullException(DecryptString(3528));
            }

            this.progressBar1.Maximum = this.ultraListViewPlans.Items.Count;

            int successCount = 0;

            // Collects one row for each failed item. It is handed to the log at the end, together
            // with the success count.
            var errors = new ViewCreatorDS.PlanViewCreationErrorDataTable();

            foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.ultraListViewPlans.Items)
            {
                if (item.Tag is PlanViewData)
                {
                    PlanViewData pvd = (PlanViewData)item.Tag;
                    try
                    {
                        // Check for duplicate named views
                        if (ViewFunctions.ViewNameAlreadyUsed(pvd.GetPlanName(), pvd.GetTemplateName(), document))
                        {
                            // A name already used in the document is treated as a failure of that
                            // item, so the error row gets the clash message from Common.
                            throw new Exception(Common.GenerateNonUniqueViewNameExceptionMessage(pvd.GetPlanName()));
                        }

                        ViewFunctions.DuplicateLevelViewAssignToViewTemplate(
                            pvd.GetPlanName(),
                            pvd.Level,
                            pvd.Phase,
                            pvd.GetCloneSourceView(),
                            pvd.GetTemplateName(),
                            document);
                        successCount++;
                    }
                    catch (Exception ex)
                    {
                        string namingTemplate = string.Empty;

                        if (pvd.GetCloneSourceView() != null)
                        {
                            // The naming-template column of the error row stays empty when the
                            // item has no clone source view.
                            namingTemplate = ((Element)pvd.GetCloneSourceView()).Name;
                        }

                        errors.AddPlanViewCreationErrorRow(pvd.GetPlanName(), ((Element)pvd.Level).Name, ((Element)pvd.Phase).Name, namingTemplate, ex.Message);
                    }
                }

                this.progressBar1.Increment(1);
            }

            // Listeners are notified only when at least one view was created. The event is raised
            // with a null sender.
            if (successCount > 0)
            {
                if (this.PlanViewCreationCompleted != null)
                {
                    this.PlanViewCreationCompleted(null, System.EventArgs.Empty);
                }
            }

            // Logging always runs, including when every item failed.
            Common.LogGridView(this, DecryptString(29384), successCount, errors);
        }

        /// <summary>
        /// Reads the discipline and view-type filters from their combos and applies them to the
        /// template grid. The out calls overwrite the initial true values, which only satisfy
        /// definite assignment.
        /// </summary>
        private void CreateFloorPlans2(ViewCreatorDS dataset, Autodesk.Revit.DB.Document document)
        {
            bool includeFieldIsEmpty = true;
            ViewDiscipline? viewDisciple = GetSelectedViewDiscipline(this.ultraComboEditorViewDiscipline.ComboBox, out includeFieldIsEmpty);

            bool isViewTypeFilterEmpty = true;
            List<ViewType> viewTypes = GetSelectedViewTypes(this.ultraComboEditorViewTypeFilter.ComboBox, out isViewTypeFilterEmpty);


            this.CreateFloorPlans2(dataset, document, viewDisciple, viewTypes, includeFieldIsEmpty, isViewTypeFilterEmpty);
        }

        /// <summary>
        /// Show or hide the view template rows based on passed in filters
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="document"></param>
        /// <param name="viewDisciplineFilter"></param>
        /// <param name="viewTypeFilter"></param>
        private void CreateFloorPlans2(ViewCreatorDS dataset, Autodesk.Revit.DB.Document document, ViewDiscipline? viewDisciplineFilter, List<ViewType> viewTypeFilter, bool includeFieldIsEmpty, bool isViewTypeFilterEmpty)
        {
            // The null checks come before the try block, so EndUpdate can't run without a matching
            // BeginUpdate.
            if (dataset == null)
            {
                throw new ArgumentNullException(DecryptString(4116));
            }

            if (document == null)
            {
                throw new ArgumentNullException(DecryptString(3528));
            }

            try
            {
                // Grid painting is held back until the finally block, so all row visibility
                // changes show at once, including when an exception escapes.
                this.ultraGridViewTemplates.BeginUpdate();

                foreach (UltraGridRow row in this.ultraGridViewTemplates.Rows)
                {
                    try
                    {
                        // With both filters empty, every row is shown without resolving its
                        // element.
                        if (includeFieldIsEmpty && isViewTypeFilterEmpty)
                        {
                            row.Hidden = false;
                            continue;
                        }

                        // The element is resolved from the row's column 1. Rows that don't resolve
                        // to a View, or resolve to a view that isn't a template, keep their
                        // current Hidden state.
                        View view = row.GetRelatedElement<View>(1, document) as View;

                        if ((object)view != null)
                        {

                            if (view.IsTemplate)
                            {

                                // With both filters set, a template must match both. Example: a
                                // filter of Mechanical plus {FloorPlan} hides a Mechanical
                                // ceiling-plan template. A template without a discipline is hidden
                                // as well.
                                if (includeFieldIsEmpty == false && isViewTypeFilterEmpty == false)
                                {
                                    if (viewDisciplineFilter != null && view.HasViewDiscipline() && view.Discipline == viewDisciplineFilter.Value
                                        &&
                                        viewTypeFilter != null && viewTypeFilter.Count > 0 && viewTypeFilter.Contains(view.ViewType))
                                    {
                                        row.Hidden = false;
                                        continue;
                                    }
                                    else
                                    {
                                        row.Hidden = true;
                                        continue;
                                    }
                                }

                                // Only the discipline filter is active here. Templates where
                                // HasViewDiscipline is false are hidden.
                                if (includeFieldIsEmpty == false)
                                {
                                    if (viewDisciplineFilter != null && view.HasViewDiscipline() && view.Discipline == viewDisciplineFilter.Value)
                                    {
                                        row.Hidden = false;
                                        continue;
                                    }
                                    else
                                    {
                                        row.Hidden = true;
                                        continue;
                                    }
                                }

                                // Only the view-type filter is active here. A template stays
                                // visible when its ViewType is one of the selected types.
                                if (isViewTypeFilterEmpty == false)
                                {
                                    if (viewTypeFilter != null && viewTypeFilter.Count > 0 && viewTypeFilter.Contains(view.ViewType))
                                    {
                                        row.Hidden = false;
                                        continue;
                                    }
                                    else
                                    {
                                        row.Hidden = true;
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            finally
            {
                this.ultraGridViewTemplates.EndUpdate();
            }
        }

        /// <summary>
        /// Writes the edited cell text to the shared parameter of the level in the row
        /// </summary>
        /// <param name="document"></param>
        /// <param name="cell"></param>
        private void UltraGridLevels_CellUpdateRequestedByUserEvent(Document document, UltraGridCell cell)
        {
            if (document is null)
            {
                throw new ArgumentNullException(DecryptString(3528));
            }
            if (cell is null)
            {
                throw new ArgumentNullException(DecryptString(29406));
            }

            string error = DecryptString(29470);

            Level level = cell.Row.GetRelatedElement<Level>(1, document) as Level;
            if (level != null)
            {
                Parameter levelParam = SharedParameterFunctions.GetSharedParameter(level);

                if (levelParam != null)
                {
                    SharedParameterFunctions.SetParameterValue(levelParam, cell.Text, false, document, DecryptString(29598));
                }
                else
                {
                    error = string.Format(DecryptString(29666), level.Name);
                    throw new Exception(error);
                }
            }
            else
            {
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Tool tip for the row: the naming template override if there is one, otherwise the row's own text
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EntireRowToolTip(UltraGridRow row)
        {
            if (row is null)
            {
                throw new ArgumentNullException(DecryptString(29806));
            }

            string toolTip = row.Cells[2].Text;
            string ViewNamingTemplateToolTip = NamingTemplateOverridenToolTip(row);
            if (!string.IsNullOrWhiteSpace(ViewNamingTemplateToolTip))
            {
                toolTip = ViewNamingTemplateToolTip;
            }

            return toolTip;
        }

        /// <summary>
        /// Tool tip text of the naming template override for the row
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string NamingTemplateOverridenToolTip(UltraGridRow row)
        {
            if (row is null)
            {
                throw new ArgumentNullException(DecryptString(29806));
            }

            return row.Cells[3].Text;
        }

        /// <summary>
        /// Works only on a single selection. With zero or several items selected, it shows a
        /// warning and returns.
        /// </summary>
        private void RenameListViewItemToolStripMenuItem_Click()
        {
            if (this.ultraListViewPlans.SelectedItems.Count != 1)
            {
                MessageBox.Show(DecryptString(29848), DecryptString(18004), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The collected names include the selected item's own current name, and RenameViewForm
            // receives the whole list.
            var planViewNames = new List<string>();
            // Prevent duplicate names
            foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.ultraListViewPlans.Items)
            {
                planViewNames.Add(item.Text);
            }

            Infragistics.Win.UltraWinListView.UltraListViewItem oldItem = this.ultraListViewPlans.SelectedItems[0];

            // The selected item's Tag must be PlanViewData, or this cast throws.
            PlanViewData planData = (PlanViewData)oldItem.Tag;

            var frmRename = new RenameViewForm(planData, planViewNames);
            if (frmRename.ShowDialog(this) == DialogResult.OK)
            {
                // The PlanViewData and the list item's displayed value are both updated. The
                // colours are reset to white on black, which clears any highlight the item had.
                planData.SetPlanName(frmRename.GetNewPlanName());
                oldItem.Value = planData.GetPlanName();
                oldItem.Appearance.BackColor = System.Drawing.Color.White;
                oldItem.Appearance.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Appends the separator from the creator settings, which are re-read on every call. A
        /// non-blank separator with AddSpaceBeforeAndAfterSeparator set is formatted through
        /// DecryptString(29900). A null or empty separator is replaced by DecryptString(360). Any
        /// other value is appended as it is, including a whitespace-only separator when the flag is
        /// set.
        /// </summary>
        private static void AppendViewNameSeparator(StringBuilder viewNameBuilder)
        {
            ViewCreatorDS.ViewCreatorSettingsRow settingsRow = SettingsFunctions.CreatorSettingsFilledIn();

            string viewNameSeparator = settingsRow.ViewNameSeparator;
            if (!string.IsNullOrWhiteSpace(viewNameSeparator) && settingsRow.AddSpaceBeforeAndAfterSeparator)
            {
                viewNameBuilder.Append(string.Format(DecryptString(29900), viewNameSeparator));
            }
            else
            {
                if (string.IsNullOrEmpty(viewNameSeparator))
                {
                    viewNameSeparator = DecryptString(360);
                }

                viewNameBuilder.Append(viewNameSeparator);
            }
        }
    }
}
