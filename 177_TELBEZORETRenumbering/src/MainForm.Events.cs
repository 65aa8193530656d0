/*
 * Handles the renumbering form's UI events. Each renumber button checks its required input and, if
 * that passes, hands a command value to ExecuteCommand; any exception from that call goes to
 * Common.ManageGeneralException with the form as owner. Prefix and suffix text boxes enable their
 * paired check boxes only while they hold text, and uncheck them when the text is blank. Key-down
 * handlers send key events from inputs to HandleEnterKey, most of them with the renumber button of
 * their group. Tab changes move focus to a suitable input, and a key-press filter blocks three
 * characters in numeric fields.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.Renumbering
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Renumbers detail numbers, but only once a start value has been typed.
        /// </summary>
        private void detailRenumberButton_Click(object c, EventArgs o)
        {
            // A blank or whitespace-only start value shows a dialog and returns before any command
            // runs, so ExecuteCommand never sees an empty start.
            if (string.IsNullOrWhiteSpace(detailStartTextBox.Text))
            {
                TaskDialog.Show(EncryptedStrings.Store.Get(10360), EncryptedStrings.Store.Get(10398));
                return;
            }

            try
            {
                ExecuteCommand(AddInRevitCommand.RenumberDetailNumber);
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10532), this);
            }
        }

        /// <summary>
        /// Keeps the first prefix check box in step with its text box; the other prefix and suffix
        /// handlers below follow the same pattern for their own pairs.
        /// </summary>
        private void prefixTextBox1_TextChanged(object c, EventArgs o)
        {
            try
            {
                // Enabling depends on raw length, but unchecking depends on whitespace, so a text
                // of two spaces (length 2) leaves the box enabled yet forces it unchecked.
                prefixCheckBox1.Enabled =
                    prefixTextBox1.Text.Length > 0;
                if (string.IsNullOrWhiteSpace(prefixTextBox1.Text))
                {
                    prefixCheckBox1.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10572), this);
            }
        }

        private void prefixTextBox2_TextChanged(object c, EventArgs o)
        {
            try
            {
                prefixCheckBox2.Enabled =
                    prefixTextBox2.Text.Length > 0;
                if (string.IsNullOrWhiteSpace(prefixTextBox2.Text))
                {
                    prefixCheckBox2.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10626), this);
            }
        }

        private void prefixTextBox3_TextChanged(object c, EventArgs o)
        {
            try
            {
                prefixCheckBox3.Enabled =
                    prefixTextBox3.Text.Length > 0;
                if (string.IsNullOrWhiteSpace(prefixTextBox3.Text))
                {
                    prefixCheckBox3.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10680), this);
            }
        }

        /// <summary>
        /// Both option controls refresh the shared option state through RefreshOptions, and both
        /// report failures under the same message key.
        /// </summary>
        private void optionControl1_Changed(object c, EventArgs o)
        {
            try
            {
                RefreshOptions();
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10736), this);
            }
        }


        private void optionControl2_Changed(object c, EventArgs o)
        {
            try
            {
                RefreshOptions();
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10736), this);
            }
        }

        /// <summary>
        /// Renumbers doors; the text check applies only when the custom-value check box is ticked,
        /// so with it unticked an empty custom value passes.
        /// </summary>
        private void doorRenumberButton_Click(object c, EventArgs o)
        {
            if (doorCustomValueCheckBox.Checked && string.IsNullOrWhiteSpace(doorCustomValueTextBox.Text))
            {
                TaskDialog.Show(EncryptedStrings.Store.Get(10802), EncryptedStrings.Store.Get(10850));
                return;
            }

            try
            {
                ExecuteCommand(AddInRevitCommand.RenumberDoor);
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10922), this);
            }
        }

        private void doorPrefixTextBox_TextChanged(object c, EventArgs o)
        {
            try
            {
                doorPrefixCheckBox.Enabled =
                    doorPrefixTextBox.Text.Length > 0;
                if (string.IsNullOrWhiteSpace(doorPrefixTextBox.Text))
                {
                    doorPrefixCheckBox.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10960), this);
            }
        }

        private void doorSuffixTextBox_TextChanged(object c, EventArgs o)
        {
            try
            {
                doorSuffixCheckBox.Enabled =
                    doorSuffixTextBox.Text.Length > 0;
                if (string.IsNullOrWhiteSpace(doorSuffixTextBox.Text))
                {
                    doorSuffixCheckBox.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(11014), this);
            }
        }

        /// <summary>
        /// Grid renumbering uses the same empty-start check and the same dialog strings as detail
        /// and element renumbering.
        /// </summary>
        private void gridRenumberButton_Click(object c, EventArgs o)
        {
            if (string.IsNullOrWhiteSpace(gridStartTextBox.Text))
            {
                TaskDialog.Show(EncryptedStrings.Store.Get(10360), EncryptedStrings.Store.Get(10398));
                return;
            }

            try
            {
                ExecuteCommand(AddInRevitCommand.RenumberGrid);
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(11072), this);
            }
        }


        /// <summary>
        /// The grid prefix and suffix handlers report errors under one shared message key.
        /// </summary>
        private void gridPrefixTextBox_TextChanged(object c, EventArgs o)
        {
            try
            {
                gridPrefixCheckBox.Enabled =
                    gridPrefixTextBox.Text.Length > 0;
                if (string.IsNullOrWhiteSpace(gridPrefixTextBox.Text))
                {
                    gridPrefixCheckBox.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(11108), this);
            }
        }


        private void gridSuffixTextBox_TextChanged(object c, EventArgs o)
        {
            try
            {
                gridSuffixCheckBox.Enabled =
                    gridSuffixTextBox.Text.Length > 0;
                if (string.IsNullOrWhiteSpace(gridSuffixTextBox.Text))
                {
                    gridSuffixCheckBox.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(11108), this);
            }
        }


        /// <summary>
        /// Moves focus to a sensible input whenever the user switches tabs.
        /// </summary>
        private void mainTabControl_SelectedIndexChanged(object c, EventArgs o)
        {
            try
            {
                // The selected tab's caption is compared to a stored string; on a match the door
                // custom-value box gets focus when it is enabled, otherwise the door start input
                // does.
                if (mainTabControl.SelectedTab.Text.Equals(EncryptedStrings.Store.Get(11162)))
                {
                    if (doorCustomValueTextBox.Enabled)
                    {
                        doorCustomValueTextBox.Focus();
                    }
                    else
                    {
                        doorStartInput.Focus();
                    }
                }
                else
                {
                    // For any other tab, the direct child controls are sorted by TabIndex and the
                    // first TextBox among them is focused; nested controls are not searched, and
                    // OrderBy is stable, so equal TabIndex values keep collection order.
                    foreach (Control con in mainTabControl.SelectedTab.Controls.Cast<Control>().OrderBy(x => x.TabIndex))
                    {
                        if (con is System.Windows.Forms.TextBox)
                        {
                            con.Focus();
                            break;
                        }
                    }
                }
            }
            catch { }
        }


        private void elementRenumberButton_Click(object c, EventArgs o)
        {
            if (string.IsNullOrWhiteSpace(elementStartTextBox.Text))
            {
                TaskDialog.Show(EncryptedStrings.Store.Get(10360), EncryptedStrings.Store.Get(10398));
                return;
            }

            try
            {
                ExecuteCommand(AddInRevitCommand.RenumberingElement);
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(11176), this);
            }
        }


        /// <summary>
        /// Area renumbering runs with no input check before the command.
        /// </summary>
        private void areaRenumberButton_Click(object c, EventArgs o)
        {
            try
            {
                ExecuteCommand(AddInRevitCommand.RenumberArea);
            }
            catch (Exception ex)
            {
                Common.ManageGeneralException(ex, EncryptedStrings.Store.Get(10496), this);
            }
        }


        /// <summary>
        /// Both menu items open the same support dialog and differ only in the support type they
        /// pass.
        /// </summary>
        private void reportIssueMenuItem_Click(object c, EventArgs o)
        {
            Common.ShowContactSupport(TELBEZOSupportType.Issue, this);
        }

        private void requestFeatureMenuItem_Click(object c, EventArgs o)
        {
            Common.ShowContactSupport(TELBEZOSupportType.Feature, this);
        }


        /// <summary>
        /// Suppresses the characters with codes 44, 45 and 46 (comma, hyphen-minus and period), so
        /// numeric fields wired to this handler accept no separators or sign; every other key
        /// passes through.
        /// </summary>
        private void NumericInput_KeyPress(object c, KeyPressEventArgs o)
        {
            if (Convert.ToInt32(o.KeyChar) == 44 || Convert.ToInt32(o.KeyChar) == 45 || Convert.ToInt32(o.KeyChar) == 46)
            {
                o.Handled = true;
            }
        }


        /// <summary>
        /// Runs on leaving the start control; the initial 1 is always replaced by the TryParse
        /// result.
        /// </summary>
        private void startNumericUpDown_Leave(object c, EventArgs o)
        {
            int value = 1;

            // The decimal Value is formatted as text and parsed as int, so any value whose text
            // has a fractional part (such as 3.5) or lies outside int range fails; the user sees a
            // message and focus returns to the control.
            if (!int.TryParse(startNumericUpDown.Value.ToString(), out value))
            {
                MessageBox.Show(EncryptedStrings.Store.Get(11218));
                startNumericUpDown.Focus();
            }
        }


        /// <summary>
        /// The key-down handlers from here through sharedInput_KeyDown1 tie the first group's
        /// inputs to renumberButton1.
        /// </summary>
        private void startInput1_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(startInput1, renumberButton1, o);
        }

        private void incrementInput1_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(incrementInput1, renumberButton1, o);
        }

        private void prefixTextBox1_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(prefixTextBox1, renumberButton1, o);
        }

        private void prefixCheckBox1_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(prefixCheckBox1, renumberButton1, o);
        }


        /// <summary>
        /// Each check box's key handler passes the renumber button of its own group: box 2 pairs
        /// with button 2, box 3 with button 3.
        /// </summary>
        private void prefixCheckBox2_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(prefixCheckBox2, renumberButton2, o);
        }


        private void prefixCheckBox3_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(prefixCheckBox3, renumberButton3, o);
        }

        /// <summary>
        /// The same sharedInput is wired to different buttons through separate handlers, so the
        /// button used depends on which handler the input's event is attached to.
        /// </summary>
        private void sharedInput_KeyDown1(object c, KeyEventArgs o)
        {
            HandleEnterKey(sharedInput, renumberButton1, o);
        }

        /// <summary>
        /// The second group's start, increment, prefix and shared-input handlers all pass
        /// renumberButton2.
        /// </summary>
        private void startInput2_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(startInput2, renumberButton2, o);
        }

        private void incrementInput2_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(incrementInput2, renumberButton2, o);
        }

        private void prefixTextBox2_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(prefixTextBox2, renumberButton2, o);
        }

        private void sharedInput_KeyDown2(object c, KeyEventArgs o)
        {
            HandleEnterKey(sharedInput, renumberButton2, o);
        }


        /// <summary>
        /// This and the following handlers call the two-argument HandleEnterKey overload, which is
        /// given no button.
        /// </summary>
        private void doorCustomValueTextBox_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(doorCustomValueTextBox, o);
        }


        /// <summary>
        /// Several numbered handlers pass the same input, either doorStartInput or standaloneInput,
        /// to the same overload; they differ only in which event is wired to them.
        /// </summary>
        private void doorStartInput_KeyDown1(object c, KeyEventArgs o)
        {
            HandleEnterKey(doorStartInput, o);
        }

        private void doorStartInput_KeyDown2(object c, KeyEventArgs o)
        {
            HandleEnterKey(doorStartInput, o);
        }


        private void standaloneInput_KeyDown1(object c, KeyEventArgs o)
        {
            HandleEnterKey(standaloneInput, o);
        }

        private void standaloneInput_KeyDown2(object c, KeyEventArgs o)
        {
            HandleEnterKey(standaloneInput, o);
        }

        private void standaloneInput_KeyDown3(object c, KeyEventArgs o)
        {
            HandleEnterKey(standaloneInput, o);
        }


        private void doorStartInput_KeyDown3(object c, KeyEventArgs o)
        {
            HandleEnterKey(doorStartInput, o);
        }


        /// <summary>
        /// From here on the door inputs use the overload that also takes doorRenumberButton, unlike
        /// the earlier doorStartInput handlers.
        /// </summary>
        private void doorStartInput_KeyDown4(object c, KeyEventArgs o)
        {
            HandleEnterKey(doorStartInput, doorRenumberButton, o);
        }

        private void doorPrefixTextBox_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(doorPrefixTextBox, doorRenumberButton, o);
        }


        private void doorExtraInput_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(doorExtraInput, doorRenumberButton, o);
        }

        /// <summary>
        /// The grid start, increment and prefix inputs all pass gridRenumberButton.
        /// </summary>
        private void gridStartTextBox_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(gridStartTextBox, gridRenumberButton, o);
        }

        private void gridIncrementInput_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(gridIncrementInput, gridRenumberButton, o);
        }

        private void gridPrefixTextBox_KeyDown(object c, KeyEventArgs o)
        {
            HandleEnterKey(gridPrefixTextBox, gridRenumberButton, o);
        }

    }
}
