/*
 * Event handlers and layout code for the main form of a Revit add-in. The family list, Run button
 * and Run menu item pass their work to RunRevitCommand and AdvanceWizard. The support buttons and
 * menu item call Common.ContactSupport. Grid rows are set up so that only mapped parameters get an
 * editable drop-down. LayoutControls places each control by hand from a 6-pixel margin and runs
 * again on every resize. Shared state includes IsUpdatingControls, LastItemCheckState and
 * MadeChangesSinceLastWizardAdvance.
 */
using Autodesk.Revit.UI;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.DebugTools;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class MainForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AvailableFamilies_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // The guard stops check events that fire while the form fills its own lists from
                // sending another Revit command.
                if (!IsUpdatingControls)
                {
                    // ItemCheck fires before the checked state changes, so the new state comes
                    // from e.NewValue. It is stored with the list's current text before
                    // UpdateAvailableFamilies is requested.
                    string text = checkedListBox1.Text;
                    LastItemCheckState = new KeyValuePair<string, CheckState>(text, e.NewValue);
                    RunRevitCommand(AddInRevitCommand.UpdateAvailableFamilies);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportRevit_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Revit, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportWebsite_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Website, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The Run button and the Run menu item take the same path. Any exception from
                // AdvanceWizard is shown to the user, with this form as owner, and does not leave
                // the event handler.
                AdvanceWizard();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9312), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AdvanceWizard();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9312), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MappingGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Only rows in the child band (index 1) are treated as SharedParameterMapping objects.
            // Rows in the top band are left unchanged.
            if (e.Row.Band.Index == 1)
            {
                SharedParameterMapping sharedParameterMapping = e.Row.ListObject as SharedParameterMapping;
                if (sharedParameterMapping.IsMapped)
                {
                    e.Row.Cells[1].Style = ColumnStyle.DropDownList;
                    e.Row.Cells[1].Activation = Activation.AllowEdit;
                    // An existing UltraDropDown on the cell is reused. Otherwise a new one is
                    // created, and either way it is rebound to this row's own
                    // ReplacementFamilyParameterList.
                    UltraDropDown ultraDropDown = e.Row.Cells[1].ValueList as UltraDropDown;
                    if (ultraDropDown == null)
                    {
                        ultraDropDown = new UltraDropDown();
                    }
                    ultraDropDown.SetDataBinding(sharedParameterMapping.ReplacementFamilyParameterList, null);
                    e.Row.Cells[1].ValueList = ultraDropDown;
                    ultraDropDown.DropDownWidth = 0;
                    // The last column is stretched to fill the drop-down and headers are hidden,
                    // so the list looks like a single-column choice.
                    ultraDropDown.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                    ultraDropDown.DisplayLayout.Bands[0].ColHeadersVisible = false;
                }
                else
                {
                    // Unmapped rows go back to a plain read-only cell, so a row that stops being
                    // mapped loses its drop-down.
                    e.Row.Cells[1].Style = ColumnStyle.Default;
                    e.Row.Cells[1].Activation = Activation.NoEdit;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Setting the flag when the form is shown makes the first wizard advance act as if
                // there were pending changes.
                MadeChangesSinceLastWizardAdvance = true;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportSales_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Sales, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportSalesMenuItem_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Sales, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutControls()
        {
            try
            {
                // The statements must keep this order, because each control is placed relative to
                // controls already set. For example, the text box width uses
                // ConnectToDb3Button.Left.
                int num = 6;
                label1.Location = new Point(num, num);
                LicenseDuration_Label.Location = new Point(label1.Right + 4 * num, num);
                serverTextBox.Location = new Point(num, label1.Bottom + num);
                ConnectToDb3Button.Location = new Point(tabPage1.ClientSize.Width - ConnectToDb3Button.Width - num - num, label1.Bottom + num);
                serverTextBox.Width = ConnectToDb3Button.Left - serverTextBox.Left - num;
                panel1.Location = new Point(num, serverTextBox.Bottom + num);
                // For a client width of 800, panel1 is 400 - 6 - 3 = 391 wide. panel2 then starts
                // at 6 + 391 + 6 = 403, so its right edge at 794 leaves a 6-pixel margin.
                panel1.Size = new Size(tabPage1.ClientSize.Width / 2 - num - num / 2, tabPage1.ClientSize.Height - panel1.Top - num);
                panel2.Location = new Point(panel1.Right + num, panel1.Top);
                panel2.Size = panel1.Size;
                // Centres label3 vertically on button2. label4 below reuses this Top inside
                // panel2.
                label3.Location = new Point(num, num + button2.Height / 2 - label3.Height / 2);
                button2.Location = new Point(label3.Right + num, num);
                button3.Location = new Point(button2.Right + num, num);
                checkedListBox1.Location = new Point(num, button2.Bottom + num);
                checkedListBox1.Size = new Size(panel1.ClientSize.Width - checkedListBox1.Left - num, panel1.ClientSize.Height - checkedListBox1.Top - num);
                label4.Location = new Point(num, label3.Top);
                button4.Location = new Point(label4.Right + num, num);
                button5.Location = new Point(button4.Right + num, num);
                // button6 is right-aligned inside panel2, while buttons 4 and 5 follow label4 from
                // the left.
                button6.Location = new Point(panel2.ClientSize.Width - button6.Width - num, num);
                checkedListBox2.Location = new Point(num, button4.Bottom + num);
                checkedListBox2.Size = new Size(panel2.ClientSize.Width - checkedListBox2.Left - num, panel2.ClientSize.Height - checkedListBox2.Top - num);
                // Only Top is changed, which centres label5 vertically on comboBox1.
                label5.Top = comboBox1.Top + comboBox1.Height / 2 - label5.Height / 2;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Every resize reruns the whole layout. An exception inside it stops placement partway
            // and leaves the remaining controls where they were.
            this.LayoutControls();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
