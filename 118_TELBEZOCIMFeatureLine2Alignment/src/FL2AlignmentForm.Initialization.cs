/*
 * Partial part of a modal WinForms dialog that runs inside AutoCAD Civil 3D and collects options
 * for building an alignment from a feature line. The constructor checks the license and throws if
 * it fails, then sets up analytics and tooltips. A caller passes the Civil document and an open
 * transaction to ShowAlignmentDialog. That method fills the site, style and layer combos from the
 * drawing, blocks in AutoCAD's modal loop, and returns the status that CloseWithStatus records.
 * Window bounds are kept in user settings, and the menu handlers open help, the About box,
 * options, web pages or a local installer.
 */
namespace TELBEZO.CIM.FeatureLine2Alignment
{
   using System ;
   using System.Drawing;
   using System.Reflection ;
   using System.Windows.Forms ;
   using System.Linq ;
   using System.Collections.Generic ;
   using TELBEZO.Util.CommonDialogs;
   using TELBEZO.Authentication;
   using TELBEZO.CIM.FeatureLine2Alignment.Classes;
   using TELBEZO.CIM.FeatureLine2Alignment.Helpers ;
   using mdt      = Autodesk.AutoCAD.ApplicationServices ;
   using acdb     = Autodesk.AutoCAD.DatabaseServices ;
   using civDB    = Autodesk.Civil.DatabaseServices ;
   using civApp   = Autodesk.Civil.ApplicationServices ;

   internal partial class FL2AlignmentForm : Form
   {
      #region Ctor for every alternate call
      /// <summary>
      /// The status starts as Cancel, so closing the form without choosing reports Cancel. Building
      /// the form throws when the license check does not set its flag.
      /// </summary>
      public FL2AlignmentForm
      (
      )
      {
         InitializeComponent() ;

         currentStatus = status.Cancel ;

         // The alignment type combo and label are hidden here, although InitializeToolTips still
         // fills the combo's data source.
         alignmentTypeComboBox.Visible = false ;
         alignmentTypeLabel.Visible = false ;

         if ( Common.ShouldHideMenuItem() )
         {
            dropMenuItem14.Visible = false ;
         }
         else
         {
            dropMenuItem14.Visible = true ;
         }

         bool hasLateLoadLInfo = false ;
         // Both arguments are filled by ref; the flag starts false, so the exception below is
         // raised unless InitializeLicense sets it to true.
         Common.InitializeLicense
         (
            ref licenseManager, ref hasLateLoadLInfo
         ) ;

         if ( ! hasLateLoadLInfo )
         {
            throw new Exception
               (StringTable.StringTable.GetString (2418)) ;
         }

         // Analytics and tooltips are set up only after the license check has passed.
         Common.InitializeAnalytics() ;

         InitializeToolTips() ;
      }
      #endregion

      #region Busy cursor call
      // indicate to the user when the form is busy.
      internal void SetControlsEnabled ( bool enable )
      {
         // Cursor failures are swallowed so that enabling or disabling the controls still runs.
         // Passing false shows the wait cursor, and passing true restores the default one.
         try
         {
            if (enable == false)
            {
               Cursor.Current = Cursors.WaitCursor;
            }
            else
            {
               Cursor.Current = Cursors.Default;
            }
            Cursor.Show ( );
         }
         catch
         {
         }
         // Only top-level controls are switched; in WinForms, child controls follow their
         // container's Enabled state. Each control has its own try, so one failure does not stop
         // the rest.
         foreach ( var control in Controls )
         {
            try
            {
               (control as Control).Enabled = enable ;
            }
            catch
            {
            }
         }
      }
      #endregion
      
