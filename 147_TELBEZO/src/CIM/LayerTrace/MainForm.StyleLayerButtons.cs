/*
 * Each handler finds what in the drawing refers to the name picked in the filtered list box,
 * whether a multileader style, dimension style, text style or layer, shows those objects in the
 * result list, and sets buttonCAD. The lists it searches are fields loaded before these handlers
 * run. The style handlers match names only; the layer handler also opens a read transaction under
 * a document lock. The rest of the file restores and saves window bounds through application
 * settings, restarts the status timer, and opens help, about, options and web pages from the
 * menus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.LayerStyles;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LayerTrace.Classes;
using TELBEZO.CIM.LayerTrace.ClassExtensions;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Products.Data;

namespace TELBEZO.CIM.LayerTrace
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Lists the multileaders that use the selected multileader style, plus Civil 3D blocks
        /// whose name equals that style name, then enables buttonCAD only when the list stays
        /// empty.
        /// </summary>
        private void buttonMLeaderStyleLayers_Click(object sender, EventArgs e)
        {
            // A blank or missing selection skips the search and leaves buttonCAD disabled.
            string mlStyle = this.filteredListBoxLayers.SelectedSingleItemString;
            if (!string.IsNullOrWhiteSpace(mlStyle))
            {
                List<LayerResidentObject> layerResidents = new List<LayerResidentObject>();
                // string.Equals is ordinal and case-sensitive, so a style "Note" does not match
                // "NOTE".
                layerResidents.AddRange(this.drawingMleaders.Where(m => m.MLeaderStyleName.Equals(mlStyle)));
                layerResidents.AddRange(this.civil3DBlocks.Where(b => b.Name.Equals(mlStyle)));
                this.layerResidentList.SetItems(layerResidents);
                // Clearing DisplayMember makes the list box show each item's ToString() text.
                this.layerResidentList.ListBox.DisplayMember = null;

                // If it is the current leader style, show some info in Results Tab
                if (mlStyle.Equals(this.currentMLeaderStyle.Name))
                {
                    // This note is a list item, so it raises the count and keeps buttonCAD
                    // disabled for the document's current style even when nothing else uses it.
                    this.layerResidentList.AddItem(Resources.StyleIsDocDefault);
                }

                // For example, two multileaders on the style give a count of 2 and disable the
                // button; an unused, non-current style gives 0 and enables it.
                this.buttonCAD.Enabled = this.layerResidentList.ListBox.Items.Count == 0;
            }
            else
            {
                this.buttonCAD.Enabled = false;
            }
        }
        /// <summary>
        /// Gathers dimensions, Civil 3D blocks with the same name and leaders that use the selected
        /// dimension style, and applies the same empty-list rule to buttonCAD.
        /// </summary>
        private void buttonDimStyleLayers_Click(object sender, EventArgs e)
        {
            string dimStyle = this.filteredListBoxLayers.SelectedSingleItemString;
            if (!string.IsNullOrWhiteSpace(dimStyle))
            {
                List<LayerResidentObject> layerResidents = new List<LayerResidentObject>();
                layerResidents.AddRange(this.drawingDimensions.Where(m => m.DimStyleName.Equals(dimStyle)));
                layerResidents.AddRange(this.civil3DBlocks.Where(b => b.Name.Equals(dimStyle)));
                layerResidents.AddRange(this.drawingLeaders.Where(m => m.DimStyleName.Equals(dimStyle)));
                this.layerResidentList.SetItems(layerResidents);
                this.layerResidentList.ListBox.DisplayMember = null;

                // If it is the current dim style, show some info in Results Tab
                if (dimStyle.Equals(this.currentDimStyle.Name))
                {
                    // Marking the current dimension style adds an item, which keeps buttonCAD
                    // disabled.
                    this.layerResidentList.AddItem(Resources.StyleIsDocDefault);
                }
                this.buttonCAD.Enabled = this.layerResidentList.ListBox.Items.Count == 0;
            }
            else
            {
                this.buttonCAD.Enabled = false;
            }
        }
        /// <summary>
        /// Gathers every style and drawing object whose text style name equals the selection, from
        /// label, table, dimension, multileader, viewport, section, band and profile view styles to
        /// text, leaders, blocks, dimensions, tables and multileaders.
        /// </summary>
        private void buttonTextStyleLayers_Click(object sender, EventArgs e)
        {
            string textStyle = this.filteredListBoxLayers.SelectedSingleItemString;
            if (!string.IsNullOrWhiteSpace(textStyle))
            {
                // The Cast gives a List<LayerResidentObject>, so the later AddRange calls can take
                // sequences of other derived types.
                List<LayerResidentObject> layerResidents = this.civil3DLabelStyles.Where(m => m.TextStyleName.Equals(textStyle)).Cast<LayerResidentObject>().ToList();
                var civil3DTableTextStyles = this.civil3DTableStyles.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(civil3DTableTextStyles);
                var dimTextStyles = this.dimensionStyles.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(dimTextStyles);
                var tableStyles = this.tableStyles.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(tableStyles);
                var ComplexLineTypes = this.complexLineTypes.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(ComplexLineTypes);
                // Multileader styles and Civil 3D blocks are matched on their default text style
                // name, not on TextStyleName.
                var MLeaderStyles = this.mLeaderStyles.Where(m => m.DefaultTextStyleName.Equals(textStyle));
                layerResidents.AddRange(MLeaderStyles);
                var ViewPortStyles = this.viewPortStyles.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(ViewPortStyles);
                var SecStyles = this.secStyles.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(SecStyles);
                var BandStyles = this.bandStyles.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(BandStyles);
                var ProfileViewStyles = this.profileViewStyles.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(ProfileViewStyles);
                var DrawingText = this.drawingText.Where(m => m.StyleName.Equals(textStyle));
                layerResidents.AddRange(DrawingText);
                var DrawingLeaders = this.drawingLeaders.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(DrawingLeaders);
                var Civil3DBlock = this.civil3DBlocks.Where(m => m.DefaultTextStyleName.Equals(textStyle));
                layerResidents.AddRange(Civil3DBlock);
                var DrawingDimensions = this.drawingDimensions.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(DrawingDimensions);
                var DrawingTables = this.drawingTables.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(DrawingTables);
                var DrawingMLeaders = this.drawingMleaders.Where(m => m.TextStyleName.Equals(textStyle));
                layerResidents.AddRange(DrawingMLeaders);

                this.layerResidentList.SetItems(layerResidents);

                // If it is the current text style, show some info in Results Tab
                if (textStyle.Equals(this.currentTextStyle.Name))
                {
                    this.layerResidentList.AddItem(Resources.StyleIsDocDefault);
                }
                // Both notes can be added when the selection is both the current text style and
                // the current multileader text style, adding two items to the count.
                if (textStyle.Equals(this.currentMLeaderTextStyle.Name))
                {
                    this.layerResidentList.AddItem(Resources.MLSTYLEIsDoc);
                }

                this.buttonCAD.Enabled = this.layerResidentList.ListBox.Items.Count == 0;
            }
            else
            {
                this.buttonCAD.Enabled = false;
            }
        }
        /// <summary>
        /// Collects everything tied to the selected layer, including Civil 3D styles, object layer
        /// settings, description key sets, entities, the current layer and blocks, then decides
        /// from the kinds found which buttons stay enabled.
        /// </summary>
        private void buttonLayerLayers_Click(object sender, EventArgs e)
        {
            string layer = this.filteredListBoxLayers.SelectedSingleItemString;
            if (!string.IsNullOrWhiteSpace(layer))
            {
                List<LayerResidentObject> layerResidents = new List<LayerResidentObject>();

                // Starting a transaction from the form needs the document lock; the transaction is
                // disposed without a commit because it is only used to read style ids.
                using (ActiveDocument.LockDocument())
                {
                    using (Transaction tr = ActiveDocument.TransactionManager.StartTransaction())
                    {
                        // A Civil 3D style matches when the layer name is one of the keys StyleIds
                        // returns for it.
                        layerResidents.AddRange(this.civil3DStyles.Where(s => s.StyleIds(tr, ActiveDatabase).Keys.Contains(layer)));
                    }
                }

                // NOTE: We don't have Style type for Civil3Dstyle, well because they don't extend base "style" type in C3D.  So add explicit searching for layer styles
                layerResidents.AddRange(this.objectLayers.Where(o => o.LayerName.Equals(layer)));
                // Keeps a description key set only when AllMarkupsInDescriptionKeySet returns true
                // for it and this layer.
                layerResidents.AddRange(this.descriptionKeySets.Where(d => AllMarkupsInDescriptionKeySet(d, layer)));
                // Now get all entities on this layer
                layerResidents.AddRange(EntityOnLayer.GetAllEntities(ActiveDocument, ActiveDatabase, layer));

                // The current layer enters the list as its own item when it is the layer selected.
                CurrentLayer cL = CurrentLayer.GetCurrentLayer(ActiveDocument, ActiveDatabase);
                if (cL.LayerName.Equals(layer))
                {
                    layerResidents.Add(cL);
                }

                layerResidents.AddRange(this.civil3DBlocks.Where(b => b.LayerName.Equals(layer)));
                this.layerResidentList.SetItems(layerResidents);

                // When no resident is one of these kinds, both backup tool buttons are disabled;
                // nothing in this file enables them again.
                if (!layerResidents.Any(x => x is Civil3DCommands ||
                    x is ObjectLayer
                    || x is DescriptionKeySet
                    || x is TaskSetting
                    || x is EntityOnLayer
                    || x is CurrentLayer
                    || x is LayoutEntity))
                {
                    this.toolButtonCreateBackupDWG.Enabled = false;
                    this.toolButtonNotCleanedUsingBackups.Enabled = false;
                }

                // All returns true for an empty list, so a layer with no residents at all also
                // enables buttonCAD.
                if (layerResidents.All(x => x is Civil3DCommands ||
                    x is ObjectLayer
                    || x is DescriptionKeySet
                    || x is TaskSetting
                    || x is EntityOnLayer
                    || x is CurrentLayer
                    || x is LayoutEntity))
                {
                    this.buttonCAD.Enabled = true;
                }
                else
                {
                    // This branch runs only when some resident is of another kind, so the list
                    // holds at least one item here.
                    this.buttonCAD.Enabled = layerResidents.Count == 0;
                }
            }

            else
            {
                this.buttonCAD.Enabled = false;
            }
        }
        /// <summary>
        /// Stopping and starting the timer makes its interval count from this message, even when an
        /// earlier one is still showing.
        /// </summary>
        private void SetStatus(string message)
        {
            this.timerStatusColor.Stop();
            this.timerStatusColor.Enabled = true;
            this.timerStatusColor.Start();
            this.toolStripStatusLabelActions.Text = message;
        }
        /// <summary>
        /// Restores the saved window bounds; any exception is swallowed, so the form keeps its
        /// designer location and size.
        /// </summary>
        private void Settings()
        {
            try
            {
                // Upgrade copies values saved by an earlier build of the settings, and clearing
                // the flag before saving limits this to the first run of the new build.
                if (Properties.Settings.Default.UpdateRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                    Properties.Settings.Default.Save();
                }

                if (Properties.Settings.Default.RememberLastWindowSizeAndPosition)
                {
                    // With one screen, a saved position off the working area is replaced; with
                    // several screens the saved values are used unchecked.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        // For example, X = 2500 on a 1920-wide area, or X = -900 with width 800
                        // (right edge -100), puts the window at (200, 200).
                        if (Properties.Settings.Default.MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width
                              || Properties.Settings.Default.MainFormWindowPosition.X +
                              Properties.Settings.Default.MainFormWindowSize.Width < 0)
                        {
                            this.Location = new System.Drawing.Point(200, 200);
                        }
                        else
                        {
                            // A (0, 0) position or a 0 by 0 size counts as never saved, so the
                            // designer value is kept.
                            if (Properties.Settings.Default.MainFormWindowPosition.X != 0 || Properties.Settings.Default.MainFormWindowPosition.Y != 0)
                            {
                                this.Location = Properties.Settings.Default.MainFormWindowPosition;
                            }

                            if (Properties.Settings.Default.MainFormWindowSize.Width != 0 || Properties.Settings.Default.MainFormWindowSize.Height != 0)
                            {
                                this.Size = Properties.Settings.Default.MainFormWindowSize;
                            }
                        }
                    }
                    else
                    {
                        if (Properties.Settings.Default.MainFormWindowPosition.X != 0 || Properties.Settings.Default.MainFormWindowPosition.Y != 0)
                        {
                            this.Location = Properties.Settings.Default.MainFormWindowPosition;
                        }

                        if (Properties.Settings.Default.MainFormWindowSize.Width != 0 || Properties.Settings.Default.MainFormWindowSize.Height != 0)
                        {
                            this.Size = Properties.Settings.Default.MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    // With remembering turned off, the form always opens at (200, 200) with its
                    // designer size.
                    this.Location = new System.Drawing.Point(200, 200);
                }
            }
            catch { }
        }
        /// <summary>
        /// Saves the bounds only while the window is in the Normal state, so minimized or maximized
        /// bounds never replace the last normal ones.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                {
                    Properties.Settings.Default.MainFormWindowPosition = this.Location;
                    Properties.Settings.Default.MainFormWindowSize = this.Size;
                    Properties.Settings.Default.Save();
                }
            }
            catch { }
        }
        /// <summary>
        /// Opens the user guide from the location Common gives, with this form as owner.
        /// </summary>
        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetUserGuideLocation(), this);
        }
        /// <summary>
        /// Builds the about dialog with application name, description, AutoCAD version, build and
        /// language, user guide location, assembly, environment and commit, plus two URLs taken
        /// from the product data.
        /// </summary>
        private void buyNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string buyNowURL = string.Empty;
            string DownloadURL = Common.ProductData.GetBuyNowUrl();
            buyNowURL = Common.ProductData.GetLatestInstallerDownloadUrl();

            var af = new TELBEZO.Util.CommonDialogs.AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetApplicationDisplayName(), 
                Common.ApplicationDescription, 
                Common.AutoCADVersionNumber, 
                Common.AutoCADVersionBuild, Common.AutoCADLanguage, 
                Common.GetUserGuideLocation(), 
                System.Reflection.Assembly.GetExecutingAssembly(), 
                downloadUrl: buyNowURL,
                moreInfaoURL: DownloadURL,
                environment: TELBEZO.Authentication.TelbezoAssemblyData.Environment,
                commit: TELBEZO.Authentication.TelbezoAssemblyData.Constants.Commit)
            {
                ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.Standard
            });

            // Shown modally, so the main form waits until the dialog closes.
            af.ShowDialog(this);
        }

        /// <summary>
        /// Process.Start with a URL hands it to the shell, which opens it in the default browser.
        /// </summary>
        private void freeVideosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetApplicationDisplayName()));
        }
        /// <summary>
        /// A failure while creating or showing the options form is reported to the user instead of
        /// being thrown out of the click handler.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug.WriteLine("Options Menu Clicked");

            try
            {
                TELBEZO.Products.Data.OptionsForm optionsForm = new TELBEZO.Products.Data.OptionsForm();
                optionsForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Unable to show options form.", this);
            }

        }
        /// <summary>
        /// The feature request URL is built from the "Tools" category, the application display name
        /// and the running assembly.
        /// </summary>
        private void requestVisitWebsitetoolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL("Tools",
                Common.GetApplicationDisplayName(), System.Reflection.Assembly.GetExecutingAssembly()));
        }
        /// <summary>
        /// The bug report URL also carries the AutoCAD version number, with the same category, name
        /// and assembly as the feature request.
        /// </summary>
        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL("Tools", Common.GetApplicationDisplayName(),
                Common.AutoCADVersionNumber, System.Reflection.Assembly.GetExecutingAssembly()));
        }

    }
}
