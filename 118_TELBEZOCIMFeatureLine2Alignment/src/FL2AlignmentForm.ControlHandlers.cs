/*
 * Event handlers and list fillers for a Windows Forms dialog that works on a Civil 3D drawing.
 * Four combo boxes are filled with style names read through the form's civilDocument and
 * transaction fields, and their first selection comes from the alignment and profile settings.
 * Checkbox handlers keep the Enabled state of dependent controls in step with their checkboxes.
 * Key filters restrict what can be typed in the station and offset boxes, and the station text is
 * rebuilt from the drawing's station delimiter settings. Buttons and menu items end the dialog
 * through CloseWithStatus with a status value, and only the OK and draw-profile-view handlers
 * check the license first.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Authentication;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Win = System.Windows.Forms;
using wyDay.Controls;
using System.Runtime.CompilerServices;
using TELBEZO.Analytics;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    internal partial class FL2AlignmentForm : Form
    {
        /// <summary>
        /// Populates available alignment label sets
        /// </summary>
        private void FillAlignmentLabelSetCombo()
        {
            // Names are collected in the order the style collection returns them. Each id is
            // opened read-only through the form's transaction field, so that transaction must be
            // open whenever this runs.
            List<string> stringStyleItems = new List<string>();

            foreach (ObjectId objId in civilDocument.Styles.LabelSetStyles.AlignmentLabelSetStyles)
            {
                AlignmentLabelSetStyle alignmentLabelStyle = transaction.GetObject(objId, OpenMode.ForRead) as AlignmentLabelSetStyle;
                stringStyleItems.Add(alignmentLabelStyle.Name);
            }

            // An empty combo means this is the first fill, so the selection comes from the saved
            // settings rather than from the current list.
            if (alignmentLabelSetComboBox.Items.Count == 0)
            {
                alignmentLabelSetComboBox.Items.AddRange(stringStyleItems.ToArray());

                // The initial selection is the label set name stored in the drawing's alignment
                // style settings.
                alignmentLabelSetComboBox.SelectedItem = 
                    alignmentSettings.StyleSettings.AlignmentLabelSet.Value;
            }
            else if (alignmentLabelSetComboBox.Items.Count != stringStyleItems.Count)
            {
                // A refill happens only when the number of styles has changed, so a rename that
                // keeps the count leaves the old items in place. The new selection is the first
                // name that IsAlignmentLabelSetNameAvailable accepts. If no name passes, Find
                // returns null and the combo ends up with no selection.
                string activeStyleName = stringStyleItems.Find(s => IsAlignmentLabelSetNameAvailable(s));
                alignmentLabelSetComboBox.Items.Clear();
                alignmentLabelSetComboBox.Items.AddRange(stringStyleItems.ToArray());
                alignmentLabelSetComboBox.SelectedItem = activeStyleName;
            }
        }

        /// <summary>
        /// Populates available Profile Styles
        /// </summary>
        private void FillProfileStyleCombo()
        {
            // This follows the same two-branch fill as the alignment label set combo, but it reads
            // the drawing's profile styles.
            List<string> stringStyleItems = new List<string>();

            foreach (ObjectId objId in civilDocument.Styles.ProfileStyles)
            {
                ProfileStyle profStyle = transaction.GetObject(objId, OpenMode.ForRead) as ProfileStyle;
                stringStyleItems.Add(profStyle.Name);
            }

            if (profileStyleComboBox.Items.Count == 0)
            {
                profileStyleComboBox.Items.AddRange(stringStyleItems.ToArray());

                // On the first fill, the selection is the profile style named in profileSettings.
                profileStyleComboBox.SelectedItem =
                    profileSettings.StyleSettings.ProfileStyle.Value;
            }
            else if (profileStyleComboBox.Items.Count != stringStyleItems.Count)
            {
                // On a refill, the selection becomes the first profile style name that
                // IsAlignmentStyleNameAvailable accepts, or nothing if none does.
                string activeStyleName = stringStyleItems.Find(s => IsAlignmentStyleNameAvailable(s));
                profileStyleComboBox.Items.Clear();
                profileStyleComboBox.Items.AddRange(stringStyleItems.ToArray());
                profileStyleComboBox.SelectedItem = activeStyleName;
            }
        }

        /// <summary>
        /// Populates available Profile Label Styles
        /// </summary>
        private void FillProfileLabelSetCombo()
        {
            // This collects the profile label set style names, using the same first-fill and
            // count-change logic as the other fillers.
            List<string> stringStyleItems = new List<string>();

            foreach (ObjectId objId in civilDocument.Styles.LabelSetStyles.ProfileLabelSetStyles)
            {
                ProfileLabelSetStyle profileLabelStyle = transaction.GetObject(objId, OpenMode.ForRead) as ProfileLabelSetStyle;
                stringStyleItems.Add(profileLabelStyle.Name);
            }

            if (labelSetComboBox.Items.Count == 0)
            {
                labelSetComboBox.Items.AddRange(stringStyleItems.ToArray());

                // On the first fill, the selection comes from the profile label set stored in
                // profileSettings.
                labelSetComboBox.SelectedItem =
                    profileSettings.StyleSettings.ProfileLabelSet.Value;
            }
            else if (labelSetComboBox.Items.Count != stringStyleItems.Count)
            {
                // On a refill, the first name that IsSiteNameAvailable accepts becomes the
                // selection, or null when none passes.
                string activeStyleName = stringStyleItems.Find(s => IsSiteNameAvailable(s));
                labelSetComboBox.Items.Clear();
                labelSetComboBox.Items.AddRange(stringStyleItems.ToArray());
                labelSetComboBox.SelectedItem = activeStyleName;
            }
        }

        /// <summary>
        /// Populates available designcheck styles
        /// </summary>
        private void FillDesignCheckSetCombo()
        {
            // This collects the alignment design check set names. The combo is refilled only when
            // the count differs from the items it already shows.
            List<string> stringStyleItems = new List<string>();

            foreach (ObjectId objId in civilDocument.Styles.AlignmentDesignCheckSets)
            {
                AlignmentDesignCheckSet dcStyle = transaction.GetObject(objId, OpenMode.ForRead) as AlignmentDesignCheckSet;
                stringStyleItems.Add(dcStyle.Name);
            }

            if (designCheckSetComboBox.Items.Count == 0)
            {
                designCheckSetComboBox.Items.AddRange(stringStyleItems.ToArray());

                // The default selection is the design check set named in the alignment
                // criteria-based design options.
                designCheckSetComboBox.SelectedItem =
                    alignmentSettings.CriteriaBasedDesignOptions.DefaultDesignCheckSet.Value;
            }
            else if (designCheckSetComboBox.Items.Count != stringStyleItems.Count)
            {
                // On a refill, the selection is the first name that IsDesignCheckSetNameAvailable
                // accepts.
                string activeStyleName = stringStyleItems.Find(s => IsDesignCheckSetNameAvailable(s));
                designCheckSetComboBox.Items.Clear();
                designCheckSetComboBox.Items.AddRange(stringStyleItems.ToArray());
                designCheckSetComboBox.SelectedItem = activeStyleName;
            }
        }

        /// <summary>
        /// Sets the profile view options stackpanel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateProfileControls(object sender, EventArgs e)
        {
            // All six controls follow the profile checkbox together, and that includes
            // cancelButton, so clearing the box also disables that button.
            prefixTextBox.Enabled = profileCheckBox.Checked;
            profileStyleComboBox.Enabled = profileCheckBox.Checked;
            labelSetComboBox.Enabled = profileCheckBox.Checked;
            cancelButton.Enabled = profileCheckBox.Checked;
            profileStyleSplitButton.Enabled = profileCheckBox.Checked;
            labelSplitButton.Enabled = profileCheckBox.Checked;
        }

        /// <summary>
        /// Enables the controls that depend on the main option checkbox.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateDependentControls(object sender, EventArgs e)
        {
            // The child updaters run right after each child checkbox changes state. They read the
            // Checked values of both boxes, not Enabled, so unticking the main box disables the
            // path and design check controls even while the child boxes stay ticked.
            externalFileCheckBox.Enabled = enableFileCheckBox.Checked;
            UpdateFilePathControls(sender, e);
            designCheckSetCheckBox.Enabled = enableFileCheckBox.Checked;
            UpdateDesignCheckControls(sender, e);
        }

        /// <summary>
        /// Enables the file path controls.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateFilePathControls(object sender, EventArgs e)
        {
            // Both checkboxes must be ticked for the browse button and path box to be usable. The
            // same rule is applied when the main checkbox changes.
            browseButton2.Enabled = externalFileCheckBox.Checked && enableFileCheckBox.Checked;
            filePathTextBox.Enabled = externalFileCheckBox.Checked && enableFileCheckBox.Checked;
        }

        /// <summary>
        /// Enables the design check set controls.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateDesignCheckControls(object sender, EventArgs e)
        {
            // The design check combo and its split button need both the main checkbox and the
            // design check checkbox to be ticked.
            designCheckSetComboBox.Enabled = enableFileCheckBox.Checked && designCheckSetCheckBox.Checked;
            designCheckSplitButton.Enabled = enableFileCheckBox.Checked && designCheckSetCheckBox.Checked;
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            // If the license check fails, the early return leaves the dialog open and no status is
            // sent.
            if (!Common.CheckLicense(licenseManager))
            {
                return;
            }
            CloseWithStatus(status.OK);
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Cancel closes without a license check, as every create handler below does.
            CloseWithStatus(status.Cancel);
        }

        private void OnDrawProfileViewClicked(object sender, EventArgs e)
        {
            if (!Common.CheckLicense(licenseManager))
            {
                return;
            }
            CloseWithStatus(status.DrawProfileView);
        }

        private void OnRefreshClicked(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one calls OpenInstaller and does not close the
            // dialog.
            OpenInstaller();
        }

        private void OnCreateNewSiteClicked(object sender, EventArgs e)
        {
            // Each create handler only passes its own status to CloseWithStatus. Opening the ones
            // whose status names start with CreateNew does not require a valid license.
            CloseWithStatus(status.CreateNewSite);
        }

        private void OnCreateAlignmentStyleClicked(object sender, EventArgs e)
        {
            CloseWithStatus(status.CreateNewAlignmentStyle);
        }

        private void OnCreateAlignmentLabelSetClicked(object sender, EventArgs e)
        {
            CloseWithStatus(status.CreateNewAlignmentLabelSet);
        }

        private void OnCreateProfileStyleClicked(object sender, EventArgs e)
        {
            CloseWithStatus(status.CreateNewProfileStyle);
        }

        private void OnCreateProfileLabelSetClicked(object sender, EventArgs e)
        {
            CloseWithStatus(status.CreateNewProfileLabelSet);
        }

        /// <summary>
        /// Lets the user pick a file and puts its path into the text box.
        /// </summary>
        private void OnBrowseFileClicked(object sender, EventArgs e)
        {
            // The dialog starts from the current text box path, with the file name and the folder
            // split into the dialog's two fields.
            openFileDialog.FileName = Path.GetFileName(filePathTextBox.Text);
            openFileDialog.InitialDirectory = Path.GetDirectoryName(filePathTextBox.Text);
            // The text box changes only when the user confirms. Cancelling the dialog keeps the
            // old path.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                filePathTextBox.Text = openFileDialog.FileName;
            }
        }

        private void OnCreateDesignCheckSetClicked(object sender, EventArgs e)
        {
            CloseWithStatus(status.CreateNewDesignCheckSetSet);
        }

        /// <summary>
        /// Accepts only digits, backspace and the decimal point.
        /// </summary>
        private void OnStationKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to false lets the key through. Backspace is allowed so the user can
            // still delete, and the decimal point is accepted at any position and any number of
            // times.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '\b' || e.KeyChar == '.')
            {
                e.Handled = false;
                return;
            }
            // Marking the event handled drops the character, so letters, spaces and signs never
            // reach the station box.
            e.Handled = true;
        }

        /// <summary>
        /// Accepts only digits, backspace, the decimal point and signs.
        /// </summary>
        private void OnOffsetKeyPress(object sender, KeyPressEventArgs e)
        {
            // This is the station filter plus '+' and '-', so offsets can carry a sign, and
            // nothing limits where the sign is typed.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '\b' || e.KeyChar == '.' || e.KeyChar == '+' || e.KeyChar == '-')
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Shows the station value formatted with the drawing's station delimiter settings.
        /// </summary>
        private void UpdateStationText(object sender, EventArgs e)
        {
            // The delimiter character and its position are read from the drawing's station
            // settings each time, so a change there shows up on the next update.
            double station = GetStationValue();
            StationDelimiterCharacterType delimiterCharacter = stationSettings.StationDelimiterCharacter.Value;
            StationDelimiterPositionType delimiterPosition = stationSettings.StationDelimiterPosition.Value;

            // Any delimiter type other than the three handled cases leaves the null character in
            // place.
            char delimiter = '\0';
            switch (delimiterCharacter)
            {
                case StationDelimiterCharacterType.Minus:
                    delimiter = '-';
                    break;
                case StationDelimiterCharacterType.Plus:
                    delimiter = '+';
                    break;
                case StationDelimiterCharacterType.Underscore:
                    delimiter = '_';
                    break;
            }

            // PositionN selects a divisor of ten to the power N. Any other position keeps the
            // divisor at 1, which puts the whole value in the major part.
            double divisor = 1d;
            switch (delimiterPosition)
            {
                case StationDelimiterPositionType.Position1:
                    divisor = 10d;
                    break;
                case StationDelimiterPositionType.Position2:
                    divisor = 100d;
                    break;
                case StationDelimiterPositionType.Position3:
                    divisor = 1000d;
                    break;
                case StationDelimiterPositionType.Position4:
                    divisor = 10000d;
                    break;
                case StationDelimiterPositionType.Position5:
                    divisor = 100000d;
                    break;
            }

            // The format is built from two table strings with the delimiter between them. The
            // major and minor parts are passed to it as arguments 0 and 1.
            string format = string.Concat(StringTable.StringTable.GetString(3466), delimiter.ToString(), StringTable.StringTable.GetString(3476));
            // Stations outside this range skip the split and go to the alert below.
            if (station >= -1e+22 && station <= 1e+22)
            {
                // The cast to int truncates toward zero. With a station of 1234.5 and a divisor of
                // 1000, major is 1 and minor is 234.5. With a station of -1234.5, major is -1 and
                // minor is -234.5, so the sign is carried by major.
                int major = (int)(station / divisor);
                double minor = station - major * divisor;
                // When major is 0, the minus sign would be lost, so it is added as a prefix. For
                // example, -0.5 with a divisor of 1000 gives major 0 and minor -0.5, which gets
                // the prefix.
                string sign = major == 0 && minor < 0d ? StringTable.StringTable.GetString(3498) : "";
                if (minor < 0d)
                {
                    // Minor is made positive so that only one sign appears, either on major or in
                    // the prefix.
                    minor = Math.Abs(minor);
                }
                stationTextBox.Text = sign + string.Format(format, major, minor);
                return;
            }

            // For an out-of-range station, the user sees an alert and the box gets a fixed text
            // built around the same delimiter.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(StringTable.StringTable.GetString(3504));
            stationTextBox.Text = string.Concat(StringTable.StringTable.GetString(3534), delimiter.ToString(), StringTable.StringTable.GetString(3540));
        }

        /// <summary>
        /// Refresh the alignment style drop down button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="p">The <see cref="ToolStripItemClickedEventArgs"/> instance containing the event data.</param>
        private void OnMenuItemClicked(object sender, ToolStripItemClickedEventArgs p)
        {
            // The split button takes the image of whatever item was clicked, even one that matches
            // none of the branches below.
            createSplitButton.Image = p.ClickedItem.Image;

            if (p.ClickedItem == createAlignmentStyleMenuItem)
            {
                // Each branch sets the tooltip, requests the matching close status, and then
                // checks only its own item, so at most one of the four menu items stays checked.
                profileToolTip.SetToolTip(createSplitButton, "Add Feature Lines - New Alignment Style");
                CloseWithStatus(status.CreateNewAlignmentStyle);
                createAlignmentStyleMenuItem.Checked = true;
                copyAlignmentStyleMenuItem.Checked = false;
                createMenuItem3.Checked = false;
                createMenuItem4.Checked = false;
            }
            else if (p.ClickedItem == copyAlignmentStyleMenuItem)
            {
                profileToolTip.SetToolTip(createSplitButton, "Add Feature Lines - Copy current Alignment Style");
                CloseWithStatus(status.CopyCurrentAlignmentStyle);
                createAlignmentStyleMenuItem.Checked = false;
                copyAlignmentStyleMenuItem.Checked = true;
                createMenuItem3.Checked = false;
                createMenuItem4.Checked = false;
            }
            else if (p.ClickedItem == createMenuItem3)
            {
                profileToolTip.SetToolTip(createSplitButton, "Add Feature Lines - Edit Current Alignment Style");
                CloseWithStatus(status.EditCurrentAlignmentStyle);
                createAlignmentStyleMenuItem.Checked = false;
                copyAlignmentStyleMenuItem.Checked = false;
                createMenuItem3.Checked = true;
                createMenuItem4.Checked = false;
            }
            else if (p.ClickedItem == createMenuItem4)
            {
                profileToolTip.SetToolTip(createSplitButton, "Add Feature Lines - Pick Alignment Style From Drawing");
                CloseWithStatus(status.PickAlignmentStyleFromDrawing);
                createAlignmentStyleMenuItem.Checked = false;
                copyAlignmentStyleMenuItem.Checked = false;
                createMenuItem3.Checked = false;
                createMenuItem4.Checked = true;
            }
        }
    }
}