      #region Window positioning code
      /// <summary>
      /// Any settings error is swallowed, and the form keeps its designer location and size.
      /// </summary>
      private void RestoreWindowState ()
      {
         try
         {
            // When UpdateRequired is set, Upgrade pulls in settings from an earlier install. The
            // flag is then cleared and saved, so the upgrade runs once.
            if (TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.UpdateRequired)
            {
               TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.Upgrade ();
               TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.UpdateRequired = false;
               TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.Save ();
            }

            if (TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.RememberLastWindowSizeAndPosition)
            {
               // multi monitor valid test
               if (System.Windows.Forms.Screen.AllScreens.Length == 1
                  && System.Windows.Forms.Screen.PrimaryScreen != null)
               {
                  // This off-screen check applies only with a single monitor. For example, with a
                  // 1920-wide working area, a saved X of 2500 fails it, and so does X = -900 with
                  // width 800, because -900 + 800 = -100 < 0. Either case puts the form at
                  // (200,200) and skips restoring the size. Y is not checked.
                  if (TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width
                     || TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowPosition.X + TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowSize.Width < 0)
                  {
                     this.Location = new Point (200, 200);
                     return;
                  }
               }
               // window Position
               if (TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowPosition.X != 0
                  || TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowPosition.Y != 0)
               {
                  // A saved position of (0,0) counts as never saved, so the designer location
                  // stays.
                  this.Location = TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowPosition;
               }
               // window Size
               if (TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowSize.Width != 0
                  || TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowSize.Height != 0)
               {
                  // A saved size of 0 by 0 likewise leaves the designer size unchanged.
                  this.Size = TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowSize;
               }
            }
            else
            {
               // With remembering turned off, the form always opens at (200,200).
               this.Location = new Point (200, 200);
            }
         }
         catch
         {
         }
      }

      private void SaveWindowState ()
      {
         try
         {
            // Only the Normal state is stored, so minimized or maximized bounds never replace the
            // last restored ones read by RestoreWindowState.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
               TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowPosition = this.Location;
               TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.MainFormWindowSize = this.Size;
               TELBEZO.CIM.FeatureLine2Alignment.Properties.Settings.Default.Save ();
            }
         }
         catch
         {
         }
      }
      #endregion

      #region Menu ButtonClicks
      private void ShowUserGuide ( )
      {
         UserGuideFunctions.ShowUserGuide ( Common.GetUserGuideName ( ), this ) ;
      }

      private void ShowAboutDialog ( )
      {
         string latestInstallerDownloadUrl = string.Empty ;
         // Both links come from the license info and are passed into the About form's data along
         // with the product details.
         string buyNowUrl = Common.GetLicenseInfo ( ).GetBuyNowUrl ( ) ;
         latestInstallerDownloadUrl = Common.GetLicenseInfo ( ).GetLatestInstallerDownloadUrl ( ) ;
         AboutForm about = new AboutForm ( new AboutFormData ( Common.GetAddOnName ( ), Common.GetProductName ( ), Common.GetProductVersion ( ), Common.GetProductDescription ( ), Common.GetProductCode ( ), Common.GetUserGuideName ( ), Assembly.GetExecutingAssembly ( ), latestInstallerDownloadUrl, buyNowUrl, StringTable.StringTable.GetString (2456), StringTable.StringTable.GetString (2536))
         {
            ProductFamily = ProductFamily.CROSSCUTTING
         } ) ;
         about.ShowDialog ( this ) ;
      }

      private void OpenVideos ()
      {
         // Process.Start with a URL hands it to the shell, which opens the default browser.
         System.Diagnostics.Process.Start ( AboutForm.GetVideosURL ( Common.GetAddOnName ( ) ) ) ;
      }

      private void ShowOptions ( )
      {
         try
         {
            OptionsForm form = new OptionsForm ( ) ;
            form.ShowDialog ( this ) ;
         }
         catch ( Exception ex )
         {
            // Exceptions from the options dialog are reported to the user instead of reaching the
            // caller.
            Common.ShowException ( ex, StringTable.StringTable.GetString (2618), this ) ;
         }
      }

      private void OpenFeatureRequest ( )
      {
         System.Diagnostics.Process.Start ( AboutForm.UpdateRequestFeatureURL (StringTable.StringTable.GetString (2456), Common.GetAddOnName ( ), Assembly.GetExecutingAssembly ( ) ) ) ;
      }

      private void OpenBugReport ( )
      {
         System.Diagnostics.Process.Start ( AboutForm.UpdateReportBugURL (StringTable.StringTable.GetString (2536), Common.GetAddOnName ( ), Common.GetProductVersion ( ), Assembly.GetExecutingAssembly ( ) ) ) ;
      }
      #endregion

