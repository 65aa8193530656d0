/*
 * Provides the Civil 3D commands that build, adjust and update plan and profile sheets. Each
 * command first runs the shared environment check. The dialog commands then confirm that the
 * drawing holds the alignments, profile views, blocks or plan groups they need before opening a
 * form. MOVEONPROFILEVIEWS and UPDATEPROFILEVIEWPARTS add a license check and change the database
 * directly inside one transaction. MOVEONPROFILEVIEWS shifts selected objects by station and
 * elevation offsets across profile views, and UPDATEPROFILEVIEWPARTS adds network parts to
 * selected profile views or removes them by distance and range overlap. The layout commands save
 * the drawing first, and the create commands warn about Civil objects that are not references.
 * Initialize builds the static CivilAddIn when the assembly loads.
 */
namespace TELBEZO.CIM.SheetGenerator
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using Autodesk.AutoCAD.ApplicationServices;
  using Autodesk.AutoCAD.EditorInput;
  using Autodesk.AutoCAD.Geometry;
  using Autodesk.AutoCAD.Runtime;
  using Autodesk.Civil.DatabaseServices;
  using Autodesk.Civil.ApplicationServices;
  using Autodesk.AutoCAD.DatabaseServices;
  using TELBEZO.C3D.Shared;
  using TELBEZO.CIM.SheetGenerator.Forms;
  using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
  using Exception = System.Exception;

  /// <summary>
  /// The supported commands of the tool.
  /// </summary>
  public class Commands : IExtensionApplication
  {
    /// <summary>
    /// The constant command for the View Shapes capability.
    /// </summary>
    private const string ViewshapesCommand = "VIEWSHAPES";
    
    /// <summary>
    /// The constant command for the Site View Shapes capability.
    /// </summary>
    private const string SiteViewshapesCommand = "SITEVIEWSHAPES";

    /// <summary>
    /// The constant command for the Adjust Views capability.
    /// </summary>
    private const string AdjustViewsCommand = "ADJUSTVIEWS";

    /// <summary>
    /// The constant command for the Profile View Shapes capability.
    /// </summary>
    private const string ProfileViewshapesCommand = "PROFILEVIEWSHAPES";

    /// <summary>
    /// The constant command for the Create Layouts capability.
    /// </summary>
    private const string CreateLayoutsCommand = "CREATELAYOUTS";
    
    /// <summary>
    /// The constant command for the Site Create Layouts capability.
    /// </summary>
    private const string CreateSiteLayoutsCommand = "CREATESITELAYOUTS";

    /// <summary>
    /// The constant command for the Update Layouts capability.
    /// </summary>
    private const string UpdateLayoutsCommand = "UPDATELAYOUTS";
    
    /// <summary>
    /// The constant command for the Site Update Layouts capability.
    /// </summary>
    private const string UpdateSiteLayoutsCommand = "UPDATESITELAYOUTS";

    /// <summary>
    /// The constant command for the Move Objects on Profile Views capability.
    /// </summary>
    private const string MoveOnProfileViewsCommand = "MOVEONPROFILEVIEWS";

    /// <summary>
    /// The constant command for the Update Profile View Parts capability.
    /// </summary>
    private const string UpdateProfileViewPartsCommand = "UPDATEPROFILEVIEWPARTS";

    /// <summary>
    /// The error message text to show when there are no alignments in the drawing.
    /// </summary>
    private const string AlignmentError = "The drawing must contain at least one Alignment, either live, a Data Reference, or an Xref Overlay.";

    /// <summary>
    /// The error message text to show when there are no data referenced alignments in the drawing.
    /// </summary>
    private const string LinkedAlignmentError = "The drawing must contain at least one data referenced Alignment.";

    /// <summary>
    /// The error message text to show when there are no local alignments in the drawing.
    /// </summary>
    private const string LocalAlignmentError = "The drawing must contain at least one Alignment";

    /// <summary>
    /// The error message text to show when there are no profile views in the drawing.
    /// </summary>
    private const string ProfileViewError = "The drawing must contain at least one profile view, either live, a Data Reference, or an Xref Overlay.";

    /// <summary>
    /// The error message text to show when there are no local profile views in the drawing.
    /// </summary>
    private const string LocalProfileViewError = "The drawing must contain at least one profile view.";

    /// <summary>
    /// The error message text to show when there are no blocks in the drawing.
    /// </summary>
    private const string BlockError = "At least one block must exist in the drawing for print area block insertion.";

    /// <summary>
    /// Shown by the site layout commands when reading plan groups from the drawing and its xrefs
    /// gives null or an empty collection.
    /// </summary>
    private const string PlanGroupError = "The drawing must contain at least one PlanGroup";

    /// <summary>
    /// Gets the civil 3d specific information about the user's environment.
    /// </summary>
    internal static CivilAddIn CivilAddIn { get; private set; }

    /// <summary>
    /// Dialog wrapper to the VIEWSHAPES AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.ViewshapesCommand)]
    public void CreateViewShapes()
    {
      // The environment check comes before anything touches the drawing, and any exception it
      // throws is reported and ends the command.
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      // The checks run in a fixed order (alignments of any hosting status, then directly hosted
      // blocks), and the first one that fails shows its message and returns, so the user sees at
      // most one message.
      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      if (SheetGenerator.GetAlignments(activeDoc.Database, ObjectHostStatus.All).Count == 0)
      {
        Common.ShowMessage(Commands.AlignmentError);
        return;
      }

      // Only directly hosted block definitions count here, unlike the All status used for
      // alignments just above, so blocks that appear only through references do not satisfy this
      // check.
      if (SheetGenerator.GetBlockDefinitions(activeDoc.Database, ObjectHostStatus.Direct).Count == 0)
      {
        Common.ShowMessage(Commands.BlockError);
        return;
      }

      try
      {
        // Show the View Shapes Form
        Common.ShowForm(new ViewShapesForm(activeDoc), false);
      }
      catch (Exception ex)
      {
        // Exceptions whose message contains "Licens" in any letter case are swallowed without a
        // dialog; for example, a message of "License not found" would match, while every other
        // failure goes to ShowException with this context text.
        if (!ex.Message.Contains("Licens", StringComparison.InvariantCultureIgnoreCase))
        {
          Common.ShowException(ex, "Creating View Shapes", null);
        }
      }
    }
    /// <summary>
    /// Dialog wrapper to the SITEVIEWSHAPES AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.SiteViewshapesCommand)]
    public void CreateGridViewShapes()
    {
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      // This grid variant checks only for block definitions and does not require any alignment in
      // the drawing.
      if (SheetGenerator.GetBlockDefinitions(activeDoc.Database, ObjectHostStatus.Direct).Count == 0)
      {
        Common.ShowMessage(Commands.BlockError);
        return;
      }

      try
      {
        // Show the Grid View Shapes Form
        Common.ShowForm(new GridViewShapesForm(activeDoc), false);
      }
      catch (Exception ex)
      {
        if (!ex.Message.Contains("Licens", StringComparison.InvariantCultureIgnoreCase))
        {
          Common.ShowException(ex, "Creating Grid View Shapes", null);
        }
      }
    }

    /// <summary>
    /// Dialog wrapper to the ADJUSTVIEWS AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.AdjustViewsCommand, CommandFlags.UsePickSet | CommandFlags.Redraw)]
    public void AdjustViews()
    {
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      // Alignments are counted across all hosting statuses here, while profile views must be
      // hosted directly in this drawing before the form opens.
      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      if (SheetGenerator.GetAlignments(activeDoc.Database, ObjectHostStatus.All).Count == 0)
      {
        Common.ShowMessage(Commands.LocalAlignmentError);
        return;
      }

      if (SheetGenerator.GetProfileViews(activeDoc.Database, ObjectHostStatus.Direct).Count == 0)
      {
        Common.ShowMessage(Commands.LocalProfileViewError);
        return;
      }
      // The pick set is read only after both checks pass; passing true makes the helper prompt for
      // profile views when the pre-selection holds none, and Direct limits that prompt to profile
      // views hosted directly in the drawing.
      List<SheetGeneratorBaseDBObject> profileViewsFromSelection = Commands.GetProfileViewsFromCurrentSelection(activeDoc, true, ObjectHostStatus.Direct);

      try
      {
        // Show the Adjust Views Form
        Common.ShowForm(new AdjustViewsForm(activeDoc, profileViewsFromSelection), false);
      }
      catch (Exception ex)
      {
        if (!ex.Message.Contains("Licens", StringComparison.InvariantCultureIgnoreCase))
        {
          Common.ShowException(ex, "Adjusting Views", null);
        }
      }
    }

    /// <summary>
    /// Dialog wrapper to the PROFILEVIEWSHAPES AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.ProfileViewshapesCommand, CommandFlags.UsePickSet | CommandFlags.Redraw)]
    public void ProfileViewshapes()
    {
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      // All three checks use the All hosting status, so alignments, profile views and blocks
      // reached through references also satisfy them.
      if (SheetGenerator.GetAlignments(activeDoc.Database, ObjectHostStatus.All).Count == 0)
      {
        Common.ShowMessage(Commands.AlignmentError);
        return;
      }

      if (SheetGenerator.GetProfileViews(activeDoc.Database, ObjectHostStatus.All).Count == 0)
      {
        Common.ShowMessage(Commands.ProfileViewError);
        return;
      }

      if (SheetGenerator.GetBlockDefinitions(activeDoc.Database, ObjectHostStatus.All).Count == 0)
      {
        Common.ShowMessage(Commands.BlockError);
        return;
      }

      // Profile views in the pre-selection are taken as they are; if there are none the user is
      // prompted, and with All the prompt may return referenced profile views.
      List<SheetGeneratorBaseDBObject> profileViewsFromSelection = Commands.GetProfileViewsFromCurrentSelection(activeDoc, true, ObjectHostStatus.All);

      // Show the Profile View Shapes Form
      Common.ShowForm(new ProfileViewShapesForm(activeDoc, profileViewsFromSelection), false);
    }

    /// <summary>
    /// Calls InitializeLicensing, which fills the manager and the flag by reference, and throws
    /// "License not found" when the flag stays false. The callers run this inside their
    /// environment-check try, whose catch reports every exception, so this message is shown rather
    /// than filtered out by the "Licens" test in the later catch blocks.
    /// </summary>
    private void CheckLicenseForNonUICommand()
    {
      bool isLicensed = false;
      Licensing.Client2.LicenseManager manager = null;
      Common.InitializeLicensing(ref manager, ref isLicensed, null);
      if (!isLicensed)
      {
        throw new Exception("License not found");
      }
      // On the licensed path the manager is disposed right after the check, so this method holds
      // no license state after it returns.
      manager.Dispose();
      manager = null;
    }

    /// <summary>
    /// Dialog wrapper to the MOVEONPROFILEVIEWS AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.MoveOnProfileViewsCommand, CommandFlags.UsePickSet | CommandFlags.Redraw)]
    public void MoveProfileViewObjects()
    {
      try
      {
        Common.ValidateEnvironment();
        // The license check runs only after ValidateEnvironment succeeds, because an exception
        // from either call ends the command in the same catch.
        this.CheckLicenseForNonUICommand();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      try
      {
        Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
        // Every profile view of any hosting status becomes a candidate, both as the view a
        // selected object currently sits in and as the view it may move to.
        List<SheetGeneratorBaseDBObject> allProfileViews = SheetGenerator.GetProfileViews(activeDoc.Database, ObjectHostStatus.All);
        if(allProfileViews.Count == 0)
        {
           Common.ShowMessage(Commands.ProfileViewError);
           return;
        }

        // The UsePickSet flag lets SelectImplied see objects selected before the command started.
        // A null result, a status other than OK, or an empty set falls through to an interactive
        // selection prompt.
        PromptSelectionResult preSelectionSelected = activeDoc.Editor.SelectImplied();
        if(preSelectionSelected == null || preSelectionSelected.Status != PromptStatus.OK || preSelectionSelected.Value.Count == 0)
        {
          PromptSelectionOptions promptSelectionOptions = new PromptSelectionOptions
          {
            MessageForAdding = "\nSelect objects to move in profile views:"
          };

          preSelectionSelected = activeDoc.Editor.GetSelection(promptSelectionOptions);
        }

        // The && chain short-circuits, so the elevation offset is requested only after a valid
        // selection and station offset. If any step fails or is cancelled, the command ends with
        // no message and no transaction.
        double stationOffset;
        double elevationOffset;
        if (preSelectionSelected.Status == PromptStatus.OK && preSelectionSelected.Value.Count > 0 &&
            SheetGenerator.GetDistance(
                activeDoc.Editor, "\nEnter station offset:", true, true, true, 0.0, out stationOffset) &&
            SheetGenerator.GetDistance(
                activeDoc.Editor, "\nEnter elevation offset:", true, true, true, 0.0, out elevationOffset))
        {
          //have a selection, perform operation
          List<ObjectId> failures = new List<ObjectId>();

          // All moves share one transaction that is committed once after the loop. An object that
          // cannot be moved is recorded in failures and skipped, and the moves that succeeded are
          // still committed.
          using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
          {
            // Get the selected profile views extents and alignment names.
            List<ProfileViewProperties> profileViewProperties =
              allProfileViews.Select(pv => new ProfileViewProperties(tr, activeDoc.Database.Cannoscale.Scale, pv))
              .Where(pvp => pvp.IsValid).ToList();

            // process each selected object. Move what is movable, otherwise - add it to failures
            foreach (SelectedObject selectedObject in preSelectionSelected.Value)
            {
              // Objects are opened ForRead. The move paths upgrade them only for the transform or
              // erase that follows.
              using (Entity entityToMove = tr.GetObject(selectedObject.ObjectId, OpenMode.ForRead) as Entity)
              {
                // skip sheets, note: sheets do no have planes geometry, but this is a prerequisite of step in the if
                if (entityToMove == null || !entityToMove.Bounds.HasValue)
                {
                  // the object is invalid, log it as a failure and move to the next one
                  failures.Add(selectedObject.ObjectId);
                  continue;
                }

                // A selected profile view is skipped without being counted as a failure, so it
                // does not raise the "Could not move" count.
                ProfileView profileView = entityToMove as ProfileView;

                if (profileView != null)
                {
                  // profile views of a sheet are skipped here.
                  // profile view movement will be performed by the sheet moving logic.
                  continue;
                }

                #region handle move for stationElevationLabel
                // A station-elevation label stores its position as station and elevation on the
                // profile view given by FeatureId, so it is moved in those values rather than in
                // drawing coordinates.
                StationElevationLabel stationElevationLabel = entityToMove as StationElevationLabel;
                if (stationElevationLabel != null)
                {
                  // the profile view the label currently belongs to
                  ProfileViewProperties sourceProfileView = profileViewProperties.FirstOrDefault(pvp => pvp.Id.Equals(stationElevationLabel.FeatureId));
                  // The label's own profile view must be among the valid candidates, because its
                  // GetPoint is needed to find where the anchor sits now.
                  if (sourceProfileView == null)
                  {
                    failures.Add(entityToMove.Id);
                    continue;
                  }

                  // the desired new location
                  double newStation = stationElevationLabel.Station + stationOffset;
                  // For example, a label at station 120 and elevation 45 with a station offset of
                  // 30 and an elevation offset of -2 gets the target station 150 and the target
                  // elevation 43.
                  double newElevation = stationElevationLabel.Elevation + elevationOffset;

                  // the original location of the label anchor in its current profile view
                  Point3d originalLocation = sourceProfileView.GetPoint(stationElevationLabel.Station, stationElevationLabel.Elevation);

                  // A null result means no valid profile view was found for the new station and
                  // elevation, and the label is recorded as a failure.
                  ProfileViewProperties targetProfileView = SheetGenerator.GetTargetProfileView(
                      profileViewProperties,
                      newStation,
                      newElevation);

                  // target profile view cannot be found, move on to the next object
                  if (targetProfileView == null)
                  {
                    failures.Add(entityToMove.Id);
                    continue;
                  }

                  try
                  {
                     // move in the same profile view
                     if (targetProfileView.Id.Equals(stationElevationLabel.FeatureId))
                     {
                        // In the same view, the label is shifted by the vector from its current
                        // anchor point to the point of the new station and elevation in that view.
                        Matrix3d transformationMatrix = Matrix3d.Displacement(originalLocation.GetVectorTo(targetProfileView.GetPoint(newStation, newElevation)));
                        // The label was opened for read, so this helper upgrades it for the
                        // transform and downgrades it again afterwards.
                        TransformReadOnlyEntity(stationElevationLabel, transformationMatrix);
                     }
                     // move to a new profile view
                     else
                     {
                        // To move to another view, a new label is created on the target view with
                        // the same style, anchor marker style and new station and elevation, and
                        // the original is erased afterwards.
                        using (StationElevationLabel newStationElevationLabel = tr.GetObject(StationElevationLabel.Create(targetProfileView.Id, stationElevationLabel.StyleId, stationElevationLabel.AnchorMarkerStyleId, newStation, newElevation), OpenMode.ForWrite) as StationElevationLabel)
                        {
                          // The leader attachment is copied separately. The helper call then
                          // copies the layer, the label's offset from its anchor and the
                          // overridden text components.
                          newStationElevationLabel.LeaderAttachment = stationElevationLabel.LeaderAttachment;
                          CopyFeatureLabelProperties(stationElevationLabel, originalLocation, newStationElevationLabel, targetProfileView.GetPoint(newStation, newElevation));
                        }

                        // Erasing comes after the new label exists, so an exception while creating
                        // it is caught before the original is erased. UpgradeOpen is needed
                        // because the label was opened ForRead.
                        stationElevationLabel.UpgradeOpen();
                        stationElevationLabel.Erase();
                     }
                  }
                  catch
                  {
                    // Any exception in the move counts the label as a failure, and the loop goes
                    // on with the next object in the same transaction.
                    failures.Add(entityToMove.Id);
                    continue;
                  }

                  continue;
                }
                #endregion

                #region handle move for depthLabel
                // A depth label has no station or elevation value used here, so they are derived
                // from its StartPoint through the source view's GetRawStation and GetElevation
                // conversions.
                ProfileViewDepthLabel depthLabel = entityToMove as ProfileViewDepthLabel;
                if (depthLabel != null)
                {
                  // the profile view the depth label currently belongs to
                  ProfileViewProperties sourceProfileView = profileViewProperties.FirstOrDefault(pvp => pvp.Id.Equals(depthLabel.FeatureId));
                  if (sourceProfileView == null)
                  {
                    failures.Add(entityToMove.Id);
                    continue;
                  }

                  //the desired location
                  double newStation = sourceProfileView.GetRawStation(depthLabel.StartPoint.X) + stationOffset;
                  // For example, a StartPoint that converts to station 200 and elevation 30, with
                  // offsets 10 and 5, gives a target of station 210 and elevation 35.
                  double newElevation = sourceProfileView.GetElevation(depthLabel.StartPoint.Y) + elevationOffset;

                  // find the target profile view
                  ProfileViewProperties targetProfileView = SheetGenerator.GetTargetProfileView(
                      profileViewProperties,
                      newStation,
                      newElevation);

                  // target profile view cannot be found, move on to the next object
                  if (targetProfileView == null)
                  {
                      failures.Add(entityToMove.Id);
                      continue;
                  }

                  try
                  {
                    // The target point is reduced to 2D because the label's StartPoint and
                    // EndPoint are 2D points; the displacement is then lifted back to 3D for the
                    // matrix.
                    Point2d newLocation = targetProfileView.GetPoint(newStation, newElevation).ToPoint2d();

                    // create a matrix to move the depth label
                    Matrix3d transformationMatrix = Matrix3d.Displacement(depthLabel.StartPoint.GetVectorTo(newLocation).ToVector3d());

                    // move the depth label
                    if (targetProfileView.Id.Equals(depthLabel.FeatureId))
                    {
                      // Within the same view, the existing label is transformed by the
                      // StartPoint-to-new-point displacement, so its end point keeps the same
                      // relative position.
                      TransformReadOnlyEntity(depthLabel, transformationMatrix);
                    }
                    else
                    {
                      // create new label
                      using (ProfileViewDepthLabel newDepthLabel = tr.GetObject(ProfileViewDepthLabel.Create(targetProfileView.Id, depthLabel.StyleId, newLocation, newLocation.Add(depthLabel.StartPoint.GetVectorTo(depthLabel.EndPoint))), OpenMode.ForWrite) as ProfileViewDepthLabel)
                      {
                        // The new label's end is the new start plus the old StartPoint-to-EndPoint
                        // vector, so its length and direction are kept. For example, an old span
                        // of (0,-8) from a new start of (130,48) ends at (130,40).
                        CopyFeatureLabelProperties(depthLabel, depthLabel.StartPoint.ToPoint3d(), newDepthLabel, newLocation.ToPoint3d());
                      }

                      // The original is erased only after the replacement label and its copied
                      // properties exist.
                      depthLabel.UpgradeOpen();
                      depthLabel.Erase();
                    }
                  }
                  catch
                  {
                    failures.Add(entityToMove.Id);
                    continue;
                  }

                  continue;
                }
                #endregion

                // Projection labels always count as failures; this command has no path that moves
                // them.
                if (entityToMove is ProfileProjectionLabel)
                {
                  failures.Add(entityToMove.Id);
                  continue;
                }

                // The displacement for the generic path is produced by GetTargetProfileView
                // through this out parameter.
                Matrix3d matrix;

                /* The code below handles everything else. This means pipes, structures, surfaces etc.
                   The logic is to get their geometric extents and get the points
                   These points could be smart dimension anchor points, pipe rims etc. all depends on the object type. */

                Extents3d entityExtents = entityToMove.GeometricExtents; //get their extents
                // Every other object type is located by its geometric extents. The first valid
                // profile view whose TryGetObjectHandle returns a handle wins, so the order of
                // profileViewProperties decides when several views match.
                ObjectHandle objectHandle = null;

                foreach (ProfileViewProperties ground in profileViewProperties) //for each selected profile view
                {
                    ObjectHandle handle = ground.TryGetObjectHandle(entityExtents);

                    if (handle != null) //if any of the points is in a profile extents
                    {
                        objectHandle = handle;
                        break;
                    }
                }
                // An object whose extents give no handle in any valid view cannot be related to a
                // station and elevation, so it is counted as a failure.
                if (objectHandle == null)
                {
                    failures.Add(selectedObject.ObjectId);
                    continue;
                }
                // The handle's station and elevation are shifted by the offsets before the target
                // view is chosen, so the matrix carries the object to the shifted position.
                objectHandle.Station += stationOffset; //add the offset to the point
                objectHandle.Elevation += elevationOffset;

                // A non-null view means a target was found and matrix holds the transform; null
                // leaves the object in place and counts it as a failure below.
                ProfileViewProperties profileView1 = SheetGenerator.GetTargetProfileView(profileViewProperties, objectHandle, out matrix);
                if (profileView1 != null)
                {
                    try
                    {
                        // The continue skips the failure record at the end of the loop body, which
                        // is reached only when no target view exists.
                        TransformReadOnlyEntity(entityToMove, matrix); //move X element
                        continue;
                    }
                    catch
                    {
                        failures.Add(entityToMove.Id);
                        continue;
                    }
                }

                failures.Add(selectedObject.ObjectId);
                continue;
              }
            }
            // The commit keeps every move and every new or erased label that succeeded in the
            // loop.
            tr.Commit();
          }

          // check if there are failures
          if (failures.Count > 0)
          {
            // The plural suffix depends on the count, so 1 failure prints "Could not move 1
            // object." and 3 failures print "Could not move 3 objects.".
            activeDoc.Editor.WriteMessage(string.Format("\nCould not move {0} object{1}.\n", failures.Count, failures.Count > 1 ? "s" : string.Empty));
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions from selection, prompts or the transaction end up here; messages containing
        // "Licens" are not shown.
        if (!ex.Message.Contains("Licens", StringComparison.InvariantCultureIgnoreCase))
        {
          Common.ShowException(ex, "moving objects", null);
        }
      }
    }

    /// <summary>
    /// Dialog wrapper to the UPDATEPROFILEVIEWPARTS AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.UpdateProfileViewPartsCommand, CommandFlags.UsePickSet | CommandFlags.Redraw)]
    public void UpdateProfileViewParts()
    {
      try
      {
        Common.ValidateEnvironment();
        // As in MOVEONPROFILEVIEWS, a missing license is reported here as an
        // environment-validation error and ends the command.
        this.CheckLicenseForNonUICommand();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      try
      {
        Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
        // Only profile views hosted directly in the drawing are used. If neither the pick set nor
        // the prompt gives any, the command ends without a message.
        List<SheetGeneratorBaseDBObject> profileViewsFromSelection = Commands.GetProfileViewsFromCurrentSelection(activeDoc, true, ObjectHostStatus.Direct);

        if (profileViewsFromSelection.Count > 0)
        {
          // Cancelling the network dialog gives an empty list. The distance prompt, the settings
          // save and the commit still run, but no part is changed.
          List<NamedDBObject> selectedNetworks = Commands.GetNetworksSelection(activeDoc);

          double pipeMaximalDistanceToAlignment;
          // The last distance saved in UserSettings is passed to the prompt, and the value entered
          // is written back after processing.
          if (SheetGenerator.GetDistance(activeDoc.Editor, "\nSelect maximum horizontal distance of the parts to the alignment: ", true, false, true, UserSettings.GetInstance().PipeNetworkMaxDistanceToAlignment, out pipeMaximalDistanceToAlignment))
          {
            using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
            {
              // Property objects are built with the current annotation scale, and invalid views
              // are dropped so they are neither added to nor cleared.
              List<ProfileViewProperties> profileViewProperties =
              profileViewsFromSelection.Select(pv => new ProfileViewProperties(tr, activeDoc.Database.Cannoscale.Scale, pv))
              .Where(pvp => pvp.IsValid).ToList();

              // handle pipe networks
              foreach (NamedDBObject network in selectedNetworks)
              {
                // The network type is tested on the ObjectId's class before opening, which decides
                // between gravity pipes with structures and pressure pipes with fittings and
                // appurtenances.
                if (network.Id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Network))))
                {
                  using (Network netObj = tr.GetObject(network.Id, OpenMode.ForRead) as Network)
                  {
                    // The structure ids are appended to the pipe id collection, so pipes and
                    // structures go through the same test below.
                    ObjectIdCollection pipeStructureIds = netObj.GetPipeIds();
                    ObjectIdCollection structureIds = netObj.GetStructureIds();
                    foreach (ObjectId objectId in structureIds)
                    {
                      pipeStructureIds.Add(objectId);
                    }

                    // Each profile view is opened for write, and its alignment is opened to
                    // measure every part's distance and station range against it.
                    foreach (ProfileViewProperties pvp in profileViewProperties)
                    {
                      using (ProfileView profileView = tr.GetObject(pvp.Id, OpenMode.ForWrite) as ProfileView)
                      {
                        using (Alignment alignment = tr.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment)
                        {
                          foreach (ObjectId objectId in pipeStructureIds)
                          {
                            using (Autodesk.Civil.DatabaseServices.Part part = tr.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Part)
                            {
                              // The helper gives the part's range of distance along the alignment
                              // and, through the out value, its horizontal distance from it. The
                              // range is shifted by the alignment's starting station before it is
                              // compared with the view's raw station range; for example, distances
                              // 0 to 50 on an alignment starting at 1000 become 1000 to 1050.
                              ClosedRange partStationsOnAlignment = SheetGenerator.GetEntityDistanceRangeAlongCurve(alignment, part, out double partDistanceToAlignment);
                              // A part belongs in the view only when all three hold: it lies
                              // within the maximum distance, its station range overlaps the view's
                              // stations, and its elevation range overlaps the view's elevations.
                              if (partDistanceToAlignment <= pipeMaximalDistanceToAlignment &&
                                  partStationsOnAlignment.Offset(alignment.StartingStation).Overlaps(pvp.RawStationRange) &&
                                  SheetGenerator.GetElevationRange(part).Overlaps(pvp.ElevationRange))
                              {
                                // The membership test keeps a part that is already shown in this
                                // view from being added again.
                                if (!part.GetProfileViewsDisplayingMe().Contains(pvp.Id))
                                {
                                  //add to the network
                                  part.AddToProfileView(profileView.Id);
                                  continue;
                                }
                              }
                              else
                              {
                                // A part that fails the test is removed only if the view displays
                                // it now, so parts that were never shown are left untouched.
                                if (part.GetProfileViewsDisplayingMe().Contains(pvp.Id))
                                {
                                  //remove from the network
                                  part.RemoveFromProfileView(profileView.Id);
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
                else if (network.Id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.PressurePipeNetwork))))
                {
                  //handle pressure networks

                  using (Autodesk.Civil.DatabaseServices.PressurePipeNetwork netObj = tr.GetObject(network.Id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PressurePipeNetwork)
                  {
                    // Pressure networks put pipes, fittings and appurtenances into one collection,
                    // which then goes through the same distance and range test as gravity parts.
                    ObjectIdCollection pressurePipeNetParts = netObj.GetPipeIds();

                    ObjectIdCollection fittings = netObj.GetFittingIds();
                    foreach (ObjectId objectId in fittings)
                    {
                      pressurePipeNetParts.Add(objectId);
                    }

                    ObjectIdCollection appurtenances = netObj.GetAppurtenanceIds();
                    foreach (ObjectId objectId in appurtenances)
                    {
                      pressurePipeNetParts.Add(objectId);
                    }

                    foreach (ProfileViewProperties pvp in profileViewProperties)
                    {
                      using (ProfileView profileView = tr.GetObject(pvp.Id, OpenMode.ForWrite) as ProfileView)
                      {
                        using (Alignment alignment = tr.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment)
                        {
                          foreach (ObjectId objectId in pressurePipeNetParts)
                          {
                            // Parts are opened as PressurePart for write, so adding or removing
                            // profile views can happen while they are open.
                            using (PressurePart part = tr.GetObject(objectId, OpenMode.ForWrite) as PressurePart)
                            {
                              ClosedRange partStationsOnAlignment = SheetGenerator.GetEntityDistanceRangeAlongCurve(alignment, part, out double partDistanceToAlignment);
                              if (partDistanceToAlignment <= pipeMaximalDistanceToAlignment &&
                                  partStationsOnAlignment.Offset(alignment.StartingStation).Overlaps(pvp.RawStationRange) &&
                                  SheetGenerator.GetElevationRange(part).Overlaps(pvp.ElevationRange))
                              {
                                if (!part.GetProfileViewsDisplayingMe().Contains(pvp.Id))
                                {
                                  //add to the network
                                  part.AddToProfileView(profileView.Id);
                                }
                              }
                              else
                              {
                                if (part.GetProfileViewsDisplayingMe().Contains(pvp.Id))
                                {
                                  //remove from the network
                                  part.RemoveFromProfileView(profileView.Id);
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }

              // The distance is written to the settings before the commit, so it is saved even
              // when no network was chosen.
              UserSettings.GetInstance().PipeNetworkMaxDistanceToAlignment = pipeMaximalDistanceToAlignment;
              UserSettings.GetInstance().WriteSettings();

              tr.Commit();
            }
          }
        }
      }
      catch (Exception ex)
      {
        if (!ex.Message.Contains("Licens", StringComparison.InvariantCultureIgnoreCase))
        {
          Common.ShowException(ex, "updating profile view parts", null);
        }
      }
    }

    /// <summary>
    /// Expects an entity opened ForRead in an active transaction. It upgrades the entity for the
    /// transform and downgrades it again, so the callers can keep treating it as read-only.
    /// </summary>
    private static void TransformReadOnlyEntity(Entity entity, Matrix3d transform)
    {
        entity.UpgradeOpen();
        entity.TransformBy(transform);
        entity.DowngradeOpen();
    }

    /// <summary>
    /// The target label keeps the source label's offset from its anchor. For example, a source
    /// anchor at (10,20) with its label at (15,30) has offset (5,10), so a target anchor at
    /// (110,20) gets its label at (115,30). Only text components that the source overrides are
    /// copied, together with their justification overrides.
    /// </summary>
    private static void CopyFeatureLabelProperties(FeatureLabel source, Point3d originalLocation, FeatureLabel target, Point3d targetLocation)
    {
        target.Layer = source.Layer;
        target.LabelLocation = targetLocation.Add(originalLocation.GetVectorTo(source.LabelLocation));

        foreach (var textComponent in source.GetTextComponentIds())
        {
            if (source.IsTextComponentOverriden(textComponent))
            {
                target.SetTextComponentOverride(textComponent, source.GetTextComponentOverride(textComponent), source.GetTextComponentJustificationOverride(textComponent));
            }
        }
    }

    #region Public Methods
    /// <summary>
    /// Dialog wrapper to the Create Layouts AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.CreateLayoutsCommand, CommandFlags.Session)]
    public void CreateLayouts()
    {
      // The Session flag runs this command in the application context, which is why SaveBeforeRun
      // locks the document before saving.
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      // If the user declines to save, or cancels the file dialog, the command ends without any
      // further message.
      bool saved = Commands.SaveBeforeRun(activeDoc);
      if (saved)
      {
        // The active document is read again after the save, before the drawing is inspected.
        activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
        if (SheetGenerator.GetAlignments(activeDoc.Database, ObjectHostStatus.All).Count == 0)
        {
          Common.ShowMessage(Commands.AlignmentError);
          return;
        }

        // Is there a reason to continue? Check for non-xref Civil objects.
        CivilDocument cDoc = CivilApplication.ActiveDocument;
        // Ids are collected for alignments, gravity and pressure pipe networks, surfaces,
        // corridors and directly hosted profiles, so that they can be checked for reference
        // status.
        List<ObjectId> civilEntities = new List<ObjectId>();

        // Get all the ids
        foreach (ObjectId entId in cDoc.GetAlignmentIds()) { civilEntities.Add(entId); }
        foreach (ObjectId entId in cDoc.GetPipeNetworkIds()) { civilEntities.Add(entId); }
        foreach (ObjectId entId in cDoc.GetSurfaceIds()) { civilEntities.Add(entId); }
        foreach (ObjectId entId in CivilDocumentPressurePipesExtension.GetPressurePipeNetworkIds(cDoc)) { civilEntities.Add(entId); }
        foreach (ObjectId entId in cDoc.CorridorCollection) { civilEntities.Add(entId); }
        foreach (ObjectId entId in SheetGenerator.GetProfiles(activeDoc.Database, ObjectHostStatus.Direct).Select(p => p.Id)) { civilEntities.Add(entId); }

        // Loop through and check reference status
        bool hasNonReferenceObject = false;
        // The transaction is only read from and is disposed without a commit. The loop stops at
        // the first object that is not a reference.
        using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
        {
          foreach (ObjectId entId in civilEntities)
          {
            // The ids are opened as the Civil Entity type so that IsReferenceObject can be read.
            using (Autodesk.Civil.DatabaseServices.Entity ent = tr.GetObject(entId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity)
            {
              if (!ent.IsReferenceObject)
              {
                hasNonReferenceObject = true;
                break;
              }
            }
          }
        }

        // Warn the user. Go cancel and set up xrefs if Civil objects present.
        if (!hasNonReferenceObject ||
            (MessageBox.Show("The current drawing contains Civil 3D objects that are not Data References. If you continue, these objects will be duplicated in the newly-created sheet drawings, which goes against common best practices. Do you want to continue?", "Create Layouts Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes &&
             MessageBox.Show("This will duplicate Civil 3D objects in the newly-created drawing(s). Do you really want to continue?", "Create Layouts Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
        {
          // The form opens only when every collected object is a reference, or when the user
          // answers Yes to both warnings. The second warning appears only after a Yes to the
          // first.
          try
          {
            Common.ShowForm(new CreateLayoutsForm(activeDoc), true);
          }
          catch (Exception ex)
          {
            Common.ShowException(ex, "Creating Layouts", null);
          }
        }
      }
    }

    /// <summary>
    /// Dialog wrapper to the Create Site Layouts AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.CreateSiteLayoutsCommand, CommandFlags.Session)]
    public void CreateSiteLayouts()
    {
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      bool saved = Commands.SaveBeforeRun(activeDoc);
      if (saved)
      {
        activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
        // Plan groups are read from the drawing and its xrefs. A null or empty result ends the
        // command before the reference check.
        var planGroups = SheetGenerator.ReadPlanGroupsFromDrawingAndXrefs(activeDoc.Database);
        if (planGroups == null || planGroups.Count == 0)
        {
          Common.ShowMessage(Commands.PlanGroupError);
          return;
        }
        // Is there a reason to continue? Check for non-xref Civil objects.
        CivilDocument cDoc = CivilApplication.ActiveDocument;
        List<ObjectId> civilEntities = new List<ObjectId>();

        // Get all the ids
        foreach (ObjectId entId in cDoc.GetAlignmentIds()) { civilEntities.Add(entId); }
        foreach (ObjectId entId in cDoc.GetPipeNetworkIds()) { civilEntities.Add(entId); }
        foreach (ObjectId entId in cDoc.GetSurfaceIds()) { civilEntities.Add(entId); }
        foreach (ObjectId entId in CivilDocumentPressurePipesExtension.GetPressurePipeNetworkIds(cDoc)) { civilEntities.Add(entId); }
        foreach (ObjectId entId in cDoc.CorridorCollection) { civilEntities.Add(entId); }
        foreach (ObjectId entId in SheetGenerator.GetProfiles(activeDoc.Database, ObjectHostStatus.Direct).Select(p => p.Id)) { civilEntities.Add(entId); }

        // Loop through and check reference status
        bool hasNonReferenceObject = false;
        using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
        {
          foreach (ObjectId entId in civilEntities)
          {
            using (Autodesk.Civil.DatabaseServices.Entity ent = tr.GetObject(entId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity)
            {
              if (!ent.IsReferenceObject)
              {
                hasNonReferenceObject = true;
                break;
              }
            }
          }
        }

        // Warn the user. Go cancel and set up xrefs if Civil objects present.
        if (!hasNonReferenceObject ||
            (MessageBox.Show("The current drawing contains Civil 3D objects that are not Data References. If you continue, these objects will be duplicated in the newly-created sheet drawings, which goes against common best practices. Do you want to continue?", "Create Layouts Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes &&
             MessageBox.Show("This will duplicate Civil 3D objects in the newly-created drawing(s). Do you really want to continue?", "Create Layouts Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
        {
          try
          {
            // The plan groups read above are handed to the grid form, which opens only when the
            // same reference check or double confirmation passed.
            Common.ShowForm(new CreateLayoutsGridForm(activeDoc, planGroups), true);
          }
          catch (Exception ex)
          {
            Common.ShowException(ex, "Creating Site Layouts", null);
          }
        }
      }
    }
    /// <summary>
    /// Saves the drawing before a command runs, asking the user first when it has unsaved changes.
    /// </summary>
    /// <param name="activeDoc">The drawing to save.</param>
    /// <returns>
    /// True if the drawing is saved
    /// </returns>
    private static bool SaveBeforeRun(Document activeDoc)
    {
      // DWGTITLED equal to 1 means the drawing already has a file name, and DBMOD equal to 0 means
      // it has no unsaved changes. The prompt is skipped only when both hold; for example, a new
      // unnamed drawing has DWGTITLED 0 and always leads to the question.
      bool previouslySaved = Convert.ToInt16(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("DWGTITLED")) == 1;
      bool saved = previouslySaved && Convert.ToInt16(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("DBMOD")) == 0;
      if (!saved)
      {
        if (MessageBox.Show("The drawing has unsaved changes to it. Do you want to save changes and continue?", "Update Layouts Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          string fileName = string.Empty;

          // A drawing that already has a name is saved to its current path. An unnamed one asks
          // for a .dwg path through a save dialog.
          if (previouslySaved)
          {
            fileName = activeDoc.Name;
          }
          else
          {
            SaveFileDialog saveOpenDWGDialog = new SaveFileDialog();
            saveOpenDWGDialog.Filter = "Drawing Files (*.dwg)|*.dwg";

            if (saveOpenDWGDialog.ShowDialog() == DialogResult.OK)
            {
              fileName = saveOpenDWGDialog.FileName;
            }
          }

          // Cancelling the dialog leaves fileName empty, so nothing is saved and the method
          // returns false.
          if (!string.IsNullOrWhiteSpace(fileName))
          {
            // The document lock is needed when the caller runs in the session context, as the
            // layout-creating commands do, because modifying the database there is not locked
            // automatically.
            using (var doclock = activeDoc.LockDocument())
            {
              // Saves in the current DWG format with the drawing's own security parameters. The
              // true argument asks for a backup copy of the existing file.
              activeDoc.Database.SaveAs(fileName, true, DwgVersion.Current, activeDoc.Database.SecurityParameters);
              saved = true;
            }
          }
        }
      }

      return saved;
    }
    /// <summary>
    /// Follows the same logic as SaveBeforeRun but calls SaveAs without locking the document first.
    /// </summary>
    private static bool SaveBeforeRunUpdateLayouts(Document activeDoc)
    {
      bool previouslySaved = Convert.ToInt16(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("DWGTITLED")) == 1;
      bool saved = previouslySaved && Convert.ToInt16(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("DBMOD")) == 0;
      if (!saved)
      {
        if (MessageBox.Show("The drawing has unsaved changes to it. Do you want to save changes and continue?", "Update Layouts Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          string fileName = string.Empty;

          if (previouslySaved)
          {
            fileName = activeDoc.Name;
          }
          else
          {
            SaveFileDialog saveOpenDWGDialog = new SaveFileDialog();
            saveOpenDWGDialog.Filter = "Drawing Files (*.dwg)|*.dwg";

            if (saveOpenDWGDialog.ShowDialog() == DialogResult.OK)
            {
              fileName = saveOpenDWGDialog.FileName;
            }
          }

          if (!string.IsNullOrWhiteSpace(fileName))
          {
            activeDoc.Database.SaveAs(fileName, true, DwgVersion.Current, activeDoc.Database.SecurityParameters);
            saved = true;
          }
        }
      }

      return saved;
    }
    /// <summary>
    /// Unlike SaveBeforeRun, this always asks the user and ignores DBMOD, and it returns false
    /// unless the user agrees and a file name is obtained.
    /// </summary>
    private static bool SaveBeforeRunCreateLayouts(Document activeDoc)
    {
      bool previouslySaved = Convert.ToInt16(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("DWGTITLED")) == 1;
      bool saved = false;

      if (MessageBox.Show("The drawing must be saved before creating layouts. Do you want to save and continue?", "Create Layouts Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        string fileName = string.Empty;

        if (previouslySaved)
        {
          fileName = activeDoc.Name;
        }
        else
        {
          SaveFileDialog saveOpenDWGDialog = new SaveFileDialog();
          saveOpenDWGDialog.Filter = "Drawing Files (*.dwg)|*.dwg";

          if (saveOpenDWGDialog.ShowDialog() == DialogResult.OK)
          {
            fileName = saveOpenDWGDialog.FileName;
          }
        }

        if (!string.IsNullOrWhiteSpace(fileName))
        {
          activeDoc.Database.SaveAs(fileName, true, DwgVersion.Current, activeDoc.Database.SecurityParameters);
          saved = true;
        }
      }

      return saved;
    }

    /// <summary>
    /// Dialog wrapper to the Update Layouts AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.UpdateLayoutsCommand)]
    public void UpdateLayouts()
    {
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      // The drawing must be saved before the alignment check runs and the update form opens.
      bool saved = Commands.SaveBeforeRun(activeDoc);
      if (saved)
      {
        if (SheetGenerator.GetAlignments(activeDoc.Database, ObjectHostStatus.All).Count == 0)
        {
          Common.ShowMessage(Commands.AlignmentError);
          return;
        }
        Common.ShowForm(new UpdateLayoutsForm(activeDoc), false);
      }
    }
    /// <summary>
    /// Dialog wrapper to the Update Site Layouts AutoCAD command.
    /// </summary>
    [CommandMethod(Commands.UpdateSiteLayoutsCommand)]
    public void UpdateSiteLayouts()
    {
      try
      {
        Common.ValidateEnvironment();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, "validating the environment", null);
        return;
      }

      Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
      bool saved = Commands.SaveBeforeRun(activeDoc);
      if (saved)
      {
        // Unlike the alignment-based update, this requires at least one plan group from the
        // drawing or its xrefs.
        var planGroups = SheetGenerator.ReadPlanGroupsFromDrawingAndXrefs(activeDoc.Database);
        if (planGroups == null || planGroups.Count == 0)
        {
          Common.ShowMessage(Commands.PlanGroupError);
          return;
        }
        Common.ShowForm(new UpdateLayoutsGridForm(activeDoc, planGroups), false);
      }
    }

    /// <summary>
    /// Get selected profile views
    /// </summary>
    /// <param name="askIfNothingSelected">
    /// If set to <c>true</c>Prompt users to choose profile views Otherwise do not prompt users for more profile views.
    /// </param>
    /// <returns>
    /// Selected Profile Views.
    /// </returns>
    private static List<SheetGeneratorBaseDBObject> GetProfileViewsFromCurrentSelection(Document activeDoc, bool askIfNothingSelected, ObjectHostStatus hostingStatus)
    {
      // Reads the current pick set. Only objects whose class derives from ProfileView are kept,
      // each wrapped with the active database's info and its ObjectId.
      PromptSelectionResult selection = activeDoc.Editor.SelectImplied();
      List<SheetGeneratorBaseDBObject> profileViewsFromSelection = new List<SheetGeneratorBaseDBObject>();
      if (selection != null && selection.Status == PromptStatus.OK)
      {
        RXClass profileViewClass = RXObject.GetClass(typeof(ProfileView));
        using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
        {
          foreach (SelectedObject selectedObject in selection.Value)
          {
            if (selectedObject.ObjectId.ObjectClass.IsDerivedFrom(profileViewClass))
            {
              using (ProfileView pView = tr.GetObject(selectedObject.ObjectId, OpenMode.ForRead) as ProfileView)
              {
                profileViewsFromSelection.Add(new SheetGeneratorBaseDBObject(new DatabaseInfo(activeDoc.Database), selectedObject.ObjectId));
              }
            }
          }
          // The transaction is committed after the pick-set objects are read.
          tr.Commit();
        }
      }
      // The pick set is cleared even when it held no profile views, so later prompts and commands
      // start with nothing pre-selected.
      activeDoc.Editor.SetImpliedSelection(new ObjectId[0]);

      if (askIfNothingSelected && profileViewsFromSelection.Count == 0)
      {
        // The interactive prompt runs only when asked for and only when the pick set gave nothing,
        // using the hosting status the caller passed in.
        profileViewsFromSelection = SheetGenerator.GetProfileViewSelection(activeDoc, profileViewsFromSelection, hostingStatus);
      }

      return profileViewsFromSelection;
    }

    /// <summary>
    /// Shows the network selection dialog modally and returns the chosen networks only on OK. Any
    /// other result gives an empty list.
    /// </summary>
    private static List<NamedDBObject> GetNetworksSelection(Document activeDoc)
    {
      List<NamedDBObject> selectedNetworks = new List<NamedDBObject>();
      TELBEZO.CIM.SheetGenerator.Forms.SelectNetworksForm form = new TELBEZO.CIM.SheetGenerator.Forms.SelectNetworksForm(activeDoc);

      if (form.ShowDialog() == DialogResult.OK)
      {
        selectedNetworks = form.GetSelectedNetworks();
      }

      return selectedNetworks;
    }
    /// <summary>
    /// Run any Cleanup upon unloading of the file
    /// </summary>
    private void CleanUp()
    {
    }

    /// <summary>
    /// Initialize the add-in environment, logging and exception handling
    /// </summary>
    public void Initialize()
    {
      // The value named commonAppDataFolder holds the folder of the executing assembly.
      bool runningC3D = true;
      string commonAppDataFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

      // Instantiate an add-in environment, tool logger, application interface class,
      // and exception handler using passed or configured data.
      Wpf.Shared.AddInEnvironment addInEnvironment = new Wpf.Shared.AddInEnvironment(
        runningC3D,
        false,
        "Sheet Generator",
        "TELBEZO.CIM.SheetGenerator",
        System.Reflection.Assembly.GetExecutingAssembly(),
        commonAppDataFolder,
        Common.ToolId);

      // The logger, the Civil environment built from the AutoCAD version, and the exception
      // handler all use this add-in environment.
      Wpf.Shared.Logging.AddInFileLogger fileLogger = new Wpf.Shared.Logging.AddInFileLogger(addInEnvironment);

      CivilEnvironment autodeskEnv = new CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Application.Version);
      Wpf.Shared.Exceptions.AddInExceptionHandler exHandler =
        new Wpf.Shared.Exceptions.AddInExceptionHandler(addInEnvironment, autodeskEnv, fileLogger);

      // The static CivilAddIn is set on each Initialize call and keeps the environment, the
      // exception handler and the logger created here.
      Commands.CivilAddIn = new CivilAddIn(
        addInEnvironment,
        autodeskEnv,
        exHandler,
        fileLogger);
    }

    /// <summary>
    /// Clean the UI resources
    /// </summary>
    public void Terminate()
    {
      // CleanUp has an empty body, so Terminate currently releases nothing.
      this.CleanUp();
    }
    #endregion
  }
}
