/*
 * Drives the main window. It loads the layers, Civil 3D styles, object layers, description keys
 * and blocks of the active drawing, lists the layers on the left and, for the selected layer, the
 * objects that use it on the right. From there the user can delete a layer, move objects to
 * another layer, edit a style's layers or purge styles. MainForm_Shown restores the window
 * settings, runs OnInitialUIShown to read the document and fill the caches, and then hooks the
 * list events. Selecting a layer calls UpdateLayerObjects, and selecting objects recomputes the
 * button states through SetEnabledState. Each editing action checks the license and disables the
 * form while it changes the drawing; replace, edit and purge then rebuild every cache through
 * OnInitialUIShown, and each success posts a status message that the timer clears.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;
using TELBEZO.CIM.LayerTrace.Properties;
using System.Linq;
using System.Drawing;
using System.Reflection;

namespace TELBEZO.CIM.LayerTrace
{
	internal partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Caches of the drawing's layers and resident objects. They stay null until
        /// OnInitialUIShown fills them, and UpdateLayerObjects filters them instead of querying the
        /// drawing; entities and the current layer are the exception and are read fresh on each
        /// layer selection.
        /// </summary>
        List<LayerTableRecord> _AllLayers = null;
        List<Civil3DStyle> _AllCiv3DStyles = null;
        List<ObjectLayer> _AllObjectLayers = null;
        List<DescriptionKeySet> _AllDescKeys = null;
        List<Civil3DBlock> _AllBlocks = null;

        // Civil 3d API objects
        Autodesk.AutoCAD.EditorInput.Editor _Editor = null;
        /// <summary>
        /// Set only by LoadApplicationData, so every later read and edit goes to the document that
        /// was active at the last full load or refresh, even if another drawing has been activated
        /// since.
        /// </summary>
        CivilDocument _CivilApplicationActiveDocument = null;
        Autodesk.AutoCAD.ApplicationServices.Document _AutoCADActiveDocument = null;

        // License Management
        LicenseManager _LicenseManager = null;

		#region Constructor
        /// <summary>
        /// Initialization constructor.
        /// </summary>
		internal MainForm()
		{
			// InitializeComponent must run first because the lines below configure the list
			// controls it creates.
			InitializeComponent();
			// Localization is initialized before any TELBEZOLayerTraceResources text is read for
			// the list titles below.
			Common.InitializeLocalization();

			#region Set localized text for control on the form.

            listLayers.TitleLabel.Text = TELBEZOLayerTraceResources.Layers;
            // Single selection on the layer list lets SelectedSingleItem and
            // SelectedSingleItemString name the one layer the handlers act on.
            listLayers.ListBox.SelectionMode = SelectionMode.One;

            listObjects.TitleLabel.Text = TELBEZOLayerTraceResources.ObjectsonSelectedLayers;
            // The object list allows extended multi-selection so that replace and purge can work
            // on several objects in one pass.
            listObjects.ListBox.SelectionMode = SelectionMode.MultiExtended;
            
            // Layer records are displayed by their Name property.
            listLayers.ListBox.DisplayMember = nameof(LayerTableRecord.Name);
			#endregion

            // The Change License menu item is hidden for the free product and shown otherwise.
            if (Common.IsFreeProduct())
            {
                toolStripMenuChangeLicense.Visible = false;
            }
            else
            {
                toolStripMenuChangeLicense.Visible = true;
            }


            bool initSuccesful = false;
            // AcquireLicense fills both ref arguments. If it fails, the constructor throws, so the
            // form is never created and the caller receives the exception.
            Common.AcquireLicense(ref _LicenseManager, ref initSuccesful);
            if ( !initSuccesful )
            {
                throw new Exception( TELBEZOLayerTraceResources.LicenseInitError );
            }

            Common.SetEnhanceToolTips();

		}

        /// <summary>
        /// This sets the this.Enable to true/false depending on the Auth/license  state.
        /// </summary>
        /// <param name="bStatus">true/false to disale the access</param>
		internal void SetEnabledState( bool bStatus )
        {
            try
            {
                // The wait cursor marks the disabled state. Cursor failures are swallowed so they
                // cannot stop the controls from being toggled below.
                if ( bStatus == false )
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch{}
            // Only the form's direct children are toggled: the toolbar, the split container
            // holding both lists, the four action buttons and the status strip. A failure on one
            // control does not stop the rest.
            foreach ( System.Windows.Forms.Control c in this.Controls )
            {
                try
                {
                    c.Enabled = bStatus;
                }
                catch {  }
            }
            // Order matters here. Every control is enabled first, then SetButtonsInfo narrows the
            // four action buttons back to what the current selection allows, and the progress bar
            // shown during loading is hidden.
            if ( bStatus == true )
            {
                SetButtonsInfo();
                toolStripProgressBar.Visible = false;
            }
            else
            {
                // The status strip is re-enabled while everything else is disabled, so the
                // progress bar and status text stay live during long work.
                licenseStatusStrip.Enabled = true;
            }
        }

        /// <summary>
        /// This will Enable/Disable the buttons based on the left selection
        /// </summary>
        private void SetButtonsInfo()
        {
            // Delete Layer is first enabled only when a layer is selected and no objects are
            // listed for it.
            if (!string.IsNullOrWhiteSpace(listLayers.SelectedSingleItemString))
            {
                btnDeleteLayer.Enabled = listObjects.ItemsCount == 0 ? true : false;
            }
            else
            {
                btnDeleteLayer.Enabled = false;
            }

            // All returns true on an empty list, so an empty object list passes this test too.
            // Otherwise delete is enabled when every listed object is a description key set, and
            // this overrides the result above.
            if (listObjects.ListBox.Items.Cast<LayerResidentObject>().ToList().All(style => style is DescriptionKeySet))
            {
                btnDeleteLayer.Enabled = true;
            }

            // With exactly one object selected, Edit Style and Purge Styles stay on only for Civil
            // 3D styles. Object layers, description keys, entities, blocks and the current layer
            // can only have their layer replaced.
            if (listObjects.SelectedItems.Count == 1)
            {
                LayerResidentObject item = listObjects.SelectedSingleItem as LayerResidentObject;

                if (item is ObjectLayer || item is DescriptionKeySet || item is EntityOnLayer || item is Civil3DBlock || item is CurrentLayer)
                {
                    btnManageStyle.Enabled = false;
                    btnPurge.Enabled = false;
                    btnReplaceLayer.Enabled = listObjects.SelectedItems.Count > 0;
                    return;
                }

                btnManageStyle.Enabled = listObjects.SelectedItems.Count == 1;
                btnPurge.Enabled = listObjects.SelectedItems.Count > 0;
                btnReplaceLayer.Enabled = listObjects.SelectedItems.Count > 0;
                return;
            }
            else if (listObjects.SelectedItems.Count > 1)
            {
                // With several objects selected, the last test compares GetType exactly. The group
                // counts as editable only if at least one item is exactly a Civil3DStyle rather
                // than a derived type.
                List<LayerResidentObject> items = listObjects.SelectedItems.Cast<LayerResidentObject>().ToList();
                if (items.All(style => style is Civil3DBlock) ||
                    items.All(style => style is CurrentLayer) ||
                    items.All(style => style is ObjectLayer) ||
                    items.All(style => style is EntityOnLayer) ||
                    items.All(style => style is DescriptionKeySet) ||
                    !items.Any(style => style.GetType() == typeof(Civil3DStyle)))
                {
                    btnManageStyle.Enabled = false;
                    btnPurge.Enabled = false;
                    btnReplaceLayer.Enabled = listObjects.SelectedItems.Count > 0;
                    return;
                }

                // Count is above one in this branch, so Edit Style ends up disabled while Purge
                // Styles and Replace Layer are enabled.
                btnManageStyle.Enabled = listObjects.SelectedItems.Count == 1;
                btnPurge.Enabled = listObjects.SelectedItems.Count > 0;
                btnReplaceLayer.Enabled = listObjects.SelectedItems.Count > 0;
                return;
            }

            // When no object is selected, all three buttons end up disabled.
            btnManageStyle.Enabled = listObjects.SelectedItems.Count == 1;
            btnPurge.Enabled = listObjects.SelectedItems.Count > 0;
            btnReplaceLayer.Enabled = listObjects.SelectedItems.Count > 0;
        }


        /// <summary>
        /// Optional Processing to be invoked after the UI is shown.
        /// </summary>
        void OnInitialUIShown(bool getEnityStyles, bool isImportable )
		{
            // Returns early when the form has already been disposed.
            if ( IsDisposed == true ) return;

            try
            {
                // The UI stays disabled for the whole reload. The finally block re-enables it even
                // if loading throws.
                SetEnabledState( false );
                if ( getEnityStyles == true )
                {
                    // Passing true re-reads the active documents. Callers that run after an edit
                    // pass false so they keep working on the same drawing.
                    LoadApplicationData();
                }

                // Each cache is rebuilt from the drawing, replacing the previous list, and the
                // layer list is reset from the new layer records.
                _AllLayers = LayerUtilities.GetAllLayers( _AutoCADActiveDocument );
                _AllCiv3DStyles = Civil3DStyle.GetAllStyles( _AutoCADActiveDocument, _CivilApplicationActiveDocument );
                _AllObjectLayers = ObjectLayer.GetAllObjectLayers( _AutoCADActiveDocument, _CivilApplicationActiveDocument );
                _AllDescKeys = DescriptionKeySet.GetAllDescriptionKeys( _AutoCADActiveDocument, _CivilApplicationActiveDocument );
                _AllBlocks = Civil3DBlock.GetAllBlocks( _AutoCADActiveDocument, _CivilApplicationActiveDocument );

                this.listLayers.SetItems( _AllLayers );

                int total = _AllCiv3DStyles.Count;
                // When isImportable is set and at least one style exists, each style's layers are
                // read once, inside a single document lock and transaction, with a progress bar.
                if ( isImportable == true && total > 0 )
                {
                    int count = 0;
                    toolStripProgressBar.Value = 0;
                    toolStripProgressBar.Visible = true;
                    toolStripProgressBar.Style = ProgressBarStyle.Continuous;
                    using ( _AutoCADActiveDocument.LockDocument() ) // set document lock for this command. 
                    {
                        using ( Transaction tr = _AutoCADActiveDocument.TransactionManager.StartTransaction() )
                        {
                            foreach ( var style in _AllCiv3DStyles )
                            {
                                // The percentage is computed before the increment and uses integer
                                // division. With 8 styles it shows 0, 12, 25, 37, 50, 62, 75 and
                                // 87, never reaching 100 before the bar is hidden.
                                toolStripProgressBar.Value = ( 100 * count ) / total;
                                // DoEvents lets the progress bar repaint during the loop, which
                                // runs on the UI thread while the form's controls are disabled.
                                System.Windows.Forms.Application.DoEvents();
                                style.GetLayers( tr );
                                count++;
                            }
                        }
                    }
                }

                // Refills the object list for whichever layer is selected after the layer list was
                // reset.
                UpdateLayerObjects();

                return;
            }
            catch ( Exception ex )
            {
                // The ApplicationNotLicensed resource is passed as the caption argument for any
                // failure during loading.
                Common.ShowException( ex, TELBEZOLayerTraceResources.ApplicationNotLicensed, this );
            }
            finally
            {
                SetEnabledState( true );
            }
        }
		//
		#endregion

        /// <summary>
        /// Reads the active Civil 3D document, AutoCAD document and editor.
        /// </summary>
        private void LoadApplicationData()
        {
            // Both document fields and the editor are taken from the application at call time.
            // This must run before any other method uses the document fields, which is why the
            // first load and refresh pass true.
            _CivilApplicationActiveDocument = CivilApplication.ActiveDocument;
            _AutoCADActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            _Editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
        }

        private void UpdateLayerObjects()
        {
            // If no layer is selected, the object list keeps its previous items and only the
            // button states are refreshed.
            string layerName = this.listLayers.SelectedSingleItemString;
            if ( !string.IsNullOrWhiteSpace( layerName ) )
            {
                var itemsList = new List<LayerResidentObject>(); 
                // Styles are tested inside a document lock and transaction because GetLayers needs
                // the transaction to read their layers.
                using ( _AutoCADActiveDocument.LockDocument() )
                {
                    using ( Transaction tr = _AutoCADActiveDocument.TransactionManager.StartTransaction() )
                    {
                        itemsList.AddRange( _AllCiv3DStyles.Where( s => s.GetLayers( tr ).Contains( layerName ) ) );
                    }
                }
                
                // string.Equals compares ordinally and is case-sensitive, so a layer name that
                // differs only in case does not match.
                itemsList.AddRange(_AllObjectLayers.Where(o => o.LayerName.Equals(layerName)));
                itemsList.AddRange(_AllDescKeys.Where(o => o.Layer.Equals(layerName)));
                // Entities on the layer are queried from the drawing on every selection rather
                // than taken from a cache.
                itemsList.AddRange(EntityOnLayer.GetAllEntities(_AutoCADActiveDocument, _CivilApplicationActiveDocument, layerName));
                itemsList.AddRange(_AllBlocks.Where(s => s.LayerNames.Contains(layerName)));

                // The drawing's current layer is added as its own entry when it is the selected
                // layer.
                CurrentLayer cLayer = CurrentLayer.GetCurrentLayer(_AutoCADActiveDocument, _CivilApplicationActiveDocument);
                if (cLayer.LayerName.Equals(layerName))
                {
                    itemsList.Add(cLayer);
                }
                
                this.listObjects.SetItems(itemsList);
            }
            // SetEnabledState(true) recalculates the button states for the new object list.
            SetEnabledState( true );
        }

        private void UpdateStatusBar( string msg )
        {
            // Stopping and restarting resets the 10000 ms interval. A new message therefore always
            // gets the full ten seconds before statusTimerTick clears it, even if an earlier
            // message was still showing.
            statusTimer.Stop();
            statusTimer.Enabled = true;
            statusTimer.Start(); // show the mgs for 10 seconds
            lblStatusBar.Text = msg;
        }

        private void UpgradeAndResizeSettings()
        {
            // Any settings failure is ignored so the form still opens with its designer layout.
            try
            {
                // UpdateRequired marks settings that have not yet been carried forward. Upgrade
                // copies the values stored by the previous application version, and the flag is
                // cleared and saved so this runs once.
                if (Settings.Default.UpdateRequired)
                {
                    Settings.Default.Upgrade();
                    Settings.Default.UpdateRequired = false;
                    Settings.Default.Save();
                }

                if (Settings.Default.RememberLastWindowSizeAndPosition)
                {
                    // On a single screen, a saved position past the right edge of the primary
                    // working area, or entirely off its left side, is reset. For example, with a
                    // 1920 pixel working area, X 2500 is reset, and so is X -900 with width 800,
                    // whose right edge is -100.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null &&
                        (Settings.Default.MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                        (Settings.Default.MainFormWindowPosition.X + Settings.Default.MainFormWindowSize.Width) < 0))
                    {
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        // A zero pair is treated as nothing saved, so the designer location or
                        // size stays.
                        if (Settings.Default.MainFormWindowPosition.X != 0 || Settings.Default.MainFormWindowPosition.Y != 0)
                        {
                            Location = Settings.Default.MainFormWindowPosition;
                        }

                        if (Settings.Default.MainFormWindowSize.Width != 0 || Settings.Default.MainFormWindowSize.Height != 0)
                        {
                            Size = Settings.Default.MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    // When the last position is not remembered, the window opens at 200,200.
                    Location = new Point(200, 200);
                }
            }
            catch
            {
                // do nothing
            }
        }

        private void SaveSettingsOnClose()
        {
            try
            {
                // Bounds are saved only for a normal window, so a minimized or maximized state
                // never becomes the restored position or size.
                if (WindowState == FormWindowState.Normal)
                {
                    Settings.Default.MainFormWindowPosition = Location;
                    Settings.Default.MainFormWindowSize = Size;
                    Settings.Default.Save();
                }
            }
            catch
            {
                // do  nothing
            }
        }

        private void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetDllPath(), this);
        }

        private void ShowAbout()
        {
            var pdfPath = string.Empty;
            var vimeoURL = Common.GetDeploymentData().GetBuyNowUrl();
            pdfPath = Common.GetDeploymentData().GetLatestInstallerDownloadUrl();

            // The deployment URLs and the fixed path strings are handed to AboutFormData in its
            // constructor order, and the dialog is shown modally over this form.
            var aboutFormData = new AboutFormData(Common.GetApplicationDataFolder(),
                        Common.GetRegistryRoot(),
                        Common.AppName,
                        Common.GetProduceVersion(),
                        Common.GetPackageName(),
                        Common.GetDllPath(),
                        Assembly.GetExecutingAssembly(),
                        pdfPath,
                        vimeoURL,
                        "Data-Tools/layer-trace/",
                        "/docs/userguide/css/telbezo_help_ContentText.css")
            {
                ProductFamily = ProductFamily.FamilyC
            };
            AboutForm formAbout = new AboutForm(aboutFormData);

            formAbout.ShowDialog( this );
        }

        private void ShowVideoTutorials()
        {
            // Process.Start with an address passes it to the shell's default handler.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetApplicationDataFolder()));
        }

		private void ShowOptions()
		{
            try
            {
                OptionsForm optionsForm = new OptionsForm();
                optionsForm.ShowDialog(this);
            }
            catch ( System.Exception ex )
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.MsgBoxTitle, this );
            }
		}

        private void RequestFeature()
        {
            // The Request a Feature menu item uses this URL route, while the toolbar Support
            // button goes through Common.ContactSupport instead.
            System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL(
                                            "Data-Tools/layer-trace/", 
                                            Common.GetApplicationDataFolder(), 
                                            Assembly.GetExecutingAssembly()));
        }

        private void ReportBug()
        {
            System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL(
                                            "/docs/userguide/css/telbezo_help_ContentText.css",
                                            Common.GetApplicationDataFolder(),
                                            Common.AppName,
                                            Assembly.GetExecutingAssembly()));
        }

		#region Menu Callback Methods

        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Settings are applied first so the stored position and size take effect before
                // the drawing is loaded.
                UpgradeAndResizeSettings();

                OnInitialUIShown(getEnityStyles: true, isImportable: true);

                // The list handlers are attached only after the initial load, so filling the lists
                // during that load does not run them. Removing each handler before adding it keeps
                // a single subscription if Shown fires again.
                listLayers.ListBox.SelectedIndexChanged -= listLayers_SelectedIndexChanged;
                listLayers.ListBox.SelectedIndexChanged += listLayers_SelectedIndexChanged;

                listObjects.ListBox.SelectedIndexChanged -= listObjects_SelectedIndexChanged;
                listObjects.ListBox.SelectedIndexChanged += listObjects_SelectedIndexChanged;

                listObjects.ListBox.MouseDoubleClick -= listViewObjectsOnSelectedLayers_DoubleClick;
                listObjects.ListBox.MouseDoubleClick += listViewObjectsOnSelectedLayers_DoubleClick;
            }
            catch (Exception ex)
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.SomethingIsWrong, this );
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Settings are saved in FormClosing, while Location and Size still describe the
                // open window.
                SaveSettingsOnClose();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The license library is shut down, then the manager is disposed and cleared so a
            // second close cannot dispose it again.
            Common.ShutDownLicenseLibrary();

            if (this._LicenseManager != null)
            {
                _LicenseManager.Dispose();
                _LicenseManager = null;
            }
        }

		private void ToolStripMenuHelpVideoTutorials_ClickEvent( object sender, System.EventArgs e )
		{
			try
			{
                ShowVideoTutorials();
            }
			catch ( System.Exception ex )
			{
				Common.ShowException( ex, TELBEZOLayerTraceResources.MsgBoxTitle, this );
			}
		}

        private void aboutButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

		private void toolStripMenuAbout_Click( object sender, System.EventArgs e )
		{
			try
			{
                ShowAbout();
			}
			catch ( System.Exception ex )
			{
				Common.ShowException( ex, TELBEZOLayerTraceResources.MsgBoxTitle, this );
			}
		}

        private void toolStripMenuClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing and FormClosed, which save the settings and release the
                // license.
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void userGuideButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void toolStripMenuUserGuide_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void optionsButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

		private void toolStripMenuOptions_Click( object sender, System.EventArgs e )
		{
            try
            {
                ShowOptions();
            }
            catch ( System.Exception ex )
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.MsgBoxTitle, this );
            }
		}

        private void toolStripMenuChangeLicense_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the license manager acquired in the constructor.
                _LicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void ToolStripMenuHelpRequestFeature_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

		private void ToolStripMenuHelpReportBug_Click( object sender, System.EventArgs e )
		{
            try
            {
                ReportBug();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
		}

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void buttonDeleteSelectedLayer_Click( object sender, EventArgs e )
        {
            try
            {
                // The license is checked before anything changes. Returning here still runs the
                // finally block, which calls SetEnabledState(true).
                if ( Common.IsLicenseValid( _LicenseManager ) == false )
                {
                    return;
                }

                SetEnabledState( false ); // disable the UI

                var layer = listLayers.SelectedSingleItem as LayerTableRecord;

                if ( layer != null )
                {
                    // The name is read before deletion because it is needed for the status message
                    // afterwards.
                    var layerName = layer.Name;
                    // On success, the record is removed from the cache and the layer list is reset
                    // without a full reload. When DeleteLayer returns false, a warning is shown
                    // and nothing else changes.
                    if ( LayerUtilities.DeleteLayer( _AutoCADActiveDocument, layer ) )
                    {
                        UpdateStatusBar( string.Format( TELBEZOLayerTraceResources.LayerDeleted, layerName ) );
                        _AllLayers.Remove( layer );
                        this.listLayers.SetItems( _AllLayers );
                    }
                    else
                    {
                        MessageBox.Show( TELBEZOLayerTraceResources.LayerDeleteWarning,
                                        TELBEZOLayerTraceResources.CaptionWarning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning );
                    }
                }
                return;
            }
            catch ( System.Exception ex )
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.UnexpectedError, this );
                return;
            }
            finally
            {
                SetEnabledState( true );
            }
        }

        private void btnReplceSelectedLayer_Click(object sender, EventArgs e)
        {
            try
            {
                if ( Common.IsLicenseValid( _LicenseManager ) == false )
                {
                    return;
                }

                SetEnabledState( false ); // disable the UI

                var layer = listLayers.SelectedSingleItem as LayerTableRecord;

                if ( layer != null )
                {
                    // The selected objects are captured before the dialog opens, so its result
                    // applies to exactly this set.
                    var toBeSwapped = listObjects.SelectedItems.Cast<LayerResidentObject>().ToList();
                    if ( toBeSwapped.Count > 0 )
                    {
                        // The dialog receives every cached layer together with the name of the
                        // layer being replaced.
                        frmSelectLayer frm = new frmSelectLayer( _AllLayers, layer.Name );
                        if ( frm.ShowDialog() == DialogResult.OK )
                        {
                            LayerTableRecord newLayer = frm.SelectedLayer;
                            if ( newLayer != null )
                            {
                                foreach ( var lro in toBeSwapped )
                                {
                                    // Each object is moved from the selected layer to the chosen
                                    // layer, both given by name.
                                    lro.SwapLayer( _AutoCADActiveDocument, layer.Name, newLayer.Name );
                                }

                                // Rebuilds every cache against the same documents. The status
                                // message then reports how many objects were moved.
                                OnInitialUIShown( false, true );
                                UpdateStatusBar( string.Format( TELBEZOLayerTraceResources.LayerReplaced, toBeSwapped.Count ) );
                            }
                        }
                    }
                }
                return;
            }
            catch ( System.Exception ex )
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.UnexpectedError, this );
            }
            finally
            {
                SetEnabledState( true );
            }
        }

        private void listViewObjectsOnSelectedLayers_DoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // IndexFromPoint returns -1 when the double click is not on an item, so
                // double-clicking empty space does nothing. The edit handler is called with null
                // event arguments because it does not read them.
                if ( listObjects.ListBox.IndexFromPoint(e.Location) != -1 )
                {
                    btnManageLayerObject_Click( sender, null );
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void btnManageLayerObject_Click(object sender, EventArgs e)
        {
            try
            {
                if ( Common.IsLicenseValid( _LicenseManager ) == false )
                {
                    return;
                }

                SetEnabledState( false ); // disable the UI

                // Only a Civil3DStyle can be edited. Any other selected kind makes the cast null,
                // and nothing happens.
                var civ3dStyle = this.listObjects.SelectedSingleItem as Civil3DStyle;

                if (civ3dStyle != null && ManageStyle( civ3dStyle, _AutoCADActiveDocument, _AllLayers ) == true )
                {
                    OnInitialUIShown( false, true );
                    // Formatting the style object into the message uses its ToString.
                    UpdateStatusBar( string.Format( TELBEZOLayerTraceResources.StyleUpdated, civ3dStyle ) );
                }
                return;
            }
            catch ( System.Exception ex )
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.UnexpectedError, this );
            }
            finally
            {
                SetEnabledState( true );
            }
        }

        private bool ManageStyle( Civil3DStyle style_, Autodesk.AutoCAD.ApplicationServices.Document activeDoc, List<LayerTableRecord> layers )
        {
            // When the dialog returns OK, ClearLayer is called on the style and true is returned,
            // which makes the caller rebuild the caches. Cancel leaves everything unchanged.
            frmModifyStyleLayers frm = new frmModifyStyleLayers( activeDoc, style_, layers );
            if ( frm.ShowDialog() == DialogResult.OK )
            {
                style_.ClearLayer();
                return true;
            }
            return false;
        }

        private void btnPurgeObjectsButton_Click(object sender, EventArgs e)
        {
            try
            {
                if ( Common.IsLicenseValid( _LicenseManager ) == false )
                {
                    return;
                }

                SetEnabledState( false ); // disable the UI

                // Selected items that are not Civil3DStyle instances are skipped.
                var toBePurged = listObjects.SelectedItems.Cast<LayerResidentObject>().ToList();
                if ( toBePurged.Count > 0 )
                {
                    var count = 0;
                    var hasStyleInUse = new List<Civil3DStyle>();
                    foreach ( var lro in toBePurged )
                    {
                        var style = lro as Civil3DStyle;
                        if ( style != null )
                        {
                            // A style whose Purge returns false is collected for frmPurgeMessage.
                            // For example, with three selected styles where one fails, count is 2
                            // and the dialog lists one style.
                            if ( style.Purge( _AutoCADActiveDocument ) == true )
                            {
                                count++;
                            }
                            else
                            {
                                hasStyleInUse.Add( style );
                            }
                        }
                    }

                    // The caches are rebuilt before any message appears, so the lists already
                    // reflect the purge.
                    OnInitialUIShown( false, true );

                    if ( hasStyleInUse.Count > 0 )
                    {
                        frmPurgeMessage frm = new frmPurgeMessage( hasStyleInUse );
                        frm.ShowDialog( this );
                    }

                    UpdateStatusBar( string.Format( TELBEZOLayerTraceResources.StylesPurged, count ) );
                }
                return;
            }
            catch ( System.Exception ex )
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.UnexpectedError, this );
            }
            finally
            {
                SetEnabledState( true );
            }
        }

        /// <summary>
        /// This will assign an event to the left list selection index change 
        /// 
        /// It will call the UpdateLayerObjects() method to refresh the right list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void listLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // get the objects on the selected layer
                UpdateLayerObjects();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        void listObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selecting objects only recalculates which buttons are available.
                SetEnabledState( true );
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZOLayerTraceResources.MsgBoxTitle, this);
            }
        }

        private void statusTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Clears the text and stops the timer until UpdateStatusBar starts it again.
                lblStatusBar.Text = string.Empty;
                statusTimer.Stop();
                statusTimer.Enabled = false;
            }
            catch 
            {
                
            }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh also re-reads the active documents, so it picks up a drawing that was
                // activated after the form opened.
                OnInitialUIShown( true, true );
            }
            catch ( Exception ex )
            {
                Common.ShowException( ex, TELBEZOLayerTraceResources.SomethingIsWrong, this );
            }
        }

        private void requestFeatureButton_Click(object sender, EventArgs e)
        {
            // The toolbar Support button calls Common.ContactSupport with the request-feature
            // support type.
            Common.ContactSupport(TELBEZOSupportType.RequestFeature, this);
        }

        #endregion
    }
}
