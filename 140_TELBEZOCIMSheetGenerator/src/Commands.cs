/*
 * Registers the drawing commands that build view shapes, adjust views, build profile view shapes,
 * move labels between profile views, sync pipe network parts with profile views, and create or
 * update layouts. Every command first calls Common.RecordCommand, and two of them also run
 * LicenseCheck. Each then checks that the drawing holds the pipe networks, alignments or profile
 * views it needs before it opens a form or does the work inline. The two inline commands work
 * inside a single transaction and wrap each profile view in a ProfileViewProperties built at the
 * current annotation scale. GetEligibleProfileViews turns the pickfirst set into profile view
 * records and clears that set, and FileIsSaved gates the layout commands until the drawing is
 * titled and saved.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// As an IExtensionApplication the class gets Initialize when it loads and Terminate when it
    /// unloads; Initialize is empty, and Terminate only calls the empty Cleanup.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Needs at least one pipe network counted with ObjectHostStatus.All and at least one
        /// alignment counted with ObjectHostStatus.Direct, then hands the document to
        /// ViewShapesForm.
        /// </summary>
        [CommandMethod("VIEWSHAPES")]
        public void CreateViewShapes()
        {
            // A failure in RecordCommand is reported with the license error text and ends the
            // command before the drawing is touched; every command in this class starts with this
            // same guard.
            try
            {
                Common.RecordCommand();
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_LICENSE_ERROR, null);
                return;
            }

            Document currentDoc = Application.DocumentManager.MdiActiveDocument;

            // The network check and the alignment check use different host statuses, so a network
            // counted under All is enough while the alignment must be counted under Direct.
            if (SheetGenerator.NetworkExists(currentDoc.Database, ObjectHostStatus.All).Count == 0)
            {
                Common.ShowMessage(Strings.PIPE_NETWORK_NOT_FOUND);
                return;
            }
            if (SheetGenerator.AlignmentExists(currentDoc.Database, ObjectHostStatus.Direct).Count == 0)
            {
                Common.ShowMessage(Strings.ALIGNMENT_ERR);
                return;
            }

            // Errors raised while building or showing the form are reported with the view-shapes
            // form message and do not leave the command.
            try
            {
                Common.ShowForm(new ViewShapesForm(currentDoc), false);
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_VS_ERR_FORM, null);
            }
        }

        /// <summary>
        /// UsePickSet lets profile views selected before the command starts reach
        /// GetEligibleProfileViews, which reads the implied selection.
        /// </summary>
        [CommandMethod("ADJUSTVIEWS", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void AdjustViews()
        {
            try
            {
                Common.RecordCommand();
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_LICENSE_ERROR, null);
                return;
            }

            Document currentDoc = Application.DocumentManager.MdiActiveDocument;

            if (SheetGenerator.NetworkExists(currentDoc.Database, ObjectHostStatus.All).Count == 0)
            {
                Common.ShowMessage(Strings.PIPE_NETWORK_NOT_FOUND);
                return;
            }
            // Profile views are counted with ObjectHostStatus.Direct here, the same status passed
            // on to GetEligibleProfileViews below.
            if (SheetGenerator.ProfileViewExists(currentDoc.Database, ObjectHostStatus.Direct).Count == 0)
            {
                Common.ShowMessage(Strings.PROFILE_VIEW_NOT_FOUND);
                return;
            }

            // With userSelection true, preselected profile views are used if there are any;
            // otherwise the list comes from SheetGenerator.ProfileViewExists with the Direct
            // status.
            List<SheetGeneratorBaseDBObject> pvbo = GetEligibleProfileViews(currentDoc, true, ObjectHostStatus.Direct);

            try
            {
                Common.ShowForm(new AdjustViewsForm(currentDoc, pvbo), false);
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_AV_ERR_FORM, null);
            }
        }

        /// <summary>
        /// Runs all three existence checks with ObjectHostStatus.All, and a missing item of each
        /// kind gets its own message.
        /// </summary>
        [CommandMethod("PROFILEVIEWSHAPES", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void ProfileViewshapes()
        {
            try
            {
                Common.RecordCommand();
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_LICENSE_ERROR, null);
                return;
            }

            Document currentDoc = Application.DocumentManager.MdiActiveDocument;

            if (SheetGenerator.NetworkExists(currentDoc.Database, ObjectHostStatus.All).Count == 0)
            {
                Common.ShowMessage(Strings.PIPE_NETWORK_NOT_FOUND);
                return;
            }
            if (SheetGenerator.ProfileViewExists(currentDoc.Database, ObjectHostStatus.All).Count == 0)
            {
                Common.ShowMessage(Strings.NO_PROFILE_VIEWS);
                return;
            }
            if (SheetGenerator.AlignmentExists(currentDoc.Database, ObjectHostStatus.All).Count == 0)
            {
                Common.ShowMessage(Strings.ALIGNMENT_ERR);
                return;
            }

            // The All status only matters when nothing usable was preselected, because preselected
            // profile views are taken whatever their host status.
            List<SheetGeneratorBaseDBObject> pvbo = GetEligibleProfileViews(currentDoc, true, ObjectHostStatus.All);

            // Unlike the other form commands, this ShowForm call has no try/catch, so an exception
            // from the form leaves the command unhandled here.
            Common.ShowForm(new ProfileViewShapesForm(currentDoc, pvbo), false);
        }

        /// <summary>
        /// Gets the public license manager through Common and throws BAD_LICENSE when it reports
        /// the license as invalid; callers catch that and show the license error message. On
        /// success the manager is disposed and the local is cleared.
        /// </summary>
        private void LicenseCheck()
        {
            bool IsValid = false;

            Licensing.Client.LicenseManager LicenseManager = null;
            Common.GetPublicLicenseManager(ref LicenseManager, ref IsValid, null);

            if (!IsValid)
            {
                throw new System.Exception(Strings.BAD_LICENSE);
            }

            LicenseManager.Dispose();
            LicenseManager = null;
        }

        /// <summary>
        /// Moves the selected labels by a station offset and an elevation offset, possibly onto
        /// another profile view. Station-elevation labels and depth labels are re-placed in
        /// station/elevation space. Profile projection labels are always reported as failures, and
        /// other entities are found by their extents.
        /// </summary>
        [CommandMethod("MOVEONPROFILEVIEWS", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void MoveProfileViewObjects()
        {
            try
            {
                Common.RecordCommand();
                // Only this command and UPDATEPROFILEVIEWPARTS add the license check after
                // recording the command.
                LicenseCheck();
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_LICENSE_ERROR, null);
                return;
            }

            try
            {
                Document activeDoc = Application.DocumentManager.MdiActiveDocument;
                // Here every profile view counted under All is used, not the preselection, because
                // the selection below holds labels rather than views.
                List<SheetGeneratorBaseDBObject> profileViewsBase = SheetGenerator.ProfileViewExists(activeDoc.Database, ObjectHostStatus.All);

                if (profileViewsBase.Count == 0)
                {
                    Common.ShowMessage(Strings.NO_PROFILE_VIEWS);
                }
                else
                {
                    // A non-empty pickfirst set is used as is; otherwise the user is prompted. If
                    // the prompt is cancelled the status is not OK and the command ends quietly.
                    PromptSelectionResult psr = activeDoc.Editor.SelectImplied();
                    if (psr == null || psr.Status != PromptStatus.OK || psr.Value.Count == 0)
                    {
                        PromptSelectionOptions options = new PromptSelectionOptions
                        {
                            MessageForAdding = Strings.SELECT_LABEL,
                        };
                        psr = activeDoc.Editor.GetSelection(options);
                    }

                    if (psr.Status == PromptStatus.OK && psr.Value.Count > 0)
                    {
                        double X;
                        double Y;
                        // The first value read is added to stations and the second to elevations.
                        // Both prompts must succeed, otherwise no transaction is started and
                        // nothing moves.
                        if (SheetGenerator.GetDrawingPoint(activeDoc.Editor, Strings.STARTING_POINT, true, true, true, 0, out X) && SheetGenerator.GetDrawingPoint(activeDoc.Editor, Strings.ATTACH_POINT, true, true, true, 0, out Y))
                        {
                            // Collects the ids of labels that could not be moved. A failed label
                            // never stops the loop and never undoes the labels already moved.
                            List<ObjectId> fails = new List<ObjectId>();

                            using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                            {
                                // Views that CurrentPVIsValid rejects are dropped, so a label
                                // hosted on such a view finds no host below and is counted as a
                                // failure.
                                List<ProfileViewProperties> profileViews = profileViewsBase.Select(pv => new ProfileViewProperties(tr, activeDoc.Database.Cannoscale.Scale, pv)).Where(pvp => pvp.CurrentPVIsValid()).ToList();

                                foreach (SelectedObject so in psr.Value)
                                {
                                    // Each entity is opened for read and upgraded only in the
                                    // branch that writes. An entity without Bounds is counted as a
                                    // failure.
                                    using (Entity label = tr.GetObject(so.ObjectId, OpenMode.ForRead) as Entity)
                                    {
                                        if (label != null && label.Bounds != null)
                                        {
                                            // Profile views in the selection fall through this
                                            // test without being moved or counted as failures.
                                            if (!(label is ProfileView))
                                            {
                                                // Station-elevation labels keep their meaning in
                                                // view space: the offsets are added to the label's
                                                // station and elevation, and the target view is the
                                                // one ProfileViewForFeatureShape returns for the
                                                // shifted values.
                                                StationElevationLabel ST = label as StationElevationLabel;
                                                if (ST != null)
                                                {
                                                    // The host view is matched by FeatureId; a label
                                                    // whose view was filtered out or is not in the list
                                                    // fails here.
                                                    ProfileViewProperties currentPVP2 = profileViews.FirstOrDefault(pvp => pvp.ObjectId.Equals(ST.FeatureId));
                                                    if (currentPVP2 == null)
                                                    {
                                                        fails.Add(label.Id);
                                                    }
                                                    else
                                                    {
                                                        // For example, a label at station 120 and elevation
                                                        // 45 with offsets 50 and -2 aims for station 170 and
                                                        // elevation 43.
                                                        double newStation = ST.Station + X;
                                                        double newElevation = ST.Elevation + Y;
                                                        // The drawing point of the old position is taken on
                                                        // the old host view, so the move vector below can
                                                        // cross from one view to another.
                                                        Point3d orig = currentPVP2.GetPoint3dAtStaEl(ST.Station, ST.Elevation);
                                                        ProfileViewProperties newPVP = SheetGenerator.ProfileViewForFeatureShape(profileViews, newStation, newElevation);
                                                        if (newPVP == null)
                                                        {
                                                            fails.Add(label.Id);
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                // When the target is still the host view, the
                                                                // existing label is simply translated from its old
                                                                // drawing point to the new one.
                                                                if (newPVP.ObjectId.Equals(ST.FeatureId))
                                                                {
                                                                    TransformLabel(ST, Matrix3d.Displacement(orig.GetVectorTo(newPVP.GetPoint3dAtStaEl(newStation, newElevation))));
                                                                }
                                                                else
                                                                {
                                                                    // On a different view a new label is created with
                                                                    // the same style, anchor marker style and leader
                                                                    // attachment, and TransferTextComps copies the
                                                                    // layer, the label offset and the text overrides.
                                                                    using (FeatureLabel newST = tr.GetObject(Autodesk.Civil.DatabaseServices.StationElevationLabel.Create(newPVP.ObjectId, ST.StyleId, ST.AnchorMarkerStyleId, newStation, newElevation), OpenMode.ForWrite) as FeatureLabel)
                                                                    {
                                                                        newST.LeaderAttachment = ST.LeaderAttachment;
                                                                        TransferTextComps(ST, orig, newST, newPVP.GetPoint3dAtStaEl(newStation, newElevation));
                                                                    }
                                                                    // The original is erased only after the new label
                                                                    // was made, so an exception in Create goes to the
                                                                    // catch and leaves the original in place.
                                                                    ST.UpgradeOpen();
                                                                    ST.Erase();
                                                                }
                                                            }
                                                            catch
                                                            {
                                                                fails.Add(label.Id);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Depth labels are placed by two points, so the
                                                    // station and elevation are read back from
                                                    // StartPoint through the host view before the
                                                    // offsets are added.
                                                    ProfileViewDepthLabel depth = label as ProfileViewDepthLabel;
                                                    if (depth != null)
                                                    {
                                                        ProfileViewProperties currentPVP2 = profileViews.FirstOrDefault(pvp => pvp.ObjectId.Equals(depth.FeatureId));
                                                        if (currentPVP2 == null)
                                                        {
                                                            fails.Add(label.Id);
                                                        }
                                                        else
                                                        {
                                                            double newStation = currentPVP2.GetStation(depth.StartPoint.X) + X;
                                                            double newElevation = currentPVP2.GetElevation(depth.StartPoint.Y) + Y;
                                                            ProfileViewProperties newPVP = SheetGenerator.ProfileViewForFeatureShape(profileViews, newStation, newElevation);
                                                            if (newPVP == null)
                                                            {
                                                                fails.Add(label.Id);
                                                            }
                                                            else
                                                            {
                                                                try
                                                                {
                                                                    Point2d newPoint2d = newPVP.GetPoint3dAtStaEl(newStation, newElevation).ToPoint2d();
                                                                    // The displacement runs from the old start point to
                                                                    // the new one in drawing coordinates and is only
                                                                    // used when the label stays on its view.
                                                                    Matrix3d animTransform = Matrix3d.Displacement(depth.StartPoint.GetVectorTo(newPoint2d).ToTransformVector());
                                                                    if (newPVP.ObjectId.Equals(depth.FeatureId))
                                                                    {
                                                                        TransformLabel(depth, animTransform);
                                                                    }
                                                                    else
                                                                    {
                                                                        // The new depth label starts at the new point and
                                                                        // ends at that point plus the old start-to-end
                                                                        // vector, so its length and direction are kept.
                                                                        using (FeatureLabel newDepth = tr.GetObject(ProfileViewDepthLabel.Create(newPVP.ObjectId, depth.StyleId, newPoint2d, newPoint2d.Add(depth.StartPoint.GetVectorTo(depth.EndPoint))), OpenMode.ForWrite) as FeatureLabel)
                                                                        {
                                                                            // The old start point serves as the reference point,
                                                                            // so the label text sits at the same offset from the
                                                                            // new start point.
                                                                            TransferTextComps(depth, depth.StartPoint.ToPoint3d(), newDepth, newPoint2d.ToPoint3d());
                                                                        }
                                                                        depth.UpgradeOpen();
                                                                        depth.Erase();
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                    fails.Add(label.Id);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (label is ProfileProjectionLabel)
                                                    {
                                                        fails.Add(label.Id);
                                                    }
                                                    else
                                                    {
                                                        // Any other entity is matched to the first profile
                                                        // view for which ExtentsIntersectPV returns a
                                                        // non-null result for its geometric extents.
                                                        Extents3d ext = label.GeometricExtents;
                                                        ObjectHandle oldPVHnd = null;
                                                        foreach (ProfileViewProperties currentPVP in profileViews)
                                                        {
                                                            ObjectHandle tempHnd = currentPVP.ExtentsIntersectPV(ext);
                                                            if (tempHnd != null)
                                                            {
                                                                oldPVHnd = tempHnd;
                                                                break;
                                                            }
                                                        }
                                                        if (oldPVHnd != null)
                                                        {
                                                            // The offsets are added to the X and Y of the
                                                            // returned object, and ProfileViewForFeatureShape
                                                            // uses it to pick the target view and give the
                                                            // transform Tfrom.
                                                            oldPVHnd.X += X;
                                                            oldPVHnd.Y += Y;
                                                            Matrix3d Tfrom;
                                                            ProfileViewProperties newPVP = SheetGenerator.ProfileViewForFeatureShape(profileViews, oldPVHnd, out Tfrom);
                                                            if (newPVP != null)
                                                            {
                                                                try
                                                                {
                                                                    TransformLabel(label, Tfrom);
                                                                }
                                                                catch
                                                                {
                                                                    fails.Add(label.Id);
                                                                    continue;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // No target view for the shifted position, or no
                                                                // view matched the extents, counts as a failure.
                                                                fails.Add(so.ObjectId);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            fails.Add(so.ObjectId);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            fails.Add(so.ObjectId);
                                        }
                                    }
                                }

                                // The commit runs whatever failed, so every successful move and
                                // every new or erased label is kept.
                                tr.Commit();
                            }

                            if (fails.Count > 0)
                            {
                                // The count goes into the message, with the plural suffix added
                                // only when more than one label failed.
                                activeDoc.Editor.WriteMessage(string.Format(Strings.COULD_NOT_MOVE, fails.Count, (fails.Count > 1 ? Strings.S : string.Empty)));
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_MPVO_ERR_FORM, null);
            }
        }

        /// <summary>
        /// Shows or hides every pipe and structure of each pipe network (counted under Direct) in
        /// each eligible profile view. A part is shown when it lies within the maximum distance of
        /// the view's alignment and both its station range and its elevation range overlap the
        /// view's ranges; otherwise it is removed from that view.
        /// </summary>
        [CommandMethod("UPDATEPROFILEVIEWPARTS", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void UpdateProfileViewParts()
        {
            try
            {
                Common.RecordCommand();
                LicenseCheck();
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_LICENSE_ERROR, null);
                return;
            }

            try
            {
                Document activeDoc = Application.DocumentManager.MdiActiveDocument;
                // Preselected profile views limit the update to those views; with none preselected
                // the views come from ProfileViewExists under Direct.
                List<SheetGeneratorBaseDBObject> profileViewsBase = GetEligibleProfileViews(activeDoc, true, ObjectHostStatus.Direct);

                if (profileViewsBase.Count > 0)
                {
                    double maxDistance;
                    // The saved PipeNetworkMaxDistanceToAlignment is offered as the default, and a
                    // cancelled prompt ends the command without starting a transaction.
                    if (SheetGenerator.GetDrawingPoint(activeDoc.Editor, Strings.CLICK_MAX_PART_DIST, true, false, true, UserSettings.LoadUserSettings().PipeNetworkMaxDistanceToAlignment, out maxDistance))
                    {
                        using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                        {
                            List<ProfileViewProperties> profileViews = profileViewsBase.Select(pv => new ProfileViewProperties(tr, activeDoc.Database.Cannoscale.Scale, pv)).Where(pvp => pvp.CurrentPVIsValid()).ToList();
                            foreach (NamedDBObject pipeNetwork in SheetGenerator.PipeNetworkExists(activeDoc.Database, ObjectHostStatus.Direct))
                            {
                                using (Network pnw = tr.GetObject(pipeNetwork.ObjectId, OpenMode.ForRead) as Network)
                                {
                                    // Pipes and structures go into one id collection, so both are
                                    // tested the same way against every view.
                                    ObjectIdCollection allNetworkParts = pnw.GetPipeIds();
                                    foreach (ObjectId structId in pnw.GetStructureIds())
                                    {
                                        allNetworkParts.Add(structId);
                                    }
                                    // The same parts are tested once per view, so a part can be
                                    // added to one view and removed from another in the same run.
                                    foreach (ProfileViewProperties currentPVP in profileViews)
                                    {
                                        using (ProfileView pv = tr.GetObject(currentPVP.ObjectId, OpenMode.ForWrite) as ProfileView)
                                        {
                                            using (Alignment align = tr.GetObject(pv.AlignmentId, OpenMode.ForRead) as Alignment)
                                            {
                                                foreach (ObjectId partId in allNetworkParts)
                                                {
                                                    using (Part part = tr.GetObject(partId, OpenMode.ForWrite) as Part)
                                                    {
                                                        double distToAlignment;
                                                        // The station range closest to the part is returned
                                                        // together with the part's distance to the
                                                        // alignment, and it is shifted by the alignment's
                                                        // StartingStation before it is compared with the
                                                        // view's station range.
                                                        ClosedRange closestStaRngToPart = SheetGenerator.GetMinMaxStations(align, part, out distToAlignment);

                                                        // All three tests must pass, and a distance equal to
                                                        // the maximum counts as inside.
                                                        if (
                                                            (distToAlignment <= maxDistance) &&
                                                            closestStaRngToPart.Offset(align.StartingStation).Overlaps(currentPVP.StationRange) &&
                                                            SheetGenerator.GetElevationRange(part).Overlaps(currentPVP.ElevationRange)
                                                            )
                                                        {
                                                            // The part is added only when the view is not
                                                            // already in its list, so running the command again
                                                            // adds nothing twice.
                                                            if (!part.GetProfileViewsDisplayingMe().Contains(currentPVP.ObjectId))
                                                            {
                                                                part.AddToProfileView(pv.ObjectId);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Removal also needs the view to be in the part's
                                                            // list, so a smaller distance on a later run hides
                                                            // parts that were shown before.
                                                            if (part.GetProfileViewsDisplayingMe().Contains(currentPVP.ObjectId))
                                                            {
                                                                part.RemoveFromProfileView(pv.ObjectId);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The accepted distance becomes the default offered on the next run.
                            UserSettings.LoadUserSettings().PipeNetworkMaxDistanceToAlignment = maxDistance;
                            UserSettings.LoadUserSettings().Save();
                            tr.Commit();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_PVU_ERR_FORM, null);
            }
        }

        /// <summary>
        /// Upgrades the read-open entity, applies the matrix, then downgrades it again so it is
        /// back in read mode when the caller's using block disposes it.
        /// </summary>
        private static void TransformLabel(Entity label2transform, Matrix3d transform)
        {
            label2transform.UpgradeOpen();
            label2transform.TransformBy(transform);
            label2transform.DowngradeOpen();
        }

        /// <summary>
        /// Copies the layer and keeps the label text at the same offset from the anchor. For
        /// example, old anchor (100,50) with label location (110,60) and new anchor (300,40) gives
        /// a new location of (310,50). Only the text components that the source marks as overridden
        /// are copied, each with its text and justification.
        /// </summary>
        private static void TransferTextComps(FeatureLabel from, Point3d fromP, FeatureLabel to, Point3d toP)
        {
            to.Layer = from.Layer;
            to.LabelLocation = toP.Add(fromP.GetVectorTo(from.LabelLocation));
            foreach (ObjectId id in from.GetTextComponentIds())
            {
                if (from.IsTextComponentOverriden(id))
                {
                    to.SetTextComponentOverride(id, from.GetTextComponentOverride(id), from.GetTextComponentJustificationOverride(id));
                }
            }
        }

        /// <summary>
        /// CommandFlags.Session runs the command in the application context, not the document's. It
        /// requires a saved drawing and asks again before going on when the drawing holds Civil
        /// objects that are not reference objects.
        /// </summary>
        [CommandMethod("CREATELAYOUTS", CommandFlags.Session)]
        public void CreateLayouts()
        {
            try
            {
                Common.RecordCommand();
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_LICENSE_ERROR, null);
                return;
            }

            Document currentDoc = Application.DocumentManager.MdiActiveDocument;

            // Goes on only if the drawing is already titled and unmodified, or the user saves it
            // now.
            if (FileIsSaved(currentDoc))
            {

                currentDoc = Application.DocumentManager.MdiActiveDocument;
                if (SheetGenerator.NetworkExists(currentDoc.Database, ObjectHostStatus.All).Count == 0)
                {
                    Common.ShowMessage(Strings.PIPE_NETWORK_NOT_FOUND);
                    return;
                }

                // Gathers the alignments, pipe networks, surfaces, pressure pipe networks,
                // corridors and directly hosted profile views to check whether any of them is not
                // a reference object.
                var civilDoc = CivilApplication.ActiveDocument;
                List<ObjectId> objs = new List<ObjectId>();

                foreach (ObjectId oid in civilDoc.GetAlignmentIds())
                {
                    objs.Add(oid);
                }

                foreach (ObjectId oid in civilDoc.GetPipeNetworkIds())
                {
                    objs.Add(oid);
                }

                foreach (ObjectId oid in civilDoc.GetSurfaceIds())
                {
                    objs.Add(oid);
                }

                foreach (ObjectId oid in civilDoc.GetPressurePipeNetworkIds())
                {
                    objs.Add(oid);
                }

                foreach (ObjectId oid in civilDoc.CorridorCollection)
                {
                    objs.Add(oid);
                }

                foreach (ObjectId oid in SheetGenerator.GetProfileViews(currentDoc.Database, ObjectHostStatus.Direct).Select(p => p.ObjectId))
                {
                    objs.Add(oid);
                }

                // needSave turns true at the first object that is not a reference object, and the
                // loop stops there; the transaction only reads, so it is not committed.
                bool needSave = false;
                using (Transaction tr = currentDoc.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId oid in objs)
                    {
                        using (Autodesk.Civil.DatabaseServices.Entity eity = tr.GetObject(oid, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity)
                        {
                            if (!eity.IsReferenceObject)
                            {
                                needSave = true;
                                break;
                            }
                        }
                    }
                }

                // With no local objects the form opens at once; otherwise both confirmations must
                // be answered Yes, and a No on the first skips the second.
                if (!needSave || (MessageBox.Show(Strings.SAVE_FIRST, Strings.CONFIRM, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    && MessageBox.Show(Strings.HIT_OK, Strings.CONFIRM, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    try
                    {
                        Common.ShowForm(new CreateLayoutsForm(currentDoc), true);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_CL_ERR_FORM, null);
                    }
                }
            }
        }

        /// <summary>
        /// DWGTITLED equal to 1 means the drawing has a file name, and DBMOD equal to 0 means it
        /// has no unsaved changes; when both hold it returns true without asking. Otherwise, on
        /// Yes, it saves under the current name when titled or under a name picked in a save
        /// dialog. Cancelling the dialog leaves the name empty, nothing is saved and false is
        /// returned.
        /// </summary>
        private static bool FileIsSaved(Document d)
        {
            bool retVal = Convert.ToInt16(Application.GetSystemVariable("DWGTITLED")) == 1;
            bool needSave = retVal && Convert.ToInt16(Application.GetSystemVariable("DBMOD")) == 0;

            if (!needSave)
            {
                if (MessageBox.Show(Strings.MUST_SAVE_FIRST, Strings.MUST_SAVE_FIRST_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string fileName = string.Empty;
                    if (retVal)
                    {
                        fileName = d.Name;
                    }
                    else
                    {
                        SaveFileDialog sfd = new SaveFileDialog
                        {
                            Filter = "AutoCAD Drawing (*.dwg)|*.dwg|All Files (*.*)|*.*",
                        };

                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            fileName = sfd.FileName;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(fileName))
                    {
                        d.Database.SaveAs(fileName, true, DwgVersion.Current, d.Database.SecurityParameters);

                        needSave = true;
                    }
                }
            }
            return needSave;
        }

        /// <summary>
        /// Runs the same checks and prompts as FileIsSaved: true when the drawing is titled and
        /// unmodified, or after a save the user agreed to.
        /// </summary>
        private static bool FileIsSavedLayout(Document d)
        {
            bool retVal = Convert.ToInt16(Application.GetSystemVariable("DWGTITLED")) == 1;
            bool needSave = retVal && Convert.ToInt16(Application.GetSystemVariable("DBMOD")) == 0;

            if (!needSave)
            {
                if (MessageBox.Show(Strings.MUST_SAVE_FIRST, Strings.MUST_SAVE_FIRST_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string fileName = string.Empty;
                    if (retVal)
                    {
                        fileName = d.Name;
                    }
                    else
                    {
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Filter = "AutoCAD Drawing (*.dwg)|*.dwg|All Files (*.*)|*.*";

                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            fileName = sfd.FileName;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(fileName))
                    {
                        d.Database.SaveAs(fileName, true, DwgVersion.Current, d.Database.SecurityParameters);
                        needSave = true;
                    }
                }
            }
            return needSave;
        }

        /// <summary>
        /// Always asks, even when the drawing is already saved, and returns true only after a
        /// SaveAs under the current name or a chosen one.
        /// </summary>
        private static bool FileIsSavedProfile(Document d)
        {
            bool titled = Convert.ToInt16(Application.GetSystemVariable("DWGTITLED")) == 1;
            bool retVal = false;

            if (MessageBox.Show(Strings.MUST_SAVE_FIRST_PROFILE, Strings.CONFIRM, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string fileName = string.Empty;
                if (titled)
                {
                    fileName = d.Name;
                }
                else
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "AutoCAD Drawing (*.dwg)|*.dwg|All Files (*.*)|*.*";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        fileName = sfd.FileName;
                    }
                }
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    d.Database.SaveAs(fileName, true, DwgVersion.Current, d.Database.SecurityParameters);
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same save gate and the network check as CREATELAYOUTS, without the
        /// reference-object confirmations and without a try/catch around the form.
        /// </summary>
        [CommandMethod("UPDATELAYOUTS")]
        public void UpdateLayouts()
        {
            try
            {
                Common.RecordCommand();
            }
            catch (System.Exception ex)
            {
                Common.ProcessUnhandledException(ex, Strings.SHEETGENERATOR_LICENSE_ERROR, null);
                return;
            }

            Document currentDoc = Application.DocumentManager.MdiActiveDocument;

            if (FileIsSaved(currentDoc))
            {
                if (SheetGenerator.NetworkExists(currentDoc.Database, ObjectHostStatus.All).Count == 0)
                {
                    Common.ShowMessage(Strings.PIPE_NETWORK_NOT_FOUND);
                    return;
                }
                Common.ShowForm(new UpdateLayoutsForm(currentDoc), false);
            }
        }

        /// <summary>
        /// Keeps only the pickfirst objects whose class derives from ProfileView, tested on the
        /// ObjectId's class, and wraps each in a record tied to the document's database. The status
        /// argument is only used in the fallback, so preselected views are kept whatever their host
        /// status.
        /// </summary>
        private static List<SheetGeneratorBaseDBObject> GetEligibleProfileViews(Document doc, bool userSelection, ObjectHostStatus status)
        {
            PromptSelectionResult psr = doc.Editor.SelectImplied();

            List<SheetGeneratorBaseDBObject> retVal = new List<SheetGeneratorBaseDBObject>();
            if (psr != null && psr.Status == PromptStatus.OK)
            {
                RXClass cls = RXObject.GetClass(typeof(ProfileView));
                using (Transaction trx = doc.TransactionManager.StartTransaction())
                {
                    foreach (SelectedObject so in psr.Value)
                    {
                        // The class test reads the id's runtime class, so objects of other types
                        // are skipped without being opened.
                        if (so.ObjectId.ObjectClass.IsDerivedFrom(cls))
                        {
                            using (ProfileView pv = trx.GetObject(so.ObjectId, OpenMode.ForRead) as ProfileView)
                            {
                                retVal.Add(new SheetGeneratorBaseDBObject(new DatabaseInfo(doc.Database), so.ObjectId));
                            }
                        }
                    }
                    trx.Commit();
                }
            }

            // The implied selection is cleared in every case, so a later command does not take it
            // up again.
            doc.Editor.SetImpliedSelection(new ObjectId[0]);

            // When nothing usable was preselected and userSelection is true,
            // SheetGenerator.ProfileViewExists builds the list from the drawing with the given
            // status; with userSelection false an empty list is returned.
            if (userSelection && retVal.Count == 0)
            {
                retVal = SheetGenerator.ProfileViewExists(doc, retVal, status);
            }
            return retVal;
        }

        private void Cleanup()
        {
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Called by AutoCAD when the extension unloads; it only calls Cleanup, which is empty.
        /// </summary>
        public void Terminate()
        {
            Cleanup();
        }
    }
}