      #region Public methods

      // this is a modal form
      // so it blocks when the control is returned to the main program.
      // and it returns after the OK|Cancel button is pressed indicating that the form was closed
      // and hence acquire results
      public status ShowAlignmentDialog ( civApp.CivilDocument objCivilDocument, acdb.Transaction objTransaction )
      {
         // The document and transaction are kept in fields, and every Populate method reads
         // through them, so they must be set before LoadSettingsAndControls.
         civilDocument = objCivilDocument ;
         transaction = objTransaction ;

         // Resetting the status lets a reused form instance report Cancel unless a button sets
         // something else.
         currentStatus = status.Cancel ;
   
         LoadSettingsAndControls ( ) ;
    
         // ShowModalDialog blocks until the form closes; currentStatus then holds the value set by
         // CloseWithStatus.
         mdt.Application.ShowModalDialog ( this ) ;

         return ( currentStatus ) ;
      }
      #endregion

      #region Button Response routines

      private void CloseWithStatus ( status newStatus )
      {
         // The status is stored before Close so that ShowAlignmentDialog returns it once the modal
         // loop ends.
         currentStatus = newStatus ;
         Close ( ) ;
      }

      private void OpenInstaller ( ) //local Function
      {
         try
			{
            // The path is the common application data folder plus two string-table segments. If
            // the file is missing, a warning naming the path is shown instead of a launch.
            string fileLocation = System.IO.Path.Combine( System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), StringTable.StringTable.GetString (2702)), StringTable.StringTable.GetString (2756));
			    if (!System.IO.File.Exists(fileLocation))
		     	{
		    		System.Windows.Forms.MessageBox.Show(String.Format(StringTable.StringTable.GetString (2832), fileLocation), StringTable.StringTable.GetString (2906), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			    }
			    else
			    {
			 		System.Diagnostics.Process.Start(fileLocation);
			    }
			}
		   catch ( Exception ex )
         {
            // Any failure while building the path or starting the file is shown in a message box
            // rather than thrown.
            System.Windows.Forms.MessageBox.Show(StringTable.StringTable.GetString (2948) + ex.Message);
         }			
      }
      #endregion

      #region initialize forms attributes
      public void InitializeToolTips ( )
      {
         // The status is reset here as well, since this public method can be called outside the
         // constructor.
         currentStatus = status.Cancel ;

         alignmentToolTip = new ToolTip ( );
         profileToolTip = new ToolTip ( );
         stationToolTip = new ToolTip ( );
         styleToolTip = new ToolTip ( );
         labelToolTip = new ToolTip ( );
         helpToolTip = new ToolTip ( );

         alignmentToolTip.SetToolTip
         (
            browseSplitButton, StringTable.StringTable.GetString (2994)
         );
         profileToolTip.SetToolTip
         (
            createSplitButton, StringTable.StringTable.GetString (3028)
         ) ;
         stationToolTip.SetToolTip
         (
            profileSplitButton, StringTable.StringTable.GetString (3084)
         ) ;
         styleToolTip.SetToolTip
         (
            profileStyleSplitButton, StringTable.StringTable.GetString (3148)
         ) ;
         labelToolTip.SetToolTip
         (
            labelSplitButton, StringTable.StringTable.GetString (3200)
         ) ;
         helpToolTip.SetToolTip
         (
            designCheckSplitButton, StringTable.StringTable.GetString (3260)
         ) ;
         
         // This tooltip goes to browseButton2 and is held only in a local variable, unlike the six
         // field tooltips above.
         ToolTip StationTooltip = new ToolTip ( );
         StationTooltip.SetToolTip
         (
            browseButton2, StringTable.StringTable.GetString (3318)
         ) ;

         // The settings path text is set when the form is built, not on each ShowAlignmentDialog
         // call.
         filePathTextBox.Text = Civil3DSettings.BuildSettingsPath ( ) ;
         
         alignmentTypeComboBox.DataSource = TELBEZO.CIM.FeatureLine2Alignment.Classes.EnumAlias<Autodesk.Civil.DatabaseServices.AlignmentType>.GetAlignmentTypes ( ).ToList ( ) ;
         // The display and value member names come from the string table and must match property
         // names of the items returned by GetAlignmentTypes.
         alignmentTypeComboBox.DisplayMember = StringTable.StringTable.GetString (3372) ;
         alignmentTypeComboBox.ValueMember = StringTable.StringTable.GetString (3384) ;
      }
        
      /// <summary>
      /// Settings are read first because PopulateAlignmentStyles uses alignmentSettings for its
      /// default selection.
      /// </summary>
      private void LoadSettingsAndControls ( )
      {
         // Get Civil 3D object settings
         alignmentSettings = civilDocument.Settings.GetSettings <Autodesk.Civil.Settings.SettingsAlignment> ( );
         profileSettings = civilDocument.Settings.GetSettings <Autodesk.Civil.Settings.SettingsProfile> ( );
         // The station settings are taken by casting the alignment settings to SettingsAmbient.
         stationSettings = ((Autodesk.Civil.Settings.SettingsAmbient) alignmentSettings).Station;

         SuggestAlignmentName ( );

         SetDefaultDescription ( );
         
         PopulateSites ( );

         PopulateAlignmentStyles ( );
         
         PopulateLayers ( );

         FillAlignmentLabelSetCombo ( );

         FillProfileStyleCombo ( );

         FillProfileLabelSetCombo ( );

         FillDesignCheckSetCombo ( );
      } //end of initialize form attributes

      private void SuggestAlignmentName ( )
      {
         // The suggestion is the current alignment count plus one, so a drawing with 3 alignments
         // gets the format filled with 4. It is applied only when the box is empty, so a name
         // already typed survives later calls.
         string name = string.Format( StringTable.StringTable.GetString (3398), ( civilDocument.GetAlignmentIds ( ).Count + 1 ) ) ;
         if ( newNameTextBox.Text.Length == 0 )
         {
            newNameTextBox.Text = name ;
         }
      }

      private void SetDefaultDescription ( )
      {
         // The default prefix likewise fills only an empty box.
         if ( prefixTextBox.Text.Length == 0 )
         {
            prefixTextBox.Text = StringTable.StringTable.GetString (3440) ;
         }
      }

      private void PopulateSites ( )
      {
         // get list of site names in the drawing and load the combo
         List <string> siteNames = new List <string> ( );
         // A fixed string-table entry is always first, so SelectedIndex 0 picks it instead of a
         // real site.
         siteNames.Add ( StringTable.StringTable.GetString (2402) );

         foreach ( acdb.ObjectId id in civilDocument.GetSiteIds ( ) )
         {
            // Each site is opened read-only through the caller's transaction to read its name.
            civDB.Site objSite = transaction.GetObject ( id, acdb.OpenMode.ForRead ) as civDB.Site ;
            siteNames.Add ( objSite.Name ) ;
         }
         
         // On the first fill the item count then equals the list length, so the block below runs
         // only on later calls when the number of sites has changed.
         if ( nameComboBox.Items.Count == 0 )
         {
            nameComboBox.Items.AddRange ( siteNames.ToArray ( ) ) ;
            nameComboBox.SelectedIndex = 0 ;
         }

         // check to see if the sites have changed, but retain the selected item if it still exists
         if ( nameComboBox.Items.Count != siteNames.Count )
         {
            // Find returns the site name equal to the combo text, or null if that site is gone.
            // Assigning null leaves no site selected.
            string selectedSiteName = siteNames.Find ( delegate ( string sitename ) { return sitename == nameComboBox.Text ; } );
            nameComboBox.Items.Clear ( );
            nameComboBox.Items.AddRange ( siteNames.ToArray ( ) ) ;
            nameComboBox.SelectedItem = selectedSiteName ;
         }
      }

      private void PopulateAlignmentStyles ( )
      {
         // get list of alignment style names in the drawing (erase empty styles, if found) and load the combo
         List <string> alignmentStyleNames = new List <string> ( );
         civDB.Styles.AlignmentStyleCollection objAlignmentStyleCollection = civilDocument.Styles.AlignmentStyles ;
         
         foreach ( acdb.ObjectId id in objAlignmentStyleCollection )
         {
            civDB.Styles.AlignmentStyle objStyle = transaction.GetObject ( id, acdb.OpenMode.ForRead ) as civDB.Styles.AlignmentStyle ;
            alignmentStyleNames.Add ( objStyle.Name ) ;
         }

         if ( labelComboBox.Items.Count == 0 )
         {
            labelComboBox.Items.AddRange ( alignmentStyleNames.ToArray ( ) );
            // The first selection is the drawing's default alignment style name from the Civil
            // settings.
            labelComboBox.SelectedItem = alignmentSettings.StyleSettings.AlignmentStyle.Value ;
         }

         // check to see if the styles have changed, but retain the selected item if it still exists
         if ( labelComboBox.Items.Count != alignmentStyleNames.Count )
         {
            // As with sites, a rebuild happens only when the number of styles differs from the
            // items already listed.
            string selectedAlignmentStyleName = alignmentStyleNames.Find ( delegate ( string stylename ) { return stylename == labelComboBox.Text ; } );
            civDB.Styles.AlignmentStyleCollection styles = civilDocument.Styles.AlignmentStyles ;
            // If the current text matches no style, Find gives null and the indexer lookup is
            // skipped.
            acdb.ObjectId styleObjectId = selectedAlignmentStyleName != null ? styles [ selectedAlignmentStyleName ] : acdb.ObjectId.Null ;
            civDB.Styles.AlignmentStyle objStyle = styleObjectId.IsNull ? null : transaction.GetObject ( styleObjectId, acdb.OpenMode.ForRead ) as civDB.Styles.AlignmentStyle ;

            // if the style to delete is enpty, erase it...
            if ( objStyle != null && objStyle.DateCreated == objStyle.DateModified )
            {
               // A style whose creation and modification dates are equal is reopened for write and
               // erased, since Erase needs write mode. The method then returns before the combo is
               // rebuilt, so the combo keeps its earlier items.
               objStyle = transaction.GetObject ( styleObjectId, acdb.OpenMode.ForWrite ) as civDB.Styles.AlignmentStyle ;
               objStyle.Erase ( ) ;
               
               return;
            }
            labelComboBox.Items.Clear ( );
            labelComboBox.Items.AddRange ( alignmentStyleNames.ToArray ( ) );
            // The earlier selection is restored by name, or cleared when Find returned null.
            labelComboBox.SelectedItem = selectedAlignmentStyleName ;
         }
      }

      private void PopulateLayers ( )
      {
         // get list of Layers names in the drawing and load combo
         elevationComboBox.Items.Clear ( );

         // The configured layer for Alignment objects supplies the default selection below.
         Autodesk.Civil.Settings.SettingsObjectLayerType layerType = Autodesk.Civil.Settings.SettingsObjectLayerType.Alignment;
         Autodesk.Civil.Settings.SettingsObjectLayer objectLayerSettings = civilDocument.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting ( layerType );
         
         mdt.Document objDocument = mdt.Core.Application.DocumentManager.MdiActiveDocument ;
         // The layer table comes from the active document's database but is read through the
         // transaction passed to ShowAlignmentDialog.
         foreach ( var id in ( transaction.GetObject ( objDocument.Database.LayerTableId, acdb.OpenMode.ForRead ) as acdb.LayerTable ) )
         {
            acdb.LayerTableRecord objLayerTableRecord = transaction.GetObject ( id, acdb.OpenMode.ForRead ) as acdb.LayerTableRecord ;
            elevationComboBox.Items.Add ( objLayerTableRecord.Name ) ;
         }
         
         // The configured alignment layer is selected when it exists; otherwise the first listed
         // layer is chosen. The list is cleared at the start, so repeated calls do not add
         // duplicates.
         if ( elevationComboBox.Items.Contains ( objectLayerSettings.LayerName ) )
         {
            elevationComboBox.SelectedItem = objectLayerSettings.LayerName ;
         }
         else
         {
            elevationComboBox.SelectedItem = elevationComboBox.Items [ 0 ];
         }
      }
      #endregion
   }
}
