using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.CorridorMapper.Properties;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.CorridorMapper.Forms
{
    /// <summary>
    /// Wizard form that lists the corridor layers of the selected items, applies the optional
    /// prefix and suffix to each name, and hands the resulting names to the surface build. Its
    /// toolbar and drop-down menu route the help, options, about, feedback, support and licensing
    /// actions through handlers that report errors instead of throwing.
    /// </summary>
    public class MapperLFSWizard : Form
    {
        #region Constructor and Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MapperLFSWizard()
        {
            // Standard code to initialize the form control elements
            InitializeComponent();

            // Set the change licensing menu item visibility
            if (Common.IsChangeLicensingHidden())
            {
                // Licensing can be hidden by the shared product settings, which hides this menu
                // entry.
                changeLicensingMenuItem.Visible = false;
                // Returning here keeps the visible assignment below from undoing the hide.
                return;
            }
            // Reached only when licensing is not hidden.
            changeLicensingMenuItem.Visible = true;
        }

        /// <summary>
        /// Sets the message line of the report form.
        /// </summary>
        /// <param name="message"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMessageLineText(string message)
        {
            // Set the message line status label
            messageLabel.Text = message;
        }

        /// <summary>
        /// Gets the layer prefix textbox string.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void get_Prefix(ref string message)
        {
            // Initialize the variable
            message = string.Empty;

            // Check to see if something has been entered
            if (prefixTextBox.Text.Trim() != "")
            {
                // Set the return message
                message = prefixTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// Gets the layer suffix textbox string.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void get_Suffix(ref string message)
        {
            // Initialize the variable
            message = string.Empty;

            // Check to see if something has been entered
            if (suffixTextBox.Text.Trim() != "")
            {
                // Set the return message
                message = suffixTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// Sets the source listbox layer names.
        /// </summary>
        /// <param name="layerNames"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLayersList(List<string> layerNames)
        {
            // Check to see if we have anything to add
            if (layerNames.Count > 0)
            {
                // Loop through each layer name
                foreach (string value in layerNames)
                {
                    // Check for the layer name in the source list
                    if (layerNames.Contains(value) == true)
                    {
                        // Add the layer to the list view
                        layersListBox.Items.Add(value);
                    }
                }

                // Sort the listbox
                layersListBox.Sorted = true;

                // Send the form paint delegate
                Invalidate();
            }
        }

        /// <summary>
        /// Handles the Run button clicked event.
        /// This does most of the actual creation work trying
        /// to create all the corridors requested.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button1Click(object sender, EventArgs e)
        {
            // List of source layers
            List<string> layers = new List<string>();
            // Prefix and suffix are trimmed, and blank entries become empty strings. With prefix
            // "EG-", listed layer "Pave" and suffix " " the built name is "EG-Pave".
            string prefix = string.Empty;
            // Every listed layer is used. The listbox has SelectionMode None, so there is no
            // selection to filter by.
            get_Prefix(ref prefix);

            // Follows the same trimming rule as the prefix.
            string suffix = string.Empty;
            // The suffix is read once, before the loop, so every layer gets the same value.
            get_Suffix(ref suffix);

            // Loop through each layer
            foreach (string selectedLayer in layersListBox.Items)
            {
                // Add the finalized layer name to the list
                layers.Add(prefix + selectedLayer + suffix);
            }

            // Was the process a success
            bool success = false;

            // A thrown error is shown to the user and the form stays open. A false result also
            // leaves the form open, so the user can change the prefix or suffix and run again.
            try
            {
                // Attempt to build the surfaces
                success = Commands.BuildSurfaces(layers);
            }
            catch (Exception ex)
            {
                // Report on the error
                MessageBox.Show(ex.Message, Translate.Text(462), MessageBoxButtons.OK);
            }

            // Check the return status
            if (success == true)
            {
                // Close this form
                Close();
            }
        }

        /// <summary>
        /// Sets the data for the source listbox.
        /// </summary>
        /// <param name="subassemblies"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetData(List<ObjectId> subassemblies)
        {
            // The count and the layer list come from the same subassembly ids. The label and the
            // listbox therefore describe the same selection.
            int validSubassmeblies = Commands.CountValidSubassemblies(subassemblies);
            // The layer names come from the same ids as the count.
            List<string> corridorLayers = Commands.GetCorridorLayers(subassemblies);

            // The three leading spaces indent the count inside the message label. For example, 4
            // valid subassemblies gives "   4" followed by the translated text.
            string msg = "   " + validSubassmeblies.ToString() + Translate.Text(21360);
            // This replaces any earlier message line text.
            messageLabel.Text = msg;

            // Names are appended to whatever is already listed. An empty list leaves the listbox
            // as it is.
            setLayersList(corridorLayers);
        }

        /// <summary>
        /// Handles the wizard Cancel button clicked event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelButtonClick(object sender, EventArgs e)
        {
            // The Cancel button also carries DialogResult Cancel. The explicit Close also covers
            // the form when it is shown without a dialog loop.
            Close();
        }

        /// <summary>
        /// Handles the wizard Options settings menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemOptionsClick(object sender, EventArgs e)
        {
            // Errors are logged with the form as owner rather than being allowed to escape the
            // menu click.
            try
            {
                // Run the wizard options form
                ShowOptions();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(14814), this);
            }
        }

        /// <summary>
        /// Handles the wizard User Guide menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemUserGuideClick(object sender, EventArgs e)
        {
            // A missing or failing user guide is reported, not thrown.
            try
            {
                // Show the user guide
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(14874), this);
            }
        }

        /// <summary>
        /// Handles the wizard Help menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemHelpClick(object sender, EventArgs e)
        {
            // This handler opens the About form, despite its Help name. Both the about menu item
            // and the about toolbar button use it.
            try
            {
                // Show the about form
                ShowAboutForm();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(14928), this);
            }
        }

        /// <summary>
        /// Handles the wizard Request Feature menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemRequestFeatureClick(object sender, EventArgs e)
        {
            // A failure to start the browser for the feature request page is reported through the
            // error log.
            try
            {
                // Show the request feature web URL page
                OpenRequestFeature();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(4548), this);
            }
        }

        /// <summary>
        /// Handles the wizard Report Bug menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemReportBugClick(object sender, EventArgs e)
        {
            // A failure to start the browser for the bug report page is reported through the error
            // log.
            try
            {
                // Show the report bug web URL page
                OpenReportBug();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(4592), this);
            }
        }

        /// <summary>
        /// Handles the wizard Exit menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExitMenuItemClick(object sender, EventArgs e)
        {
            // Errors raised while closing are ignored. The closing handler has already tried to
            // save the size and position.
            try
            {
                // Close this application
                Close();
            }
            catch
            {
                // Ignore form closing errors
            }
        }

        /// <summary>
        /// Shows the user guide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUserGuide()
        {
            // The guide is shown with this form as owner.
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetUserGuideName(), this);
        }

        /// <summary>
        /// Show the about form for the onbject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAboutForm()
        {
            // Get the latest installer download URL.
            string downloadURL = string.Empty;

            // Get the URL for the download site, and add the download page.
            string buyNowURL = Common.GetLicenseClient().GetBuyNowUrl();
            
            // Get the download installer URL.
            downloadURL = Common.GetLicenseClient().GetLatestInstallerDownloadUrl();

            // The download and buy URLs are fetched from the license client before the form is
            // built. The two translated texts are the same ones used by the request feature and
            // report bug links.
            TELBEZO.Util.CommonDialogs.AboutForm form = new AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetProductName(), Common.GetProductTitle(),
                                                                                    Common.GetProductVersion(), Common.GetProductDescription(),
                                                                                    Common.GetProductEdition(), Common.GetUserGuideName(),
                                                                                    Assembly.GetExecutingAssembly(), downloadURL, buyNowURL,
                                                                                    Translate.Text(3824), Translate.Text(3904))
                                                                                    { ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.Civil3D });

            // Show the about form
            form.ShowDialog(this);
        }

        /// <summary>
        /// Opens the videos website URL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowVideos()
        {
            // Show the videos web URL page
            Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetProductName()));
        }

        /// <summary>
        /// Opens option form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptions()
        {
            // This has its own handler, so an error while showing the options form is reported
            // with text 3986 rather than with the menu handler's text 14814.
            try
            {
                // Show the options form
                OptionsForm form = new OptionsForm();
                // The options form is modal and owned by this wizard, so the wizard waits until it
                // is dismissed.
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(3986), this);
            }
        }

        /// <summary>
        /// Opens Request Feature website URL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenRequestFeature()
        {
            // Show the request feature web URL page
            Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(Translate.Text(3824),
                                                                        Common.GetProductName(),
                                                                        Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Opens Report Bug website URL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenReportBug()
        {
            // Show the report bug web URL page
            Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(Translate.Text(3904),
                                                                    Common.GetProductName(),
                                                                    Common.GetProductVersion(),
                                                                    Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Handles the wizard Form closing event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MapperLFSWizardFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing covers Cancel, the Exit menu item and a successful run, so the window size
            // and position are saved on every path that closes the form.
            try
            {
                // Save form size and position
                SaveFormSizeAndPosition();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(4070), this);
            }
        }

        /// <summary>
        /// Sets the form size and position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreFormSizeAndPosition()
        {
            // Runs from the Shown handler rather than the constructor, so a saved position
            // replaces the CenterParent placement set in InitializeComponent. Any failure here is
            // swallowed, and the form keeps whatever placement it already had.
            try
            {
                // If there is a property settings version upgrade
                if (Settings.Default.UpdateRequired == true)
                {
                    // Upgrade the locked field properties settings
                    Settings.Default.Upgrade();

                    // Set the flag to falso that the upgrade happened
                    Settings.Default.UpdateRequired = false;
                    // Saving straight away keeps the cleared flag, so the upgrade from the
                    // previous settings version runs only once and is not repeated each time the
                    // form is shown.
                    Settings.Default.Save();
                }

                // Set to last saved form size and position
                if (Settings.Default.RememberLastWindowSizeAndPosition == true)
                {
                    // If there is only one display and the last saved window form position is offscreen
                    if ((Screen.AllScreens.Length == 1) &&
                        (Screen.PrimaryScreen != null) &&
                        ((Settings.Default.LFSWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width) ||
                         (Settings.Default.LFSWindowPosition.X + Settings.Default.LFSWindowSize.Width < 0)))
                    {
                        // Set to a default position
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        // Attempt to recall the last saved sreen position
                        if ((Settings.Default.LFSWindowPosition.X != 0) || (Settings.Default.LFSWindowPosition.Y != 0))
                        {
                            // Set to a last saved window form position
                            Location = Settings.Default.LFSWindowPosition;
                        }

                        // Check for a valid saved form size
                        if ((Settings.Default.LFSWindowSize.Width != 0) || (Settings.Default.LFSWindowSize.Height != 0))
                        {
                            // Set to last saved window form size
                            Size = Settings.Default.LFSWindowSize;
                        }
                    }
                }
                else
                {
                    // Set to a default position
                    Location = new Point(200, 200);
                }
            }
            catch
            {
                // Ignore file saving errors and settings upgrade errors
            }
        }

        /// <summary>
        /// Saves the current form size and position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveFormSizeAndPosition()
        {
            // Only a normal window state is stored. The bounds of a maximized or minimized window
            // are not the size and place to restore it to.
            try
            {
                // Save form size and position
                if (WindowState == FormWindowState.Normal)
                {
                    // Save to application setting
                    Settings.Default.LFSWindowPosition = Location;
                    // Position and size are stored together, and the restore step reads them as a
                    // pair for its off-screen test.
                    Settings.Default.LFSWindowSize = Size;
                    // Without this save the values last only for the current session.
                    Settings.Default.Save();
                }
            }
            catch
            {
                // Ignore preferences file read write error and access errors
            }
        }

        /// <summary>
        /// Handles the form shown event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormShown(object sender, EventArgs e)
        {
            // Set the form size and position
            RestoreFormSizeAndPosition();

            // Refresh the wizard form
            this.Refresh();
        }

        /// <summary>
        /// Handles the change licensing menu item click event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeLicensingClick(object sender, EventArgs e)
        {
            // Licensing changes go through the shared licensing object. Errors are reported with
            // text 4462.
            try
            {
                // Show the change plans web page.
                Common.Licensing.ChangeLicensing();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(4462), this);
            }
        }

        /// <summary>
        /// Handles Video help menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VideoHelpClick(object sender, EventArgs e)
        {
            // A failure to start the videos page is reported, not thrown.
            try
            {
                // Show the video web help URL page
                ShowVideos();
            }
            catch (Exception ex)
            {
                // Send the error to the error report log
                Common.ReportError(ex, Translate.Text(4132), this);
            }
        }

        /// <summary>
        /// Handles Support menu item click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItemSupportClick(object sender, EventArgs e)
        {
            // Show the support menu item for this application
            Common.ShowSupport(TELBEZOSupportType.SupportForm, this);
        }

        /// <summary>
        /// Clean up anything being used.
        /// </summary>
        /// <param name="disposing"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components can be null when the designer added no container-managed components.
            if (disposing && (components != null))
            {
                // Managed components are released only on an explicit dispose, not during
                // finalization.
                components.Dispose();
            }
            // The base Form then releases the controls and the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the complete wizard form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapperLFSWizard));
            cancelButton = new System.Windows.Forms.Button();
            runButton = new System.Windows.Forms.Button();
            layerNameGroupBox = new System.Windows.Forms.GroupBox();
            suffixTextBox = new System.Windows.Forms.RichTextBox();
            prefixTextBox = new System.Windows.Forms.RichTextBox();
            suffixLabel = new System.Windows.Forms.Label();
            prefixLabel = new System.Windows.Forms.Label();
            layersListBox = new System.Windows.Forms.ListBox();
            messageLabel = new System.Windows.Forms.Label();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            menuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            requestFeatureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reportBugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            supportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            placeholderMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            placeholderMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            hiddenOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            hiddenUserGuideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            hiddenAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            userGuideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            videoHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            requestFeatureLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reportBugLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            changeLicensingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            requestFeatureButton = new System.Windows.Forms.ToolStripButton();
            reportBugButton = new System.Windows.Forms.ToolStripButton();
            supportButton = new System.Windows.Forms.ToolStripButton();
            placeholderButton = new System.Windows.Forms.ToolStripButton();
            optionsButton = new System.Windows.Forms.ToolStripButton();
            hiddenUserGuideButton = new System.Windows.Forms.ToolStripButton();
            hiddenAboutButton = new System.Windows.Forms.ToolStripButton();
            openOptionsButton = new System.Windows.Forms.ToolStripButton();
            userGuideButton = new System.Windows.Forms.ToolStripButton();
            videoHelpButton = new System.Windows.Forms.ToolStripButton();
            supportFormButton = new System.Windows.Forms.ToolStripButton();
            aboutButton = new System.Windows.Forms.ToolStripButton();
            layerNameGroupBox.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(209, 271);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 77;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(CancelButtonClick);
            // 
            // runButton
            // 
            runButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            runButton.Location = new System.Drawing.Point(129, 271);
            runButton.Name = "runButton";
            runButton.Size = new System.Drawing.Size(75, 23);
            runButton.TabIndex = 76;
            runButton.Text = "Run";
            runButton.UseVisualStyleBackColor = true;
            runButton.Click += new System.EventHandler(Button1Click);
            // 
            // layerNameGroupBox
            // 
            layerNameGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            layerNameGroupBox.Controls.Add(suffixTextBox);
            layerNameGroupBox.Controls.Add(prefixTextBox);
            layerNameGroupBox.Controls.Add(suffixLabel);
            layerNameGroupBox.Controls.Add(prefixLabel);
            layerNameGroupBox.Location = new System.Drawing.Point(77, 195);
            layerNameGroupBox.Name = "layerNameGroupBox";
            layerNameGroupBox.Size = new System.Drawing.Size(261, 65);
            layerNameGroupBox.TabIndex = 78;
            layerNameGroupBox.TabStop = false;
            layerNameGroupBox.Text = "Layer name editing";
            // 
            // suffixTextBox
            // 
            suffixTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            suffixTextBox.HideSelection = false;
            suffixTextBox.Location = new System.Drawing.Point(131, 35);
            suffixTextBox.Name = "suffixTextBox";
            suffixTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            suffixTextBox.Size = new System.Drawing.Size(109, 20);
            suffixTextBox.TabIndex = 1;
            suffixTextBox.Text = "";
            // 
            // prefixTextBox
            // 
            prefixTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            prefixTextBox.Location = new System.Drawing.Point(9, 35);
            prefixTextBox.Name = "prefixTextBox";
            prefixTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            prefixTextBox.Size = new System.Drawing.Size(109, 20);
            prefixTextBox.TabIndex = 0;
            prefixTextBox.Text = "";
            // 
            // suffixLabel
            // 
            suffixLabel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            suffixLabel.AutoSize = true;
            suffixLabel.Location = new System.Drawing.Point(128, 17);
            suffixLabel.Name = "suffixLabel";
            suffixLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            suffixLabel.Size = new System.Drawing.Size(33, 13);
            suffixLabel.TabIndex = 31;
            suffixLabel.Text = "Suffix";
            suffixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prefixLabel
            // 
            prefixLabel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            prefixLabel.AutoSize = true;
            prefixLabel.Location = new System.Drawing.Point(6, 17);
            prefixLabel.Name = "prefixLabel";
            prefixLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            prefixLabel.Size = new System.Drawing.Size(33, 13);
            prefixLabel.TabIndex = 31;
            prefixLabel.Text = "Prefix";
            prefixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layersListBox
            // 
            layersListBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            layersListBox.FormattingEnabled = true;
            layersListBox.Location = new System.Drawing.Point(19, 103);
            layersListBox.Name = "layersListBox";
            layersListBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            layersListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            layersListBox.Size = new System.Drawing.Size(379, 82);
            layersListBox.TabIndex = 80;
            layersListBox.TabStop = false;
            layersListBox.UseTabStops = false;
            // 
            // messageLabel
            // 
            messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            messageLabel.Location = new System.Drawing.Point(19, 53);
            messageLabel.Name = "messageLabel";
            messageLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            messageLabel.Size = new System.Drawing.Size(379, 37);
            messageLabel.TabIndex = 79;
            messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip1
            // 
            toolStrip1.BackColor = System.Drawing.Color.White;
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuDropDownButton, requestFeatureButton, reportBugButton, supportButton, placeholderButton, toolStripSeparator15, optionsButton, hiddenUserGuideButton, hiddenAboutButton, toolStripSeparator14, openOptionsButton, toolStripSeparator10, userGuideButton, videoHelpButton, supportFormButton, aboutButton });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            toolStrip1.Size = new System.Drawing.Size(419, 43);
            toolStrip1.TabIndex = 81;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "toolStripSeparator15";
            toolStripSeparator15.Size = new System.Drawing.Size(6, 43);
            toolStripSeparator15.Visible = false;
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new System.Drawing.Size(6, 43);
            toolStripSeparator14.Visible = false;
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(6, 43);
            // 
            // menuDropDownButton
            // 
            menuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            menuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { requestFeatureMenuItem, reportBugMenuItem, supportMenuItem, placeholderMenuItem1, placeholderMenuItem2, toolStripSeparator17, hiddenOptionsMenuItem, hiddenUserGuideMenuItem, hiddenAboutMenuItem, toolStripSeparator12, optionsMenuItem, toolStripSeparator13, userGuideMenuItem, videoHelpMenuItem, aboutMenuItem, requestFeatureLinkMenuItem, reportBugLinkMenuItem, changeLicensingMenuItem, toolStripSeparator11, exitMenuItem });
            menuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("menuDropDownButton.Image")));
            menuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            menuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            menuDropDownButton.Name = "menuDropDownButton";
            menuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            menuDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // requestFeatureMenuItem
            // 
            requestFeatureMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureMenuItem.Image")));
            requestFeatureMenuItem.Name = "requestFeatureMenuItem";
            requestFeatureMenuItem.Size = new System.Drawing.Size(158, 22);
            requestFeatureMenuItem.Text = "Request feature";
            requestFeatureMenuItem.ToolTipText = "Request feature";
            requestFeatureMenuItem.Visible = false;
            // 
            // reportBugMenuItem
            // 
            reportBugMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugMenuItem.Image")));
            reportBugMenuItem.Name = "reportBugMenuItem";
            reportBugMenuItem.Size = new System.Drawing.Size(158, 22);
            reportBugMenuItem.Text = "Report bug";
            reportBugMenuItem.ToolTipText = "Report bug";
            reportBugMenuItem.Visible = false;
            // 
            // supportMenuItem
            // 
            supportMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("supportMenuItem.Image")));
            supportMenuItem.Name = "supportMenuItem";
            supportMenuItem.Size = new System.Drawing.Size(158, 22);
            supportMenuItem.Text = "Support";
            supportMenuItem.ToolTipText = "Support";
            supportMenuItem.Visible = false;
            // 
            // placeholderMenuItem1
            // 
            placeholderMenuItem1.Name = "placeholderMenuItem1";
            placeholderMenuItem1.Size = new System.Drawing.Size(158, 22);
            placeholderMenuItem1.Text = "XXX";
            placeholderMenuItem1.ToolTipText = "XXX";
            placeholderMenuItem1.Visible = false;
            // 
            // placeholderMenuItem2
            // 
            placeholderMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("placeholderMenuItem2.Image")));
            placeholderMenuItem2.Name = "placeholderMenuItem2";
            placeholderMenuItem2.Size = new System.Drawing.Size(158, 22);
            placeholderMenuItem2.Text = "YYY";
            placeholderMenuItem2.ToolTipText = "YYY";
            placeholderMenuItem2.Visible = false;
            // 
            // toolStripSeparator17
            // 
            toolStripSeparator17.Name = "toolStripSeparator17";
            toolStripSeparator17.Size = new System.Drawing.Size(155, 6);
            toolStripSeparator17.Visible = false;
            // 
            // hiddenOptionsMenuItem
            // 
            hiddenOptionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("hiddenOptionsMenuItem.Image")));
            hiddenOptionsMenuItem.Name = "hiddenOptionsMenuItem";
            hiddenOptionsMenuItem.Size = new System.Drawing.Size(158, 22);
            hiddenOptionsMenuItem.Text = "Options";
            hiddenOptionsMenuItem.ToolTipText = "Options";
            hiddenOptionsMenuItem.Visible = false;
            // 
            // hiddenUserGuideMenuItem
            // 
            hiddenUserGuideMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("hiddenUserGuideMenuItem.Image")));
            hiddenUserGuideMenuItem.Name = "hiddenUserGuideMenuItem";
            hiddenUserGuideMenuItem.Size = new System.Drawing.Size(158, 22);
            hiddenUserGuideMenuItem.Text = "User Guide";
            hiddenUserGuideMenuItem.ToolTipText = "User Guide";
            hiddenUserGuideMenuItem.Visible = false;
            // 
            // hiddenAboutMenuItem
            // 
            hiddenAboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("hiddenAboutMenuItem.Image")));
            hiddenAboutMenuItem.Name = "hiddenAboutMenuItem";
            hiddenAboutMenuItem.Size = new System.Drawing.Size(158, 22);
            hiddenAboutMenuItem.Text = "About";
            hiddenAboutMenuItem.ToolTipText = "About";
            hiddenAboutMenuItem.Visible = false;
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = "toolStripSeparator12";
            toolStripSeparator12.Size = new System.Drawing.Size(155, 6);
            toolStripSeparator12.Visible = false;
            // 
            // optionsMenuItem
            // 
            optionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsMenuItem.Image")));
            optionsMenuItem.Name = "optionsMenuItem";
            optionsMenuItem.Size = new System.Drawing.Size(158, 22);
            optionsMenuItem.Text = "Check for update";
            optionsMenuItem.ToolTipText = "Check for Updates";
            optionsMenuItem.Click += new System.EventHandler(MenuItemOptionsClick);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new System.Drawing.Size(155, 6);
            // 
            // userGuideMenuItem
            // 
            userGuideMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("userGuideMenuItem.Image")));
            userGuideMenuItem.Name = "userGuideMenuItem";
            userGuideMenuItem.Size = new System.Drawing.Size(158, 22);
            userGuideMenuItem.Text = "Help topics  ";
            userGuideMenuItem.ToolTipText = "User Guide";
            userGuideMenuItem.Click += new System.EventHandler(MenuItemUserGuideClick);
            // 
            // videoHelpMenuItem
            // 
            videoHelpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("videoHelpMenuItem.Image")));
            videoHelpMenuItem.Name = "videoHelpMenuItem";
            videoHelpMenuItem.Size = new System.Drawing.Size(158, 22);
            videoHelpMenuItem.Text = "Video Help";
            videoHelpMenuItem.Click += new System.EventHandler(VideoHelpClick);
            // 
            // aboutMenuItem
            // 
            aboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutMenuItem.Image")));
            aboutMenuItem.Name = "aboutMenuItem";
            aboutMenuItem.Size = new System.Drawing.Size(158, 22);
            aboutMenuItem.Text = "About";
            aboutMenuItem.ToolTipText = "About";
            aboutMenuItem.Click += new System.EventHandler(MenuItemHelpClick);
            // 
            // requestFeatureLinkMenuItem
            // 
            requestFeatureLinkMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureLinkMenuItem.Image")));
            requestFeatureLinkMenuItem.Name = "requestFeatureLinkMenuItem";
            requestFeatureLinkMenuItem.Size = new System.Drawing.Size(158, 22);
            requestFeatureLinkMenuItem.Text = "Request Feature";
            requestFeatureLinkMenuItem.Click += new System.EventHandler(MenuItemRequestFeatureClick);
            // 
            // reportBugLinkMenuItem
            // 
            reportBugLinkMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugLinkMenuItem.Image")));
            reportBugLinkMenuItem.Name = "reportBugLinkMenuItem";
            reportBugLinkMenuItem.Size = new System.Drawing.Size(158, 22);
            reportBugLinkMenuItem.Text = "Report Bug";
            reportBugLinkMenuItem.Click += new System.EventHandler(MenuItemReportBugClick);
            // 
            // changeLicensingMenuItem
            // 
            changeLicensingMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeLicensingMenuItem.Image")));
            changeLicensingMenuItem.Name = "changeLicensingMenuItem";
            changeLicensingMenuItem.Size = new System.Drawing.Size(158, 22);
            changeLicensingMenuItem.Text = "Software licensing";
            changeLicensingMenuItem.ToolTipText = "Change License";
            changeLicensingMenuItem.Click += new System.EventHandler(ChangeLicensingClick);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "toolStripSeparator11";
            toolStripSeparator11.Size = new System.Drawing.Size(155, 6);
            // 
            // exitMenuItem
            // 
            exitMenuItem.Name = "exitMenuItem";
            exitMenuItem.Size = new System.Drawing.Size(158, 22);
            exitMenuItem.Text = "Exit";
            exitMenuItem.ToolTipText = "Exit";
            exitMenuItem.Click += new System.EventHandler(ExitMenuItemClick);
            // 
            // requestFeatureButton
            // 
            requestFeatureButton.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureButton.Image")));
            requestFeatureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            requestFeatureButton.Name = "requestFeatureButton";
            requestFeatureButton.Size = new System.Drawing.Size(51, 40);
            requestFeatureButton.Text = "Request feature";
            requestFeatureButton.Visible = false;
            // 
            // reportBugButton
            // 
            reportBugButton.Image = ((System.Drawing.Image)(resources.GetObject("reportBugButton.Image")));
            reportBugButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            reportBugButton.Name = "reportBugButton";
            reportBugButton.Size = new System.Drawing.Size(56, 40);
            reportBugButton.Text = "Report bug";
            reportBugButton.Visible = false;
            // 
            // supportButton
            // 
            supportButton.Image = ((System.Drawing.Image)(resources.GetObject("supportButton.Image")));
            supportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            supportButton.Name = "supportButton";
            supportButton.Size = new System.Drawing.Size(51, 40);
            supportButton.Text = "Support";
            supportButton.Visible = false;
            // 
            // placeholderButton
            // 
            placeholderButton.Image = ((System.Drawing.Image)(resources.GetObject("placeholderButton.Image")));
            placeholderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            placeholderButton.Name = "placeholderButton";
            placeholderButton.Size = new System.Drawing.Size(52, 40);
            placeholderButton.Text = "YYY";
            placeholderButton.Visible = false;
            // 
            // optionsButton
            // 
            optionsButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsButton.Image")));
            optionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            optionsButton.Name = "optionsButton";
            optionsButton.Size = new System.Drawing.Size(46, 40);
            optionsButton.Text = "Options";
            optionsButton.Visible = false;
            // 
            // hiddenUserGuideButton
            // 
            hiddenUserGuideButton.Image = ((System.Drawing.Image)(resources.GetObject("hiddenUserGuideButton.Image")));
            hiddenUserGuideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            hiddenUserGuideButton.Name = "hiddenUserGuideButton";
            hiddenUserGuideButton.Size = new System.Drawing.Size(55, 40);
            hiddenUserGuideButton.Text = "User Guide";
            hiddenUserGuideButton.Visible = false;
            // 
            // hiddenAboutButton
            // 
            hiddenAboutButton.Image = ((System.Drawing.Image)(resources.GetObject("hiddenAboutButton.Image")));
            hiddenAboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            hiddenAboutButton.Name = "hiddenAboutButton";
            hiddenAboutButton.Size = new System.Drawing.Size(55, 40);
            hiddenAboutButton.Text = "About";
            hiddenAboutButton.Visible = false;
            // 
            // openOptionsButton
            // 
            openOptionsButton.Image = ((System.Drawing.Image)(resources.GetObject("openOptionsButton.Image")));
            openOptionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            openOptionsButton.Name = "openOptionsButton";
            openOptionsButton.Size = new System.Drawing.Size(69, 40);
            openOptionsButton.Text = "Check for update";
            openOptionsButton.ToolTipText = "Check for Updates";
            openOptionsButton.Click += new System.EventHandler(MenuItemOptionsClick);
            // 
            // userGuideButton
            // 
            userGuideButton.Image = ((System.Drawing.Image)(resources.GetObject("userGuideButton.Image")));
            userGuideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            userGuideButton.Name = "userGuideButton";
            userGuideButton.Size = new System.Drawing.Size(52, 40);
            userGuideButton.Text = "Help topics  ";
            userGuideButton.ToolTipText = "User Guide";
            userGuideButton.Click += new System.EventHandler(MenuItemUserGuideClick);
            // 
            // videoHelpButton
            // 
            videoHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("videoHelpButton.Image")));
            videoHelpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            videoHelpButton.Name = "videoHelpButton";
            videoHelpButton.Size = new System.Drawing.Size(62, 40);
            videoHelpButton.Text = "Video Help";
            videoHelpButton.Click += new System.EventHandler(VideoHelpClick);
            // 
            // supportFormButton
            // 
            supportFormButton.Image = ((System.Drawing.Image)(resources.GetObject("supportFormButton.Image")));
            supportFormButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            supportFormButton.Name = "supportFormButton";
            supportFormButton.Size = new System.Drawing.Size(78, 40);
            supportFormButton.Text = "Software Licensing";
            supportFormButton.Click += new System.EventHandler(MenuItemSupportClick);
            // 
            // aboutButton
            // 
            aboutButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutButton.Image")));
            aboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            aboutButton.Name = "aboutButton";
            aboutButton.Size = new System.Drawing.Size(60, 40);
            aboutButton.Text = "About";
            aboutButton.ToolTipText = "About";
            aboutButton.Click += new System.EventHandler(MenuItemHelpClick);
            // 
            // MapperLFSWizard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(419, 311);
            Controls.Add(toolStrip1);
            Controls.Add(cancelButton);
            Controls.Add(runButton);
            Controls.Add(layerNameGroupBox);
            Controls.Add(layersListBox);
            Controls.Add(messageLabel);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(435, 350);
            Name = "MapperLFSWizard";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "";
            Shown += new System.EventHandler(FormShown);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MapperLFSWizardFormClosing);
            layerNameGroupBox.ResumeLayout(false);
            layerNameGroupBox.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion Constructor and Methods

        #region Private Members

        /// <summary>
        /// The required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Button to close the wizard.
        /// </summary>
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Button to start build the surfaces.
        /// </summary>
        private System.Windows.Forms.Button runButton;

        /// <summary>
        /// Grroup box with layer name parts.
        /// </summary>
        private System.Windows.Forms.GroupBox layerNameGroupBox;

        /// <summary>
        /// Suffix text edit entry.
        /// </summary>
        private System.Windows.Forms.RichTextBox suffixTextBox;

        /// <summary>
        /// Prefix text edit entry.
        /// </summary>
        private System.Windows.Forms.RichTextBox prefixTextBox;

        /// <summary>
        /// Suffix label.
        /// </summary>
        private System.Windows.Forms.Label suffixLabel;

        /// <summary>
        /// Prefix label.
        /// </summary>
        private System.Windows.Forms.Label prefixLabel;

        /// <summary>
        /// Source layer names listbox.
        /// </summary>
        private System.Windows.Forms.ListBox layersListBox;

        /// <summary>
        /// Label to show number of corridors found.
        /// </summary>
        private System.Windows.Forms.Label messageLabel;

        /// <summary>
        /// Tool strip for the wizard menu items.
        /// </summary>
        public System.Windows.Forms.ToolStrip toolStrip1;

        /// <summary>
        /// Menu button for the online items.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton menuDropDownButton;

        /// <summary>
        /// Hidden request feature menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem requestFeatureMenuItem;

        /// <summary>
        /// Hidden report bug menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem reportBugMenuItem;

        /// <summary>
        /// Hidden support menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem supportMenuItem;

        /// <summary>
        /// Unused hidden menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem placeholderMenuItem1;

        /// <summary>
        /// Unused hidden menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem placeholderMenuItem2;

        /// <summary>
        /// Separator for menu group.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;

        /// <summary>
        /// Hidden options menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem hiddenOptionsMenuItem;

        /// <summary>
        /// Hidden user guide menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem hiddenUserGuideMenuItem;

        /// <summary>
        /// Hidden about menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem hiddenAboutMenuItem;

        /// <summary>
        /// Separator for menu group
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;

        /// <summary>
        /// Options dialog link.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;

        /// <summary>
        /// Separator for menu group.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;

        /// <summary>
        /// Help menu User Guide link.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem userGuideMenuItem;

        /// <summary>
        /// Help menu Video Help link.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem videoHelpMenuItem;

        /// <summary>
        /// Help menu About form link.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;

        /// <summary>
        /// Help menu Request Feature link.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem requestFeatureLinkMenuItem;

        /// <summary>
        /// Help menu Report Bug link.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem reportBugLinkMenuItem;

        /// <summary>
        /// Help menu change licensing link.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem changeLicensingMenuItem;

        /// <summary>
        /// Separator for menu group.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;

        /// <summary>
        /// Link to close this form.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;

        /// <summary>
        /// Hidden request feature button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton requestFeatureButton;

        /// <summary>
        /// Hidden report bug button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton reportBugButton;

        /// <summary>
        /// Hidden support button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton supportButton;

        /// <summary>
        /// Unused hidden button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton placeholderButton;

        /// <summary>
        /// Hidden options button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton optionsButton;

        /// <summary>
        /// Hidden user guide button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton hiddenUserGuideButton;

        /// <summary>
        /// Hidden about button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton hiddenAboutButton;

        /// <summary>
        /// Open options dialog button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton openOptionsButton;

        /// <summary>
        /// Hidden strip seperator between the menu button and start of other buttons.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;

        /// <summary>
        /// Hidden seperator between the button groups.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;

        /// <summary>
        /// Space seperator between the button groups.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;

        /// <summary>
        /// User Guide button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton userGuideButton;

        /// <summary>
        /// Web View Videos button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton videoHelpButton;

        /// <summary>
        /// Support form button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton supportFormButton;

        /// <summary>
        /// About form button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton aboutButton;
        #endregion Private Members
    }
}
