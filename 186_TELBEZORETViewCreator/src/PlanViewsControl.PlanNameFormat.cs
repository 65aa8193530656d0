using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// User Control for plan views.
    /// </summary>
    public partial class PlanViewsControl :
        System.Windows.Forms.UserControl,
        IBaseTabPanel
    {

        #region Generators 
        /// <summary>
        /// Returns the format of the name to be given to the new plan view.
        /// </summary>
        /// <param name="prefix">
        /// The prefix of the name.
        /// </param>
        /// <param name="suffix">
        /// The suffix of the name.
        /// </param>
        /// <param name="levelName">
        /// The name of the level.
        /// </param>
        /// <param name="phaseName">
        /// The name of the phase.
        /// </param>
        /// <param name="viewTemplateName">
        /// The name of the view template.
        /// </param>
        /// <param name="comboBoxFormat1">
        /// The first ComboBox to examine.
        /// </param>
        /// <param name="comboBoxFormat2">
        /// The second ComboBox to examine.
        /// </param>
        /// <param name="comboBoxFormat3">
        /// The third ComboBox to examine.
        /// </param>
        /// <returns>
        /// The string format of the next view to create.
        /// </returns>
        private static string GetNewViewFormat(string prefix,
            string suffix, string levelName, string phaseName,
            string viewTemplateName, ComboBox comboBoxFormat1,
            ComboBox comboBoxFormat2, ComboBox comboBoxFormat3)
        {
            // Only the level name is required here, even when none of the three combo boxes picks
            // the level. Prefix, suffix, phase and template names may be null or blank, and then
            // they just drop out of the name.
            if (String.IsNullOrWhiteSpace(levelName))
            {
                throw new ArgumentNullException("levelName");
            }
            if (comboBoxFormat1 == null)
            {
                throw new ArgumentNullException("comboBoxFormat1");
            }
            if (comboBoxFormat2 == null)
            {
                throw new ArgumentNullException("comboBoxFormat2");
            }
            if (comboBoxFormat3 == null)
            {
                throw new ArgumentNullException("comboBoxFormat3");
            }

            // A separator goes in only when something non-blank is already in the builder, so the
            // name never starts or ends with one and never has two in a row. For example, prefix
            // "A", segment 1 "L1", a blank segment 2, segment 3 "New" and no suffix give "A",
            // separator, "L1", separator, "New".
            StringBuilder sbFormatBuilder = new StringBuilder();

            if (!String.IsNullOrWhiteSpace(prefix))
            {
                sbFormatBuilder.Append(prefix);
            }

            string strFormatSegment1 =
                GetNewViewFormatSegment(comboBoxFormat1, levelName,
                    phaseName, viewTemplateName);
            // A blank segment is skipped entirely. This happens when the combo box picks a phase
            // or template name that is empty for this row.
            if (!String.IsNullOrWhiteSpace(strFormatSegment1))
            {
                if (!String.IsNullOrWhiteSpace(prefix))
                {
                    AppendNameSeparator(sbFormatBuilder);
                }
                sbFormatBuilder.Append(strFormatSegment1);
            }

            string strFormatSegment2 =
                GetNewViewFormatSegment(comboBoxFormat2, levelName,
                    phaseName, viewTemplateName);
            if (!String.IsNullOrWhiteSpace(strFormatSegment2))
            {
                // Segment 2 needs a separator only if the prefix or segment 1 was written. The
                // test must stay in step with the appends above, or a leading separator appears.
                if (!String.IsNullOrWhiteSpace(prefix) ||
                    !String.IsNullOrWhiteSpace(strFormatSegment1))
                {
                    AppendNameSeparator(sbFormatBuilder);
                }
                sbFormatBuilder.Append(strFormatSegment2);
            }

            string strFormatSegment3 =
                GetNewViewFormatSegment(comboBoxFormat3,
                    levelName, phaseName, viewTemplateName);
            if (!String.IsNullOrWhiteSpace(strFormatSegment3))
            {
                // Segment 3 is checked against everything that could have been appended before it.
                if (!String.IsNullOrWhiteSpace(prefix) ||
                    !String.IsNullOrWhiteSpace(strFormatSegment1) ||
                    !String.IsNullOrWhiteSpace(strFormatSegment2))
                {
                    AppendNameSeparator(sbFormatBuilder);
                }
                sbFormatBuilder.Append(strFormatSegment3);
            }

            if (!String.IsNullOrWhiteSpace(suffix))
            {
                // The suffix is separated from whatever came before it. If prefix and all segments
                // are blank, the name is the suffix alone.
                if (!String.IsNullOrWhiteSpace(prefix) ||
                    !String.IsNullOrWhiteSpace(strFormatSegment1) ||
                    !String.IsNullOrWhiteSpace(strFormatSegment2) ||
                    !String.IsNullOrWhiteSpace(strFormatSegment3))
                {
                    AppendNameSeparator(sbFormatBuilder);
                }
                sbFormatBuilder.Append(suffix);
            }

            return sbFormatBuilder.ToString();
        }

        /// <summary>
        /// Returns the segment of the format of the name to be given to the
        /// new plan view.
        /// </summary>
        /// <param name="comboBoxFormat">
        /// The ComboBox to examine.
        /// </param>
        /// <param name="levelName">
        /// The name of the level.
        /// </param>
        /// <param name="phaseName">
        /// The name of the phase.
        /// </param>
        /// <param name="viewTemplateName">
        /// The name of the view template.
        /// </param>
        /// <returns>
        /// The name segment selected in the ComboBox.
        /// </returns>
        private static string GetNewViewFormatSegment(ComboBox comboBoxFormat,
            string levelName, string phaseName, string viewTemplateName)
        {
            if (comboBoxFormat == null)
            {
                throw new ArgumentNullException("comboBoxFormat");
            }

            string strFormatSegment = String.Empty;

            // A combo box with no selection, or with a key that is not one of the three handled
            // formats, reaches the default branch and throws. Every format combo box must
            // therefore hold a valid selection before names are built.
            switch (GetSelectedFormat(comboBoxFormat))
            {
                case PlanViewNameFormat.Level:
                    strFormatSegment = levelName;
                    break;
                case PlanViewNameFormat.Phase:
                    strFormatSegment = phaseName;
                    break;
                case PlanViewNameFormat.ViewTemplate:
                    strFormatSegment = viewTemplateName;
                    break;
                default:
                    throw new Exception("Invalid element format. You should " +
                        "never see this exception.");
            }

            return strFormatSegment;
        }

        /// <summary>
        /// Returns the selected plan view name format in the specified
        /// ComboBox.
        /// </summary>
        /// <param name="comboBox">
        /// The ComboBox to examine.
        /// </param>
        /// <returns>
        /// The selected plan view name format.
        /// </returns>
        private static PlanViewNameFormat GetSelectedFormat(ComboBox comboBox)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException("comboBox");
            }

            PlanViewNameFormat locNameFormat = PlanViewNameFormat.Invalid;

            // Anything other than a DictionaryEntry, including no selection (null), leaves the
            // result Invalid. The cast of the key assumes every entry in these combo boxes is
            // keyed by a PlanViewNameFormat; any other key type throws here.
            if (comboBox.SelectedItem is DictionaryEntry)
            {
                locNameFormat =
                    (PlanViewNameFormat)((DictionaryEntry)comboBox.SelectedItem).Key;
            }

            return locNameFormat;
        }

        /// <summary>
        /// Returns the discipline selection of the specified ComboBox.
        /// </summary>
        /// <param name="sender">
        /// The ComboBox to examine.
        /// </param>
        /// <param name="isNone">
        /// Whether no discipline is selected.
        /// </param>
        /// <returns>
        /// The discipline selection of the specified ComboBox.
        /// </returns>
        private ViewDiscipline? GetViewDiscipline(ComboBox sender,
            out bool isNone)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            // The defaults mean "none": a null result with isNone true. They stay that way unless
            // the selected entry's key really is a ViewDiscipline. A "none" entry keyed by
            // something else therefore reads the same as no selection.
            ViewDiscipline? locFormat = null;
            isNone = true;

            if (sender.SelectedItem is DictionaryEntry)
            {
                DictionaryEntry locEntry =
                        (DictionaryEntry)sender.SelectedItem;
                if (locEntry.Key is ViewDiscipline)
                {
                    locFormat = (ViewDiscipline)locEntry.Key;
                    isNone = false;
                }
            }

            return locFormat;
        }

        /// <summary>
        /// Returns the collection of view type selections from the specified
        /// combo box.
        /// </summary>
        /// <param name="sender">
        /// The combo box to examine.
        /// </param>
        /// <param name="isNone">
        /// Whether the combo box is "none".
        /// </param>
        /// <returns>
        /// The view type selections of the specified combo box.
        /// </returns>
        private List<ViewType> GetAccelViewType(ComboBox sender,
            out bool isNone)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            // Same rule as the discipline reader: only an entry keyed by a List<ViewType> clears
            // isNone. Every other entry returns null. Callers must check isNone or null before
            // using the list.
            List<ViewType> locFormat = null;
            isNone = true;

            if (sender.SelectedItem is DictionaryEntry)
            {
                DictionaryEntry locEntry =
                        (DictionaryEntry)sender.SelectedItem;
                if (locEntry.Key is List<ViewType>)
                {
                    locFormat = locEntry.Key as List<ViewType>;
                    isNone = false;
                }
            }

            return locFormat;
        }

        #endregion

        #region  GetPlanViewCreationData helpers
        #region Level & View Processing
        /// <summary>
        /// Adds a plan entry to the plan list for every combination of the
        /// selected levels, views and phases.
        /// </summary>
        /// <param name="dataSetDS">
        /// ViewCreatorDS
        /// Current Controller Data Source
        /// </param>
        /// <param name="doc">Document</param>
        private void AddSelectedPlanViews(
            ViewCreatorDS dataSetDS,
            Document doc)
        {
            // VALIDATE
            if (dataSetDS == null)
            {
                throw new ArgumentNullException("dataSetDS");
            }
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // This is checked before anything is added to the list. If it fails, nothing is listed
            // and the summary dialogs below are never shown.
            if (false == DetermineDatagridSelected())
            {
                TaskDialog.Show(
                    "Required Option Not Set",
                    "Please select an option for both Levels and Views.");
                return;
            }

            var locSummaryInfo = new StringBuilder();

            // Hold on to these values in case the user goes back and forth
            // among the levels.
            bool blnSomeLevelSelected = false;
            // These flags are set only inside the loops. A view is marked selected only when some
            // level is selected, and a phase only when some level and view are. So with no level
            // ticked, all three flags stay false.
            bool blnSomeViewSelected = false;
            bool blnSomePhaseSelected = false;

            var creationPrefix = this.PlanCreatNamePrefix();
            var creationSufix = this.PlanCreatNameSufix();
            // Hidden rows are skipped even when ticked, so a filtered-out row never produces a
            // view. The number of candidate names is levels × views × phases; for example, 2
            // ticked levels, 3 views and 1 phase give 6 candidates.
            foreach (UltraGridRow gridRow1 in FDLGBOEMDDIIIBCBKCCFNDDMMMPOFJOJDKPB.Rows)
            {
                if (gridRow1.Hidden
                    || gridRow1.Cells[0].GetBooleanValue() == false)
                {
                    continue;
                }
                blnSomeLevelSelected = true;

                // Now, look at all of the selected view rows.
                foreach (UltraGridRow gridRow2 in FCOKFILNOEJMEPMJHCAMHNNIHALNJIKEAGAB.Rows)
                {
                    if (gridRow2.Hidden
                        || gridRow2.Cells[0].GetBooleanValue() == false)
                    {
                        continue;
                    }
                    blnSomeViewSelected = true;

                    foreach (UltraGridRow gridRow3 in CJDJPEHFMBCBPHNAOHNMOPDGCLFJDHICDNJO.Rows)
                    {
                        if (gridRow3.Hidden
                            || gridRow3.Cells[0].GetBooleanValue() == false)
                        {
                            continue;
                        }
                        blnSomePhaseSelected = true;

                        // First, determine the underlying DataTable objects.
                        Level locLevel =
                            gridRow1.GetElementFromRow<Level>(1, doc) as
                                Level;
                        string strLevelName =
                            GetGridRowName(gridRow1);

                        View locTemplate =
                            gridRow2.GetElementFromRow<View>(1, doc) as
                                View;
                        // The template name stays empty unless a template or an accelerator row
                        // supplies one. An empty name then drops out of the generated name.
                        string strTemplateName = String.Empty;

                        Autodesk.Revit.DB.Phase locPhase =
                            gridRow3.GetElementFromRow<Autodesk.Revit.DB.Phase>(1, doc) as
                                Phase;
                        string locPhaseName =
                            PhaseFunctions.GetPhaseName(locPhase, dataSetDS);

                        // Now, for every combination of Level and View
                        // object (which are not already present in the
                        // ListView) create a new ListViewItem.

                        ViewType locViewType = ViewType.FloorPlan;
                        // A row with a real view template decides the view type from the template.
                        // Otherwise the row is treated as an accelerator row, and its type comes
                        // from the number in cell 1.
                        if (locTemplate != null)
                        {
                            if (locTemplate.Discipline ==
                                ViewDiscipline.Structural)
                            {
                                // Structural views are created as
                                // structural (engineering) plans.
                                locViewType = ViewType.EngineeringPlan;
                            }
                            else
                            {
                                // Just add what the user selected in ViewType.
                                locViewType = locTemplate.ViewType;
                            }

                            strTemplateName =
                                GetGridRowName(gridRow2);
                        }
                        else
                        {
                            // Find out what the ViewType for the selected
                            // accelerator row is.
                            int? n = GetGridRowNumber(gridRow2);
                            // If cell 1 is not an integer, or its number has no entry in the view
                            // type dictionary, the type stays FloorPlan.
                            if (n != null)
                            {
                                if (ViewFunctions.GetViewTypeDictionary().ContainsKey((int)n))
                                {
                                    locViewType = ViewFunctions.GetViewTypeDictionary()[(int)n];
                                }
                            }
                            // Use the view template name of the row, if any.
                            string gridRow2ViewTemplateName = GetAccelViewTemplateName(gridRow2);
                            if (false == String.IsNullOrWhiteSpace(gridRow2ViewTemplateName))
                            {
                                strTemplateName = gridRow2ViewTemplateName;
                            }
                        }

                        // The three format combo boxes are passed in fixed order. That order is
                        // the order of the segments in the name.
                        string strNewPlanViewName =
                            PlanViewsControl.GetNewViewFormat(
                                creationPrefix, creationSufix,
                                strLevelName, locPhaseName,
                                strTemplateName, FOHODINJOLLEKGOAJEDOBKODCEJKNAOIIDNI,
                                GKOIHPLCDPOMPFFLPKFAMMJOCCAFICNHNAIN, OFKDKMLKOFHDGKKHBIPFMALJFGKBKEHAOBLO);

                        var locTmpPlanViewData = new PlanViewData(
                            locLevel, locPhase, locTemplate, locViewType,
                            strNewPlanViewName);

                        // A combination already in the list is not added again; its abbreviated
                        // name goes into the skipped summary instead. Whether two entries count as
                        // equal depends on ContainsItem and PlanViewData, not on the display text.
                        if (!JILAADGMHPDBGEGOHIPOLHNELOAMPDNAOANL.Items.ContainsItem(locTmpPlanViewData))
                        {
                            var locItem = new UltraListViewItem
                            {
                                Tag = locTmpPlanViewData,
                                Value = strNewPlanViewName
                            };

                            // An item is still added when a matching view already exists in the
                            // document. It is only shown in red on white so the clash is visible
                            // before creation.
                            if (ViewFunctions.SearchViewStandard(locTmpPlanViewData.GetNameAbbr(), locViewType, doc))
                            {
                                locItem.Appearance.BackColor = Color.Red;
                                locItem.Appearance.ForeColor = Color.White;
                            }

                            JILAADGMHPDBGEGOHIPOLHNELOAMPDNAOANL.Items.Add(locItem);
                        }
                        else // Don't add a duplicate.
                        {
                            locSummaryInfo.AppendLine(
                                locTmpPlanViewData.GetNameAbbr());
                        }

                    }
                    // end for phases
                }
                // end for views
            }
            // end for levels

            // Provide a message box for any combinations the user didn't have.
            if (!blnSomeLevelSelected || !blnSomeViewSelected ||
                !blnSomePhaseSelected)
            {
                TaskDialog.Show(
                    "Required Option Not Set",
                    "Please select at least one option from " +
                    "Levels, Views, and Phases.");
            }

            // This lists only the combinations that were already in the plan list.
            if (locSummaryInfo.Length > 0)
            {
                new TaskDialog("Skipped already existing plans")
                {
                    MainInstruction = "The following plans already exist and will be skipped:",
                    MainContent = locSummaryInfo.ToString()
                }.Show();
            }
        }

        #endregion
        #region PlanCreationList

        /// <summary>
        /// Removes the selected plans from the plan list.
        /// </summary>
        private void RemoveSelectedPlans()
        {
            // The selection is copied into a list first, because removing items while iterating
            // SelectedItems itself would change that collection during the loop.
            var locItems = JILAADGMHPDBGEGOHIPOLHNELOAMPDNAOANL.SelectedItems.OfType<UltraListViewItem>()
                .ToList();
            if (locItems.Count == 0)
            {
                MessageBox.Show(
                    "Please select one or more plans to remove.",
                    "Information", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);

                return;
            }

            DialogResult locResult = MessageBox.Show(
                "This will permanently remove the selected plans.", "Question",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Anything but Yes, including closing the dialog, leaves the list unchanged.
            if (locResult != DialogResult.Yes)
            {
                return;
            }

            foreach (UltraListViewItem locItem in locItems)
            {
                JILAADGMHPDBGEGOHIPOLHNELOAMPDNAOANL.Items.Remove(locItem);
            }
        }

        #endregion Plan Creation List
        #region getset Level/View/Phase Methods
        /// <summary>
        /// Returns the number in the second cell of the grid row.
        /// </summary>
        /// <param name="gridRow">
        /// UltraGridRow
        /// Current Grid Row
        /// </param>
        /// <returns>
        /// The number, or null if the cell holds no number.
        /// </returns>
        private int? GetGridRowNumber(UltraGridRow gridRow)
        {
            if (gridRow == null)
            {
                throw new ArgumentNullException("gridRow");
            }

            int? locElevation = null;
            
            // Cell 1 is read as display text. Blank or non-integer text, such as a decimal, gives
            // null rather than an exception.
            string locStrElevation = gridRow.Cells[1].Text;
            int locIntElevation = -1;
            if (Int32.TryParse(locStrElevation, out locIntElevation))
            {
                locElevation = locIntElevation;
            }
            
            return locElevation;
        }
        #endregion

        #region  grdLevel Event Handlers
        /// <summary>
        /// Sets the checked state of all rows of the grid.
        /// </summary>
        /// <param name="gridCtrl">
        /// UltraGrid
        /// The active Grid Control
        /// </param>
        /// <param name="checkedState">
        /// bool
        /// True turns all Items to true
        /// False turns all Items to false
        /// </param>
        private void SetAllRowsChecked(UltraGrid gridCtrl, bool checkedState)
        {
            if (gridCtrl == null)
            {
                throw new ArgumentNullException("gridCtrl");
            }

            // The grid's DataSource must be a DataTable, or the cast throws. Every row of the
            // table is set, including rows hidden in the grid, and column 0 is assumed to be the
            // checked flag.
            foreach (DataRow locRow in
                ((DataTable)gridCtrl.DataSource).Rows)
            {
                locRow[0] = checkedState;
            }
        }

        /// <summary>
        /// Sets the checked state of the rows of the selected cells.
        /// </summary>
        /// <param name="gridCtrl">
        /// UltraGrid
        /// The active Grid Control
        /// </param>
        /// <param name="checkedState">
        /// bool
        /// the state of the currently selected Item
        /// </param>
        private void SetSelectedRowsChecked(UltraGrid gridCtrl, bool checkedState)
        {
            if (gridCtrl == null)
            {
                throw new ArgumentNullException("gridCtrl");
            }

            // The checked state is held in column 0 of the data row.
            foreach (UltraGridCell locCell in gridCtrl.Selected.Cells)
            {
                ((DataRowView)locCell.Row.ListObject).Row[0] = checkedState;
            }
        }

        #endregion  grdLevel Event Handlers

        #region txtPlanCreationPrefix Event Handlers
        /// <summary>
        /// Clears the prompt text when the prefix text box is entered.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void txtPlanCreationPrefix_Enter(object sender, EventArgs e)
        {
            try
            {
                // The comparison is exact and case-sensitive. Text that only resembles the prompt
                // is kept, but text equal to the prompt is cleared as if it were the prompt.
                if (GJBFLPLNBCEFODNDIGEIMJKKNKDNCFKPPPMA.Text.Equals(Refresher.PROMPT_PREFIX,
                    StringComparison.InvariantCulture))
                {
                    GJBFLPLNBCEFODNDIGEIMJKKNKDNCFKPPPMA.Text = string.Empty;
                    GJBFLPLNBCEFODNDIGEIMJKKNKDNCFKPPPMA.ForeColor = KBAHEDNLIELHHMBHNNLEMGPBFJCEEGLCLNKC;
                }
            }
            catch
            {
                // We can dismiss any errors that happen in txtPlanCreationPrefix_Enter.
            }
        }

        /// <summary>
        /// Restores the prompt text when the prefix text box is left empty.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void txtPlanCreationPrefix_Leave(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only input counts as empty and is replaced by the prompt. That is why
                // the prefix never reaches the name as whitespace alone.
                if (string.IsNullOrWhiteSpace(GJBFLPLNBCEFODNDIGEIMJKKNKDNCFKPPPMA.Text))
                {
                    GJBFLPLNBCEFODNDIGEIMJKKNKDNCFKPPPMA.Text = Refresher.PROMPT_PREFIX;
                    GJBFLPLNBCEFODNDIGEIMJKKNKDNCFKPPPMA.ForeColor = ADELDPKKIDHHHFMHFBFLAEKANEEJLHNHDMIF;
                }
            }
            catch
            {
                // We can dismiss any errors that happen in txtPlanCreationPrefix_Leave.
            }
        }

        #endregion

        #region txtPlanCreationSuffix Event Handlers

        /// <summary>
        /// Clears the prompt text when the suffix text box is entered.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void txtPlanCreationSuffix_Enter(object sender, EventArgs e)
        {
            try
            {
                // The suffix box follows the same prompt rules as the prefix box, with its own
                // prompt text.
                if (FLIPLOMAPOLPJAPNBKDOLGCAEOFKFCOMOPBB.Text.Equals(
                    Refresher.PROMPT_SUFFIX, StringComparison.InvariantCulture))
                {
                    FLIPLOMAPOLPJAPNBKDOLGCAEOFKFCOMOPBB.Text = string.Empty;
                    FLIPLOMAPOLPJAPNBKDOLGCAEOFKFCOMOPBB.ForeColor = KBAHEDNLIELHHMBHNNLEMGPBFJCEEGLCLNKC;
                }
            }
            catch
            {
                // We can dismiss any errors that happen in txtPlanCreationSuffix_Enter.
            }
        }

        /// <summary>
        /// Restores the prompt text when the suffix text box is left empty.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void txtPlanCreationSuffix_Leave(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only input is replaced by the suffix prompt, with the prompt colour.
                if (string.IsNullOrWhiteSpace(
                    FLIPLOMAPOLPJAPNBKDOLGCAEOFKFCOMOPBB.Text))
                {
                    FLIPLOMAPOLPJAPNBKDOLGCAEOFKFCOMOPBB.Text = Refresher.PROMPT_SUFFIX;
                    FLIPLOMAPOLPJAPNBKDOLGCAEOFKFCOMOPBB.ForeColor = ADELDPKKIDHHHFMHFBFLAEKANEEJLHNHDMIF;
                }
            }
            catch
            {
                // We can dismiss any errors that happen in txtPlanCreationSuffix_Leave.
            }
        }
        #endregion

        #region cmboBoxFormat Event Handlers
        /// <summary>
        /// Passes the selection of the first format combo box on to the others.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void cmbBoxFormat1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The guard skips propagation while the flag is set. The unboxing of SelectedItem
                // throws when nothing is selected; that exception is caught below and shown to the
                // user.
                if (!this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK)
                {
                    DictionaryEntry locEntry =
                        (DictionaryEntry)
                        FOHODINJOLLEKGOAJEDOBKODCEJKNAOIIDNI.SelectedItem;
                    // Changing the other boxes raises their own SelectedIndexChanged handlers,
                    // which push back to this box and the third one. Whether this settles depends
                    // on RaiseIndexChangedOnOthers.
                    RaiseIndexChangedOnOthers(GKOIHPLCDPOMPFFLPKFAMMJOCCAFICNHNAIN, locEntry);
                    RaiseIndexChangedOnOthers(OFKDKMLKOFHDGKKHBIPFMALJFGKBKEHAOBLO, locEntry);
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex,
                    "Error loading format 1 combo box SelectedItemChanged event.",
                    this);
            }
        }

        /// <summary>
        /// Passes the selection of the second format combo box on to the others.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void cmbBoxFormat2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK)
                {
                    DictionaryEntry locEntry =
                        (DictionaryEntry)
                        GKOIHPLCDPOMPFFLPKFAMMJOCCAFICNHNAIN.SelectedItem;
                    // Boxes 1 and 3 get the entry picked in box 2.
                    RaiseIndexChangedOnOthers(FOHODINJOLLEKGOAJEDOBKODCEJKNAOIIDNI, locEntry);
                    RaiseIndexChangedOnOthers(OFKDKMLKOFHDGKKHBIPFMALJFGKBKEHAOBLO, locEntry);
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex,
                    "Error loading format 2 combo box SelectedItemChanged event.",
                    this);
            }
        }

        /// <summary>
        /// Passes the selection of the third format combo box on to the others.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void cmbBoxFormat3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK)
                {
                    DictionaryEntry locEntry =
                        (DictionaryEntry)
                        OFKDKMLKOFHDGKKHBIPFMALJFGKBKEHAOBLO.SelectedItem;
                    // Boxes 1 and 2 get the entry picked in box 3.
                    RaiseIndexChangedOnOthers(FOHODINJOLLEKGOAJEDOBKODCEJKNAOIIDNI, locEntry);
                    RaiseIndexChangedOnOthers(GKOIHPLCDPOMPFFLPKFAMMJOCCAFICNHNAIN, locEntry);
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex,
                    "Error loading format 3 combo box SelectedItemChanged event.",
                    this);
            }
        }
        #endregion cmboBoxFormat Event Handler

        #region DataGridViewLevel Control Events
        /// <summary>
        /// Refreshes the level when its elevation cell has been edited.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// CellEventArgs
        /// Event Arguments
        /// </param>
        private void grdLevel_AfterCellUpdate(
            object sender, CellEventArgs e)
        {
            try
            {
                if (!this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK)
                {
                    // ElevationEntry Editing
                    if (e.Cell.Column.Index == 3)
                    {
                        // The row is looked up by the edited cell's row index in the level grid.
                        int? locElev = FDLGBOEMDDIIIBCBKCCFNDDMMMPOFJOJDKPB.Rows[e.Cell.Row.Index]
                            .GetCellIntValue(1);
                        if (locElev != null)
                        {
                            RefreshLevelElevation(Common.GetRevitDocument(), e.Cell);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex,
                    "Error loading Level cell Edit Done event.", this);
            }
        }
        #endregion  DataGridViewLevel Control Events

        #region Command Buttons
        /// <summary>
        /// Creates the listed plans.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void btnCreatePlans_Click(
            object sender, EventArgs e)
        {
            try
            {
                // Disable the Revit drop down box while processing.
                MainForm.CurrentMainForm().EnableRevit360DropDownBox(false);
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Process the user's request.
                NEEKMDKJFAADLMLHBDJIACHMIAJKOCPPKAKE.Visible = true;

                // The list is cleared only when creation returns without throwing. After a failure
                // the listed plans stay, so the user can try again.
                this.CreatePlanViews(
                    Common.ViewCreatorDS, Common.GetRevitDocument());

                this.JILAADGMHPDBGEGOHIPOLHNELOAMPDNAOANL.Items.Clear();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex,
                    "Error loading add plans button click event.", this);
            }
            finally
            {
                // The finally block always restores the progress control, the cursor and the
                // drop-down box, even when creation throws.
                NEEKMDKJFAADLMLHBDJIACHMIAJKOCPPKAKE.Visible = false;

                Cursor.Current = Cursors.Default;
                Cursor.Show();
                // Activate the Revit drop down box again.
                MainForm.CurrentMainForm().EnableRevit360DropDownBox(true);
            }
        }
        #endregion

        #region Refresh Buttons

        /// <summary>
        /// Reloads the data of the panel.
        /// </summary>
        /// <param name="sender">
        /// Object(unused)
        /// Unused Parameter
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// Event Arguments
        /// </param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK)
                {
                    // Refresh is ignored while the guard flag is set.
                    this.RefreshViewCreatorData(
                        Common.ViewCreatorDS, Common.GetRevitDocument());
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex,
                    "Error loading refresh Button Click Event", this);
            }
        }
        #endregion  Refresh Buttons

        #endregion
    }
}
