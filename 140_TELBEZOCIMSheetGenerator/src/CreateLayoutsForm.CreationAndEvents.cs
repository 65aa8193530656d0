/*
 * Runs the layout-creation dialog. When the form is shown it fills its combo boxes from the
 * drawing's alignments, print-area blocks, viewshape polylines, layers, profiles and pipe
 * networks. On create, it gathers the checked map rows and turns the control values into settings
 * through GetCreateLayoutsSettings, the same method used when the form closes. It then checks
 * activation and the required block definitions before Layouts.CreateLayouts runs, with progress
 * shown in the progress bar. On closing, settings and window geometry are saved and matchline
 * blocks are created under a document lock; once closed, the product is closed and the products
 * data disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Authentication.Shared;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Civ = Autodesk.Civil.ApplicationServices;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Licensing.Client;
using static TELBEZO.CIM.SheetGenerator.SheetGenerator;

namespace TELBEZO.CIM.SheetGenerator
{
	internal partial class CreateLayoutsForm : Form, ISheetGeneratorForm
	{
    #region Private Methods

    #region General Methods

    /// <summary>
    /// Saves the current control values and window geometry, then creates matchline blocks; the
    /// empty catch swallows every exception, so nothing thrown here reaches the FormClosing
    /// handler's catch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveSettingsAndCreateMatchlines( )
		{
			try
			{
				GeneralSettings generalSettings;
				// GetCreateLayoutsSettings fills generalSettings from the controls, and the result
				// is written back so it is persisted by Save below.
				UserSettings.Current.CreateLayoutsSettings = GetCreateLayoutsSettings( out generalSettings );
        UserSettings.Current.GeneralSettings = generalSettings;
        // Location and Size are read only in the normal state; in the minimized or maximized state
        // they would give the minimized or maximized bounds instead of the restorable ones.
        if( WindowState == FormWindowState.Normal )
        {
          UserSettings.Current.CreateLayoutsFormWindowPosition = this.Location;
          UserSettings.Current.CreateLayoutsFormWindowSize = this.Size;
        }
        // Saving comes before matchline creation, so the settings are kept even if creating the
        // blocks fails.
        UserSettings.Current.Save( );

        // Changing the drawing database from a form event needs the document lock; the using block
        // releases it once CreateMatchlineBlocks returns.
        using( Document.LockDocument( ) )
          CreateMatchlineBlocks( Document.Database, generalSettings );
			}
			catch( Exception )
      { }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private CreateLayoutsSettings GetCreateLayoutsSettings( out GeneralSettings generalSettings )
		{
			CreateLayoutsSettings createLayoutsSettings = new CreateLayoutsSettings( );

			// Starts from the stored general settings, so any field not assigned below keeps its
			// saved value.
			generalSettings = UserSettings.Current.GeneralSettings;

			createLayoutsSettings.PlanAndProfile = rbPlanAndProfile.Checked;
			createLayoutsSettings.PlanAndPlan = rbPlanAndPlan.Checked;
			createLayoutsSettings.ProfileAndProfile = rbProfileAndProfile.Checked;
			createLayoutsSettings.PlanOnly = rbPlanOnly.Checked;
			createLayoutsSettings.ProfileOnly = rbProfileOnly.Checked;
			createLayoutsSettings.AlignmentName = cbAlignmentNames.Text;
			generalSettings.PlanViewshapeLayer = this.cbPlanViewshapeLayer.Text;
			generalSettings.ProfileViewshapeLayer = this.cbProfileViewshapeLayer.Text;
			generalSettings.PlanPrintAreaBlockName = cbPlanPrintAreaBlock.Text;
			generalSettings.ProfilePrintAreaBlockName = cbProfilePrintAreaBlock.Text;

			generalSettings.CreateMatchlineBlocks = cbCreateMatchlines.Checked;
			generalSettings.MatchlineBlockName = cbMatchlineBlockName.Text;
			generalSettings.MatchlineBlockStationAttribute = cbMatchlineBlockStationAttribute.Text;
			generalSettings.MatchlineBlockAdjacentSheetNameAttribute = cbMatchlineBlockAdjacentSheetName.Text;
			generalSettings.MatchlineBlockAdjacentSheetNumberAttribute = cbMatchlineBlockAdjacentSheetNumber.Text;
			generalSettings.MatchlineBlockFlipStateAttribute = cbMatchlineBlockFlipState.Text;
			generalSettings.CreateFirstMatchlineBlock = cbFirstMatchline.Checked;
			generalSettings.CreateLastMatchlineBlock = cbLastMatchline.Checked;
			generalSettings.MatchlineBlockLayer = cbMatchlineBlockLayer.Text;
			generalSettings.CreateProfileMatchlineBlocks = cbCreateProfileMatchlines.Checked;
			generalSettings.MatchlineTextProfileNames = cbMatchlineTextProfileNames.GetCheckedItems( );
			generalSettings.MatchlineTextPipeNetworkNames = cbMatchlineTextPipeNetworkNames.GetCheckedItems( );
			generalSettings.MatchlineHorizontalOffset = cbMatchlineHorizontalOffset.Text;
			generalSettings.ViewportScale = txtViewportScale.Text;

			createLayoutsSettings.LayoutName = cbLayoutName.Text;
			createLayoutsSettings.NorthArrowBlockName = cbNorthArrowBlockName.Text;
			// NumericUpDown.Value is a decimal, and Convert.ToInt32 rounds it to the nearest
			// integer, with halves going to even: 2.5 becomes 2.
			createLayoutsSettings.NumberOfLayoutsPerDrawing = Convert.ToInt32( numLayoutsPerDrawing.Value );
			generalSettings.LayoutNameTemplate = cbLayoutNameTemplate.Text;
			createLayoutsSettings.DrawingNameTemplate = cbDrawingNameTemplate.Text;
			generalSettings.SheetSetFile = GetSheetSetFile( );

			return createLayoutsSettings;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillComboBoxItems( )
		{
			cbAlignmentNames.SetItems( GetCivil3DAlignments( Document.Database, ObjectHostStatus.All ).Select( al => al.Name ).ToList( ), false );

      // Collects the block definitions behind every print-area block reference, with Distinct so
      // each definition is listed once even when it is inserted many times.
      List<ObjectId> printAreaBlockDefinitions = GetSheetGeneratorBlockReferences( Document.Database, SheetGeneratorEntityType.ModelPrintAreaBlock, ObjectHostStatus.All ).Select( r => r.BlockDefinitionId ).Distinct( ).ToList( );

      // Keeps only the block definitions found above and takes their names; the plan and profile
      // print-area combos share this one list.
      List<string> annotationBlockNames = GetBlockDefinitions( Document.Database, ObjectHostStatus.All ).Where( bd => printAreaBlockDefinitions.Contains( bd.ObjectId ) ).Select( bd => bd.Name ).ToList( );
			cbPlanPrintAreaBlock.SetItems( annotationBlockNames, false );
			cbProfilePrintAreaBlock.SetItems( annotationBlockNames, false );

			cbMatchlineBlockName.SetItems( GetBlockDefinitions( Document.Database, ObjectHostStatus.Direct ).Select( b => b.Name ).ToList( ), false );
			// Union joins the drawing's direct block definitions with the standard ones and drops
			// duplicates, so the north arrow list can offer blocks that are not yet in the
			// drawing.
			cbNorthArrowBlockName.SetItems( GetBlockDefinitions( Document.Database, ObjectHostStatus.Direct ).Union( GetStandardBlockDefinitions( ) ).Select( b => b.Name ).ToList( ), true );

			// The viewshape layer choices are the distinct layers of the existing viewshape
			// polylines, not every layer in the drawing.
			List<string> viewShapeLayerNames = GetSheetGeneratorPolylines( Document.Database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All ).Select( pl => pl.Layer ).Distinct( ).ToList( );
			cbPlanViewshapeLayer.SetItems( viewShapeLayerNames, false );
			cbProfileViewshapeLayer.SetItems( viewShapeLayerNames, false );

			List<string> matchlineBlockLayerNames = GetLayers( Document.Database, ObjectHostStatus.Direct ).Select( o => o.Name ).ToList( );
			cbMatchlineBlockLayer.SetItems( matchlineBlockLayerNames, false );

			cbMatchlineTextProfileNames.SetItems( GetCivil3DProfiles( Document.Database, ObjectHostStatus.All ).Select( o => o.Name ).ToList( ), false );
			cbMatchlineTextPipeNetworkNames.SetItems( GetCivil3DPipeNetworks( Document.Database, ObjectHostStatus.All ).Select( o => o.Name ).ToList( ), false );
		}

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void CreateLayouts( )
		{
      // Without an activated product the method returns before touching the controls or the
      // drawing.
      if( !Common.IsActivated( objProductsData ) )
        return;

			// Get the filepath of our Autocad drawing so we can delete the log file afterwards.
			String fileName = Document.Name;

      // Set only from the result of a creation run, and read in the finally block to decide
      // whether the dialog closes.
      bool closeDialog = false;

      try
      {
        EnableControls( false );
        // A negative value switches the bar to marquee while the rows are gathered, before any
        // real percentage is known.
        SetProgress( -1 );
        List<SheetGeneratorPolyline> selectedPolylines = new List<SheetGeneratorPolyline>( );
        // Only rows whose Use cell is checked add the polyline object held in their polyline cell.
        foreach( DataGridViewRow row in dgMap.Rows )
          if( (bool)row.Cells[colCAUse.Name].Value )
            selectedPolylines.Add( row.Cells[colCAPolyline.Name].Value as SheetGeneratorPolyline );
        // With no row checked, a message is shown and nothing is created, but the finally block
        // still resets the progress bar and controls.
        if( selectedPolylines.Count == 0 )
          Common.ShowMessage( "Invalid alignments chosen", true );
        else
        {
          GeneralSettings generalSettings;
          CreateLayoutsSettings createLayoutsSettings = GetCreateLayoutsSettings( out generalSettings );

          Layouts layouts = new Layouts( Document, generalSettings, createLayoutsSettings );
          layouts.ProgressChanged += CreateLayoutsForm_ProgressChanged;
          // Creation runs only if every nested check passes. A plan print-area block must exist
          // unless the mode is profile-only or profile-and-profile, and a profile block must exist
          // unless it is plan-only or plan-and-plan. The north arrow must have no definition id or
          // pass HasBlockDefinition. Layout block creation must succeed for the single chosen
          // layout name. For PlanAndProfile, both print-area blocks are therefore needed.
          if( layouts.PathUsesDefaultTemplate( ) )
            if( createLayoutsSettings.ProfileAndProfile || createLayoutsSettings.ProfileOnly || HasBlockDefinition( Document.Database, generalSettings.PlanPrintAreaBlockName, true ) )
              if( createLayoutsSettings.PlanAndPlan || createLayoutsSettings.PlanOnly || HasBlockDefinition( Document.Database, generalSettings.ProfilePrintAreaBlockName, true ) )
                if( GetBlockDefinitionId( Document.Database, createLayoutsSettings.NorthArrowBlockName ) == null || HasBlockDefinition( Document.Database, createLayoutsSettings.NorthArrowBlockName, true ) )
                  if( Layouts.IsLayoutBlockCreationOk( Document, generalSettings, createLayoutsSettings, new List<String>( ) { createLayoutsSettings.LayoutName }, true ) )
                  {
                    ProcessResult result = layouts.CreateLayouts( selectedPolylines );
                    // Document is read again from the active document so the report goes to the
                    // editor of whichever document is active after creation.
                    Document = AcApp.DocumentManager.MdiActiveDocument;
                    result.Report( Document.Editor );
                    closeDialog = result.SuccessFlag;
                  }
        }
      }
			catch( Exception ex )
      { Common.HandleError( ex, "Error creating layouts", this ); }
      finally
			{
				// Builds the log path by dropping the last four characters of the drawing name and
				// adding ".log", so "Site.dwg" becomes "Site.log"; a name shorter than four
				// characters makes Substring throw, and the empty catch ignores it.
				try
        {
          if( File.Exists( fileName.Substring( 0, fileName.Length - 4 ) + ".log" ) )
            File.Delete( fileName.Substring( 0, fileName.Length - 4 ) + ".log" );
        }
        catch
        { }

        // Runs on every path, including early messages and errors: 100 hides the bar, the controls
        // are re-enabled, and the dialog closes only after a successful run.
        SetProgress( 100 );
        EnableControls( true );
        if( closeDialog )
          Close( );
			}
		}

    [MethodImpl( MethodImplOptions.NoInlining )]
		private void CreateLayoutsForm_ProgressChanged( object sender, ProgressEventArgs e )
		{
			// Passes the percentage reported by Layouts straight to the progress bar.
			SetProgress( e.Percentage );
		}

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void SetProgress( Int32 percent )
    {
      // Negative values mean unknown progress and show a marquee, 100 or more hides the bar, and
      // anything between shows a continuous bar; for example, 45 sets the value to 45.
      if( percent < 0 )
      {
        pbDragDropSOS.Style = ProgressBarStyle.Marquee;
        pbDragDropSOS.Visible = true;
      }
      else if( percent >= 100 )
      {
        pbDragDropSOS.Visible = false;
      }
      else
      {
        pbDragDropSOS.Style = ProgressBarStyle.Continuous;
        pbDragDropSOS.Value = percent;
        pbDragDropSOS.Visible = true;
      }
      // DoEvents lets the form repaint, and handle pending input, while the long synchronous
      // creation keeps the UI thread busy.
      Application.DoEvents( );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOptionsForm( )
		{
			try
			{
				// The options dialog starts from the stored flag, and the flag is changed and
				// saved only when the dialog returns OK.
				OptionsForm oForm = new OptionsForm( UserSettings.Current.RememberLastCreateLayoutsFormWindowSizeAndPosition );
				if( oForm.ShowDialog( this ) == DialogResult.OK )
				{
					UserSettings.Current.RememberLastCreateLayoutsFormWindowSizeAndPosition = oForm.RememberLastWindowSizeAndPosition;
					UserSettings.Current.Save( );
				}
			}
			catch( Exception ex )
      { Common.HandleError( ex, "Error showing options", this ); }
    }

    #endregion

    #region Event Handlers

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void CreateLayoutsForm_Shown( object sender, EventArgs e )
    {
      try
      {
        // Combo items are filled before UpdateControls runs, and Refresh then repaints the form at
        // once.
        FillComboBoxItems( );
        UpdateControls( );
        this.Refresh( );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error loading form", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void CreateLayoutsForm_FormClosing( object sender, FormClosingEventArgs e )
    {
      try
      {
        // Every close, including Cancel and the automatic close after success, saves the settings
        // and creates matchlines here.
        SaveSettingsAndCreateMatchlines( );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error saving settings", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void CreateLayoutsForm_FormClosed( object sender, FormClosedEventArgs e )
    {
      // The product is closed first, then the products data is disposed and set to null; the null
      // check keeps a second call from disposing it again.
      Common.CloseProduct( );

      if( objProductsData != null )
      {
        objProductsData.Dispose( );
        objProductsData = null;
      }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void LinkLabelViewOnlineHelp_LinkClicked( object sender, EventArgs e )
    {
      try
      {
        ControlsHelpers.ShowOnlineHelp( );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error showing online help", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void LinkLabelTechnicalSupport_LinkClicked( object sender, EventArgs e )
    {
      // The only handler here without its own try block, so an exception from the support dialog
      // is not routed to Common.HandleError.
      Common.ShowTechnicalSupportDialog( TELBEZOSupportType.SheetGenerator, this );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void llAbout_LinkClicked( object sender, EventArgs e )
    {
      try
      {
        ControlsHelpers.ShowAboutDialog( this );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error showing about dialog", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void llAbout_LinkClicked2( object sender, EventArgs e )
    {
      try
      {
        // Shows the same about dialog as llAbout_LinkClicked, through a separate handler.
        ControlsHelpers.ShowAboutDialog( this );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error showing about dialog", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void llCancel_LinkClicked( object sender, EventArgs e )
    {
      try
      {
        // Closing raises FormClosing, which saves the settings and creates matchlines before the
        // form goes away.
        Close( );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error closing form", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void llLearnMore_LinkClicked( object sender, EventArgs e )
    {
      try
      {
        ControlsHelpers.ShowCreateSheetsHelpMethod1( this );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error showing help", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void llLearnMore_LinkClicked2( object sender, EventArgs e )
    {
      try
      {
        // Shows the same help as llLearnMore_LinkClicked.
        ControlsHelpers.ShowCreateSheetsHelpMethod1( this );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error showing help", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void llSaveSettings_LinkClicked( object sender, EventArgs e )
    {
      try
      {
        ShowOptionsForm( );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error showing settings", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void llSaveSettings_LinkClicked2( object sender, EventArgs e )
    {
      try
      {
        // Opens the same options dialog as llSaveSettings_LinkClicked.
        ShowOptionsForm( );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error showing settings", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void LinkLabelLicenseChange_LinkClicked( object sender, EventArgs e )
    {
      try
      {
        // Calls ChangeLicensing on the products data that FormClosed later disposes.
        objProductsData.ChangeLicensing( );
      }
      catch( Exception ex )
      { Common.HandleError( ex, "Error changing licensing", this ); }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void btnDefault_Click( object sender, EventArgs e )
    {
      try
      {
        // Restores the default paths; any error is shown through Common.HandleError instead of
        // reaching the caller.
        ControlsHelpers.SetPathsToDefaults( );
      }
      catch( Exception ex )
      {
        Common.HandleError( ex, "Error restoring default paths", this );
      }
    }

    #endregion

    #endregion
  }
}
