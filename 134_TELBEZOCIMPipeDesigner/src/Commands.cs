/*
 * Runs an interactive Civil 3D command that lets the user pick a path through a pipe network, edit
 * the pipes and structures on that path in a dialog, and write the edits back to the drawing. The
 * command loads every network part and every profile-view part once and hands both pools to the
 * form. It then alternates between showing the dialog and re-running the shortest-path pick until
 * the user applies or cancels. Selection runs in transactions that are aborted, and part edits are
 * committed only by the apply step. The zoom helpers map model or profile-view geometry into the
 * current view's own plane to frame the chosen parts, and highlighting is cleared in a finally
 * block after the command ends.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using System;
using System.Collections.Generic;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using System.Windows.Forms;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.PipeDesigner
{
    public partial class Commands : IExtensionApplication
    {        
        /// <summary>
        /// Drops the form reference; Terminate calls it, so the dialog kept between command runs is
        /// released when the extension unloads.
        /// </summary>
        private void ResetVariables()
        {
            m_MainForm = null;
        }       

        /// <summary>
        /// Dialog for the current run. The same instance is also stored in Common.m_MainForm, and
        /// it is shown again on each pass of the dialog loop.
        /// </summary>
        MainForm m_MainForm;
        /// <summary>
        /// Transaction of the current selection pass. Each using block reassigns it and aborts it
        /// at the end, so it is only valid inside those blocks.
        /// </summary>
        Transaction m_Transaction;
        /// <summary>
        /// Every pipe and structure from all pipe networks, loaded once per run. It is used to
        /// clear highlighting before each re-pick and in the finally block.
        /// </summary>
        List<Part> collObjects;
        /// <summary>
        /// Every network part profile shown in any profile view, loaded together with collObjects
        /// and unhighlighted in the same places.
        /// </summary>
        List<ProfileViewPart> collViewObjects;
        
        /// <summary>
        /// UsePickSet gives the command access to the pickfirst set, which it empties below so the
        /// network pick starts from nothing.
        /// </summary>
        [CommandMethod("PipeDes", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void PipeDesigner()
        {
            // Licensing must succeed before anything else runs; on failure the error is logged and
            // the command returns without touching the drawing.
            try
            {
                Common.UpdateLicensingAndAnalytics();
            }
            catch (System.Exception ex)
            {
                Common.LogException(ex, Resources.TE_LICENSE_ERRORMSG, null);
                return;
            }

            CivilDocument CivilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // These are taken before the try block so the finally block can still regen and
            // refresh the editor after an exception inside it.
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            //#B8060 don't continue if no Pipes or Structures are selected
            bool bContinue = true;

            // Holds the parts on the picked path. Null means the pick produced nothing or the user
            // declined the error dialog.
            List<Part> collPreSelectedObjects = new List<Part>();
            try
            {
                //#B8060 add Transaction object to Dispose of it
                using (m_Transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    // #B8060 clear preselected pipes/structures
                    PromptSelectionResult rPromptSelectionResult = ed.SelectImplied();
                    // Status is checked before Value is read, so a failed implied selection is
                    // never enumerated.
                    if (rPromptSelectionResult.Status != PromptStatus.Error && rPromptSelectionResult.Value.Count > 0)
                    {
                        // An empty id array clears the pickfirst set.
                        ed.SetImpliedSelection(new ObjectId[0]);
                    }

                    // The form is stored in Common first and then mirrored in the field, so both
                    // references point to one object.
                    Common.m_MainForm = new MainForm(ed, m_Transaction, doc);
                    m_MainForm = Common.m_MainForm;

                    // Both pools are read inside the transaction and given to the form before the
                    // first pick, so the form already knows every part and view.
                    collObjects = GetAllParts(m_Transaction);
                    collViewObjects = GetAllStructurePartProfiles(doc.Database, m_Transaction);
                    SetOriginalObjects(m_MainForm, collObjects, collViewObjects);

                    // First pick of the path. On an invalid selection it shows the error dialog
                    // and picks again before it returns.
                    collPreSelectedObjects = SelectObjectsInUtilityNetwork(ed, m_Transaction, m_MainForm, collObjects, collViewObjects);

                    if (collPreSelectedObjects != null)
                    {
                        m_MainForm.SetSelectedParts(collPreSelectedObjects, true);
                    }

                    // The dialog only opens when at least one part was picked; a null or empty
                    // pick goes straight to the cleanup in finally.
                    bContinue = (collPreSelectedObjects != null && collPreSelectedObjects.Count > 0);

                    // Cleared so a command value left over from the pick neither ends the loop
                    // below at once nor triggers a re-pick.
                    m_MainForm.UserCommand = UserCommand.None;

                    // Nothing is modified during selection, so the transaction is discarded rather
                    // than committed.
                    m_Transaction.Abort();
                }

                //#B8060 don't continue if no Pipes or Structures are selected
                if (bContinue)
                {
                    // The dialog is shown again until it reports ApplyChanges. Cancel and an empty
                    // re-pick leave through break; any other value, such as None, just shows the
                    // dialog again.
                    while (Common.m_MainForm.UserCommand != UserCommand.ApplyChanges)
                    {
                        m_MainForm.ShowDialog();

                        // If cancel was clicked as messages override dialog result
                        if (m_MainForm.UserCommand == UserCommand.Cancel)
                        {
                            bContinue = false;
                            break;
                        }

                        // PickObjects means the dialog closed so the user can pick a new path in
                        // the drawing. The old highlighting is removed first so the new pick
                        // starts from a plain display.
                        if (m_MainForm.UserCommand == UserCommand.PickObjects)
                        {
                            //Reset variable before pick
                            m_MainForm.UserCommand = UserCommand.None;

                            //#B8060 #7633 undo temp view changes before pick
                            collObjects.ForEach(part => part.Unhighlight());
                            collViewObjects.ForEach(view => view.Unhighlight());
                            ed.UpdateScreen();

                            //#B8060 add Transaction object to Dispose of it
                            using (m_Transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                            {
                                // Each re-pick runs in its own short transaction, which is aborted
                                // as soon as the selection is made.
                                collPreSelectedObjects = SelectObjectsInUtilityNetwork(ed, m_Transaction, m_MainForm, collObjects, collViewObjects);

                                m_Transaction.Abort();
                            }

                            // A null or empty re-pick ends the command without applying anything,
                            // even if values were already edited in the dialog.
                            if (collPreSelectedObjects != null && collPreSelectedObjects.Count >= 1)
                            {
                                m_MainForm.SetSelectedParts(collPreSelectedObjects, true);
                            }
                            else
                            {
                                bContinue = false;
                                break;
                            }
                        }
                    }
                }

                //Time to update data
                if (bContinue && m_MainForm.UserCommand == UserCommand.ApplyChanges)
                {
                    // This is the only place where the command commits changes to parts.
                    ApplyPartChanges(ed, m_MainForm);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in selection, dialog or apply is logged with the same message; the
                // finally block still runs.
                Common.LogException(ex, Resources.TE_ADDPIPESTRUCTURE_LEVELERROR, null);
            }
            finally
            {
                // Set temp view back
                collObjects?.ForEach(part => part.Unhighlight());
                collViewObjects?.ForEach(view => view.Unhighlight());
                ed.Regen();
                ed.UpdateScreen();
            }
        }

        /// <summary>
        /// Writes the form's CurrentPartProperties back in one transaction: pipes first, then
        /// structures, then the structures at both outer ends of the path. If a structure's rim
        /// moved during its resize and the user answers No to the warning, the transaction is
        /// aborted and none of these edits are kept.
        /// </summary>
        internal static void ApplyPartChanges(Editor e, MainForm f)
        {
            // Names of non-basic structures whose rim elevation changed during ResizeByPipeDepths;
            // these names drive the confirmation prompt.
            List<string> updatedItems = new List<string>();
            using (Transaction tr = e.Document.TransactionManager.StartTransaction())
            {
                List<PartProperties> pipes = f.CurrentPartProperties.Where(p => !p.IsStructure()).ToList();
                foreach (var partProp in pipes)
                {
                    // The last argument opens the part even when it sits on a locked layer, so the
                    // edit is not refused.
                    Pipe oPipe = tr.GetObject(partProp.PartId, OpenMode.ForWrite, false, true) as Pipe;
                    // Tells whether the pipe runs along the path order; this decides which of its
                    // ends receives Invert1.
                    bool bIsFromStructureRelation = IsPipeFromStructureRelation(f.CivilParts, oPipe);

                    if (oPipe.Name.Equals(partProp.GetPartName()) == false)
                    {
                        oPipe.Name = partProp.GetPartName();
                    }

                    if (oPipe.Description.Equals(partProp.Description) == false)
                    {
                        oPipe.Description = partProp.Description;
                    }

                    // Pipe end points are stored at the centerline, so half the inner height is
                    // added to the invert. Example: Invert1 100.00 with InnerHeight 0.60 gives
                    // 100.30.
                    double FromElevation = partProp.Invert1 + oPipe.InnerHeight / 2.0; //Inside
                    // For a pipe that runs against the path order, the start takes Invert2 and the
                    // end takes Invert1. Invert1 therefore belongs to the end met first along the
                    // path.
                    if (bIsFromStructureRelation == false)
                    {
                        FromElevation = partProp.Invert2 + oPipe.InnerHeight / 2.0; //inside
                    }
                    // Only Z changes; X and Y stay at the pipe's current plan position.
                    Point3d StartPoint = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, FromElevation);
                    oPipe.StartPoint = StartPoint;

                    double ToElevation = partProp.Invert2 + oPipe.InnerHeight / 2.0; //inside
                    if (bIsFromStructureRelation == false)
                    {
                        ToElevation = partProp.Invert1 + oPipe.InnerHeight / 2.0; //inside
                    }
                    StartPoint = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, ToElevation);
                    oPipe.EndPoint = StartPoint;
                }

                List<PartProperties> structures = f.CurrentPartProperties.Where(p => p.IsStructure()).ToList();
                foreach (var partProp in structures)
                {
                    Structure oStructure = tr.GetObject(partProp.PartId, OpenMode.ForWrite, false, true) as Structure;
                    int iConnectedPipes = oStructure.ConnectedPipesCount;

                    // Every pipe attached to the structure is opened for write, because the end
                    // that touches this structure may be raised below.
                    List<Pipe> collPipes = new List<Pipe>();

                    for (int i = 0; i < iConnectedPipes; i++)
                    {
                        ObjectId plId = oStructure.get_ConnectedPipe(i);
                        Pipe oPipe = tr.GetObject(plId, OpenMode.ForWrite, false, true) as Pipe;
                        collPipes.Add(oPipe);
                    }

                    var collOriginalPipes = f.CivilParts.Where(p => p is Pipe).Cast<Pipe>().ToList();

                    // Pipes that are on the edited path are removed here, so only the structure's
                    // other connected pipes are checked against its new invert.
                    var collModifiedPipes = collPipes.Except(collOriginalPipes).ToList();

                    foreach (var pipe in collModifiedPipes)
                    {
                        // Only the end of the pipe that touches this structure is checked and
                        // moved.
                        if (pipe.StartStructureId == oStructure.ObjectId)
                        {
                            // Invert of that pipe end, computed as its centerline Z minus half the
                            // inner height.
                            var partPropFirstPipe = AppendPipeStructureTo(pipe, PipeEnd.Start);

                            // A side pipe whose end lies below the new structure invert is lifted
                            // so its invert equals the structure invert; a pipe end above it is
                            // left alone. Example: structure invert 98.50, pipe invert 98.20,
                            // inner height 0.40 gives a new end centerline of 98.70.
                            if (partProp.Invert > partPropFirstPipe)
                            {
                                var FromElevation = FromStructureInvert(pipe, partProp.Invert);

                                Point3d StartPoint = new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, FromElevation);
                                pipe.StartPoint = StartPoint;
                            }
                        }
                        else if (pipe.EndStructureId == oStructure.ObjectId)
                        {
                            var partPropFirstPipe = AppendPipeStructureTo(pipe, PipeEnd.End);

                            if (partProp.Invert > partPropFirstPipe)
                            {
                                double FromElevation = FromStructureInvert(pipe, partProp.Invert);
                            
                                Point3d StartPoint = new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, FromElevation);
                                pipe.EndPoint = StartPoint;
                            }
                        }
                    }

                    // Captured before the sump change and the resize, so a rim change caused by
                    // ResizeByPipeDepths can be detected afterwards.
                    var origRimElevation = oStructure.RimElevation;

                    if (oStructure.Name.Equals(partProp.GetPartName()) == false)
                    {
                        oStructure.Name = partProp.GetPartName();
                    }

                    if (oStructure.Description.Equals(partProp.Description) == false)
                    {
                        oStructure.Description = partProp.Description;
                    }

                    // Automatic rim surface adjustment is switched off for the resize. It is
                    // switched back on only in the else branch below.
                    var wasAutomaticRimSurfaceAdjustmentON = false;
                    if (oStructure.AutomaticRimSurfaceAdjustment)
                    {
                        wasAutomaticRimSurfaceAdjustmentON = true;
                        oStructure.AutomaticRimSurfaceAdjustment = false;
                    }
                    // SumpElevation is written while control is ByElevation. A structure that was
                    // not controlled by elevation is set to ByDepth once the value is written.
                    if (oStructure.ControlSumpBy != StructureControlSumpType.ByElevation )
                    {
                        oStructure.ControlSumpBy = StructureControlSumpType.ByElevation;
                        oStructure.SumpElevation = partProp.Invert;
                        oStructure.ControlSumpBy = StructureControlSumpType.ByDepth;
                    }
                    else
                    {
                        oStructure.ControlSumpBy = StructureControlSumpType.ByElevation;
                        oStructure.SumpElevation = partProp.Invert;
                    }
                    
                    // Recomputes the structure from the depths of its connected pipes, which can
                    // move its rim.
                    oStructure.ResizeByPipeDepths();

                    // A moved rim on a non-basic structure is reported to the user, and its
                    // automatic rim adjustment stays off. In every other case the earlier setting
                    // is restored.
                    if (oStructure.RimElevation != origRimElevation && oStructure.PartType != PartType.Basic)
                    {
                        updatedItems.Add(oStructure.Name);
                    }
                    else
                    {
                        if (wasAutomaticRimSurfaceAdjustmentON)
                        {
                            oStructure.AutomaticRimSurfaceAdjustment = true;
                        }
                    }

                    // The rim from the form is applied after the check above, so the prompt
                    // reflects only the change made by the resize.
                    if (oStructure.RimElevation.Equals(partProp.GetRimElevation()) == false)
                    {
                        oStructure.RimElevation = partProp.GetRimElevation();
                    }
                }

                //Show the structures whose rim elevation changed so the user can confirm
                if (updatedItems.Count > 0)
                {
                    string Val;
                    // Several names are joined with commas into a formatted message, while a
                    // single name is inserted as it is.
                    if (updatedItems.Count > 1)
                    {
                        string joinNames = String.Join(", ", updatedItems.ToArray());
                        Val = String.Format(Resources.TE_NAMECHANGEDMSG, joinNames);
                    }
                    else
                    {
                        Val = updatedItems.First();
                    }
                    DialogResult UserRes = System.Windows.Forms.MessageBox.Show(String.Format(Resources.TE_CONTINUENAMECHANGEMSG, Val),
                        Resources.TXT_WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    // Answering No aborts the whole transaction, which also discards the pipe and
                    // structure edits made above.
                    if (UserRes == System.Windows.Forms.DialogResult.No)
                    {
                        tr.Abort();
                        return;
                    }
                }

                // The outer structures of the path are resized through the first and last parts
                // when those are pipes. The Count check keeps a one-part path from being handled
                // twice.
                if (f.CivilParts[0] is Pipe)
                {
                    Pipe partPipe = f.CivilParts[0] as Pipe;
                    UpdatedStructureDepth(tr, f.CivilParts, partPipe);
                }
                if (f.CivilParts[f.CivilParts.Count - 1] is Pipe && f.CivilParts.Count > 1)
                {
                    Pipe partPipe = f.CivilParts[f.CivilParts.Count - 1] as Pipe;
                    UpdatedStructureDepth(tr, f.CivilParts, partPipe);
                }
                // The drawing is regenerated before commit; the screen is refreshed again after
                // the highlighting below.
                e.Regen();
                tr.Commit();

                // Highlights each part of the edited path and its first matching profile-view
                // part, so the result stays marked after the commit.
                foreach (var part in f.CivilParts)
                {
                    //Change view
                    part.Highlight();
                    if (f.m_PARTVIEWS.Any(p => p.ModelPartId == part.ObjectId))
                    {
                        f.m_PARTVIEWS.FirstOrDefault(p => p.ModelPartId == part.ObjectId).Highlight();
                    }
                }

                e.UpdateScreen();
            }
            
        }

        /// <summary>
        /// Opens the ProfileView objects with the provided object ids.
        /// </summary>
        /// <param name="viewIds"></param>
        /// <returns></returns>
        internal static List<ProfileView> GetProfileViews(List<ObjectId> viewIds)
        {
            List<ProfileView> views = new List<ProfileView>();
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) // Start the transaction
            {
                // The list keeps the order of viewIds; an id that is not a profile view adds a
                // null entry.
                foreach (ObjectId viewId in viewIds)
                {
                    ProfileView view = transaction.GetObject(viewId, OpenMode.ForRead) as ProfileView; // Open the ProfileView object for read
                    views.Add(view);
                }
                transaction.Abort();  // Abort the transaction because there were no changes (only reading)
            }
            return views;
        }

        /// <summary>
        /// Calculates the centerline elevation of the pipe for the given invert elevation.
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="fromelevation"></param>
        /// <returns></returns>
        private static double FromStructureInvert(Pipe pipe, double fromelevation)
        {
            // Example: invert 50.00 with inner height 0.90 gives a centerline of 50.45.
            return fromelevation + pipe.InnerHeight / 2.0;
        }


        /// <summary>
        /// Resizes the structure at the outer end of the path next to firstPipe. For a one-part
        /// path it also resizes the structure at the pipe's end point. Which end counts as outer
        /// depends on the pipe's index and on IsPipeFromStructureRelation.
        /// </summary>
        private static void UpdatedStructureDepth(Transaction tr, List<Part> collPart, Pipe firstPipe)
        {
            ObjectId StrucId;
            bool IsFromFirstPipeStartPoint = IsPipeFromStructureRelation(collPart, firstPipe);
            // FindIndex gives -1 when the pipe is not in the list; such a pipe falls into the
            // branches below that treat it as the last pipe.
            int pipeIdx = collPart.FindIndex(p => p.ObjectId == firstPipe.ObjectId);
            //first structure is left
            if (pipeIdx == 0 && IsFromFirstPipeStartPoint)
            {
                // For the first pipe, the outer structure is at its start when the pipe follows
                // the path order and at its end otherwise. For any other index the choice is
                // reversed.
                StrucId = firstPipe.StartStructureId;
            }
            else if (pipeIdx == 0 && IsFromFirstPipeStartPoint == false)
            {
                StrucId = firstPipe.EndStructureId;
            }
            else if (IsFromFirstPipeStartPoint)
            {
                StrucId = firstPipe.EndStructureId;
            }
            else
            {
                StrucId = firstPipe.StartStructureId;
            }
            // A pipe end with no structure has ObjectId.Null, so there is nothing to resize.
            if (StrucId != ObjectId.Null)
            {
                Structure LeftStr = tr.GetObject(StrucId, OpenMode.ForWrite) as Structure;
                bool WasAutoRimSurface = false;
                // The automatic rim adjustment is switched off only for the resize and restored
                // right after it, whatever the rim does.
                if (LeftStr.AutomaticRimSurfaceAdjustment)
                {
                    LeftStr.AutomaticRimSurfaceAdjustment = false;
                    WasAutoRimSurface = true;
                }
                LeftStr.ResizeByPipeDepths();
                if (WasAutoRimSurface)
                {
                    LeftStr.AutomaticRimSurfaceAdjustment = true;
                }
            }
            // With one part, IsPipeFromStructureRelation is true, so the branch above chose the
            // start structure; the end structure is handled here.
            if (collPart.Count == 1)
            {
                StrucId = firstPipe.EndStructureId;
                if (StrucId != ObjectId.Null)
                {
                    Structure RightStr = tr.GetObject(StrucId, OpenMode.ForWrite) as Structure;
                    bool WasAutoRimSurface = false;
                    if (RightStr.AutomaticRimSurfaceAdjustment)
                    {
                        RightStr.AutomaticRimSurfaceAdjustment = false;
                        WasAutoRimSurface = true;
                    }
                    RightStr.ResizeByPipeDepths();
                    if (WasAutoRimSurface)
                    {
                        RightStr.AutomaticRimSurfaceAdjustment = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the pipe points along the list order, meaning its end structure is the
        /// next part or its start structure is the previous part. A one-part list counts as true,
        /// and a pipe that is not in a longer list returns false. Example: for [S1, P1, S2] with P1
        /// running from S1 to S2, the next part S2 matches P1's end, giving true.
        /// </summary>
        private static bool IsPipeFromStructureRelation(List<Part> collParts, Pipe firstPipe)
        {
            bool bResult = false;
            int pipeIdx = collParts.FindIndex(p => p.ObjectId == firstPipe.ObjectId);

            if (collParts.Count == 1)
            {
                bResult = true;
            }
            else if (pipeIdx > 0 && pipeIdx < collParts.Count - 1)
            {
                //if structure connects to the matching ID of first structure
                if (collParts[pipeIdx + 1].ObjectId == firstPipe.EndStructureId)
                {
                    bResult = true;
                }
                else if (collParts[pipeIdx - 1].ObjectId == firstPipe.StartStructureId)
                {
                    bResult = true;
                }
            }
            else if (pipeIdx == 0 && collParts.Count > 1)
            { 
                //if structure connect to the first index +1 matching the first structure ID
                if (collParts[1].ObjectId == (collParts[0] as Pipe).EndStructureId)
                {
                    // At index 0 only the following part can be checked.
                    bResult = true;
                }
            }
            else if (pipeIdx == collParts.Count - 1 && pipeIdx > 0)
            {
                // For the last pipe only the preceding part can be checked.
                if (collParts[pipeIdx - 1].ObjectId == firstPipe.StartStructureId)
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// The query runs inside a transaction that is aborted afterwards, since nothing is
        /// written.
        /// </summary>
        internal static ObjectIdCollection GetProfileViewsDisplayingPart(Part p)
        {
            ObjectIdCollection structids = null;
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) // Start the transaction
            {
                structids = p.GetProfileViewsDisplayingMe(); 
                transaction.Abort();  // Abort the transaction because there were no changes (only reading)
            }
            return structids;
        }

        /// <summary>
        /// Gets the invert elevation at the given end of the pipe.
        /// </summary>
        private static double AppendPipeStructureTo(Pipe pipe, PipeEnd end)
        {
            // Any PipeEnd value other than Start or End returns 0.0.
            double invert = 0.0;
            if (end == PipeEnd.Start)
            {
                // Example: end Z 102.40 with inner height 0.80 gives an invert of 102.00.
                invert = pipe.StartPoint.Z + pipe.InnerHeight / -2.0;
            }
            else if (end == PipeEnd.End)
            {
                invert = pipe.EndPoint.Z + pipe.InnerHeight / -2.0;
            }
            return invert;
        }

        /// <summary>
        /// Zooms the current view to the combined extents of collIds. collIds must hold at least
        /// one id, because its first entry seeds the extents.
        /// </summary>
        internal static void ZoomToEntities(ObjectIdCollection collIds)
        {
            Transaction transaction = null;
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            using (transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) // Start the transaction
            {
                using (ViewTableRecord view = editor.GetCurrentView())
                {
                    // Builds the view-to-world matrix from the view direction, target and twist.
                    // The inverse maps world extents into the view plane.
                    Matrix3d worldToCamMatrix = Matrix3d.PlaneToWorld(view.ViewDirection);
                    worldToCamMatrix = Matrix3d.Displacement(view.Target.GetAsVector()) * worldToCamMatrix;
                    worldToCamMatrix = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * worldToCamMatrix;
                    worldToCamMatrix = worldToCamMatrix.Inverse();

                    // The first entity seeds the extents. The loop adds it again, which does not
                    // change the union.
                    Autodesk.Civil.DatabaseServices.Entity entity = (Autodesk.Civil.DatabaseServices.Entity)transaction.GetObject(collIds[0], OpenMode.ForRead);

                    Extents3d extents = entity.GeometricExtents;
                    for (int i = 0; i < collIds.Count; i++)
                    {
                        entity = (Autodesk.Civil.DatabaseServices.Entity)transaction.GetObject(collIds[i], OpenMode.ForRead);
                        Extents3d tempExtents = entity.GeometricExtents;
                        extents.AddExtents(tempExtents);
                    }

                    // After the transform, X and Y are view-plane coordinates, so width, height
                    // and center can be set directly on the view.
                    extents.TransformBy(worldToCamMatrix);
                    view.Width = extents.MaxPoint.X - extents.MinPoint.X;
                    view.Height = extents.MaxPoint.Y - extents.MinPoint.Y;
                    view.CenterPoint = new Point2d((extents.MaxPoint.X + extents.MinPoint.X) / 2.0, (extents.MaxPoint.Y + extents.MinPoint.Y) / 2.0);
                    
                    double adjustmentfactor = 0.0;
                    // entity is the last one opened in the loop, which with one id is the only
                    // one. A lone structure is shown at 3.5 times its extents and anything else at
                    // 1.25. Example: extents 4 units wide give a view 14 wide or 5 wide.
                    if (collIds.Count == 1 && entity is Structure)
                    {
                        adjustmentfactor = 3.5;
                    }
                    else
                    {
                        adjustmentfactor = 1.25;
                    }                
                    view.Width = view.Width * adjustmentfactor;
                    view.Height = view.Height * adjustmentfactor;

                    editor.SetCurrentView(view);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Frames the parts as they appear in the first profile view of ProfileViewIds. Each plan
        /// position becomes a station along that view's alignment, and station plus elevation
        /// become view XY. ProfileViewIds must be non-empty whenever collIds is.
        /// </summary>
        internal static void ZoomToProfileViewParts(ObjectIdCollection collIds, List<ObjectId> ProfileViewIds)
        {
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) // Start the transaction
            {
                Extents3d extents = new Extents3d();
                if (collIds.Count > 0)
                {
                    ProfileView profileView = transaction.GetObject(ProfileViewIds[0], OpenMode.ForRead) as ProfileView;

                    double DStation = 0.0;
                    double EStation = 0.0;
                    double Offset = 0.0;

                    foreach (ObjectId sid in collIds)
                    {
                        var part = transaction.GetObject(sid, OpenMode.ForRead) as Part;
                        // Offset is only an output and is overwritten by every StationOffset call.
                        Alignment align = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                        if (part is Pipe)
                        {
                            var pipe = part as Pipe;
                            // A pipe contributes the view points of its two centerline end points.
                            align.StationOffset(pipe.StartPoint.X, pipe.StartPoint.Y, ref DStation, ref Offset);
                            align.StationOffset(pipe.EndPoint.X, pipe.EndPoint.Y, ref EStation, ref Offset);

                            double lowerLeftX = 0.0, lowerLeftY = 0.0;
                            profileView.FindXYAtStationAndElevation(DStation, pipe.StartPoint.Z, ref lowerLeftX, ref lowerLeftY);
                            Point3d From = new Point3d(lowerLeftX, lowerLeftY, 0.0);

                            profileView.FindXYAtStationAndElevation(EStation, pipe.EndPoint.Z, ref lowerLeftX, ref lowerLeftY);

                            Point3d To = new Point3d(lowerLeftX, lowerLeftY, 0.0);
                            extents.AddPoint(From);
                            extents.AddPoint(To);
                        }
                        else if (part is Structure)
                        {
                            Structure structObj = part as Structure;

                            if (structObj != null)
                            {
                                align.StationOffset(structObj.Easting, structObj.Northing, ref DStation, ref Offset);

                                double xx = 0.0, yy = 0.0;
                                Point3d From, To;

                                // Basic structures, and those with a sump elevation of zero, span
                                // from the rim down by the structure height; all others span from
                                // sump to rim.
                                if (structObj.PartType == PartType.Basic || structObj.SumpElevation == 0)
                                {
                                    profileView.FindXYAtStationAndElevation(DStation, structObj.RimElevation, ref xx, ref yy);
                                    From = new Point3d(xx, yy, 0.0);

                                    profileView.FindXYAtStationAndElevation(DStation, structObj.RimElevation - structObj.Height, ref xx, ref yy);
                                    To = new Point3d(xx, yy,0.0);
                                }
                                else
                                {
                                    profileView.FindXYAtStationAndElevation(DStation, structObj.SumpElevation, ref xx, ref yy);
                                    From = new Point3d(xx, yy, 0.0);

                                    profileView.FindXYAtStationAndElevation(DStation, structObj.RimElevation, ref xx, ref yy);
                                    To = new Point3d(xx, yy, 0.0);
                                }
                                extents.AddPoint(From);
                                extents.AddPoint(To);
                            }
                        }
                    }
                    Point3d MinPoint = extents.MinPoint;
                    Point3d MaxPoint = extents.MaxPoint;
                    // An origin offset makes ZoomWindow use the two corners as the window, and
                    // 1.75 enlarges it.
                    ZoomWindow(MinPoint, MaxPoint, new Point3d(), 1.75);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Sets the current view to the min–max window scaled by zoomf. When offset is not the
        /// origin, the current view size is centered on offset instead. If both corners are at the
        /// origin, drawing extents replace them.
        /// </summary>
        internal static void ZoomWindow(Point3d min, Point3d max, Point3d offset, double zoomf)
        {
            Autodesk.AutoCAD.ApplicationServices.Document AcDocument = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database AcDatabase = AcDocument.Database;

            // Read from the TILEMODE system variable; it decides between paper-space and
            // model-space extents when the database TileMode flag is off.
            int value = Convert.ToInt32(Application.GetSystemVariable("TILEMODE"));

            if (AcDatabase.TileMode)
            {
                // Only the case where both corners are at the origin falls back to stored extents.
                if (min.Equals(new Point3d()))
                {
                    if (max.Equals(new Point3d()))
                    {
                        min = AcDatabase.Extmin;
                        max = AcDatabase.Extmax;
                    }
                }
            }
            else if (value == 1)
            {
                if (min.Equals(new Point3d()))
                {
                    if (max.Equals(new Point3d()))
                    {
                        min = AcDatabase.Pextmin;
                        max = AcDatabase.Pextmax;
                    }
                }
            }
            else
            {
                if (min.Equals(new Point3d()))
                {
                    if (max.Equals(new Point3d()))
                    {
                        min = AcDatabase.Extmin;
                        max = AcDatabase.Extmax;
                    }
                }
            }

            using (Transaction transaction = AcDatabase.TransactionManager.StartTransaction())
            {
                using (ViewTableRecord view = AcDocument.Editor.GetCurrentView())
                {
                    // This is the same view-to-world matrix as in ZoomToEntities; it is inverted
                    // below.
                    Matrix3d matrix3d = Matrix3d.PlaneToWorld(view.ViewDirection);
                    matrix3d = Matrix3d.Displacement(view.Target - Point3d.Origin) * matrix3d;
                    matrix3d = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * matrix3d;
                    Extents3d extents3d;

                    if (offset.DistanceTo(Point3d.Origin) != 0)
                    {
                        // A non-origin offset replaces the window with one the size of the current
                        // view, centered on offset.
                        min = new Point3d(offset.X - view.Width / 2.0, offset.Y - view.Height / 2.0, 0.0);
                        max = new Point3d(view.Width / 2.0 + offset.X, view.Height / 2.0 + offset.Y, 0.0);
                    }

                    // The bounds of a temporary line give ordered min and max corners, whatever
                    // order the corners were passed in.
                    using (Line line = new Line(min, max))
                    {
                        extents3d = new Extents3d(line.Bounds.Value.MinPoint, line.Bounds.Value.MaxPoint);
                    }

                    // Aspect ratio of the current view, used to keep the new view's proportions.
                    double num = view.Width / view.Height;
                    matrix3d = matrix3d.Inverse();
                    extents3d.TransformBy(matrix3d);
                    double num2;
                    double num3;
                    Point2d centerPoint;
                    if (offset.DistanceTo(Point3d.Origin) != 0)
                    {
                        num2 = view.Width;
                        num3 = view.Height;
                        // A zoomf of zero keeps the current size and maps the offset into view
                        // coordinates; otherwise the offset is used as given.
                        if (zoomf == 0.0)
                        {
                            offset = offset.TransformBy(matrix3d);
                        }
                        centerPoint = new Point2d(offset.X, offset.Y);
                    }
                    else
                    {
                        num2 = extents3d.MaxPoint.X - extents3d.MinPoint.X;
                        num3 = extents3d.MaxPoint.Y - extents3d.MinPoint.Y;
                        centerPoint = new Point2d((extents3d.MaxPoint.X + extents3d.MinPoint.X) * 0.5, (extents3d.MaxPoint.Y + extents3d.MinPoint.Y) * 0.5);
                    }

                    // Raises the height when the window is wider than the view's proportions
                    // allow. Example: view 20 by 10 (ratio 2) and window 30 by 5; 30 exceeds 10,
                    // so the height becomes 15.
                    if (num2 > num3 * num)
                    {
                        num3 = num2 / num;
                    }

                    // A zoomf of zero leaves the view size unchanged. Example with 1.75: a 30 by
                    // 15 window becomes 52.5 by 26.25.
                    if (zoomf != 0.0)
                    {
                        view.Height = num3 * zoomf;
                        view.Width = num2 * zoomf;
                    }
                    view.CenterPoint = centerPoint;
                    AcDocument.Editor.SetCurrentView(view);
                }
                transaction.Commit();
            }
        }

        internal static List<Part> GetAllParts(Transaction transaction)
        {
            List<Part> collParts = new List<Part>();
            // Parts are collected network by network, in the order the networks are returned.
            foreach (Network network in GetPipeNetworks(transaction))
            {
                collParts.AddRange(GetNetworkParts(transaction, network));
            }

            return collParts;
        }

        internal static List<Part> GetNetworkParts(Transaction transaction, Network network)
        {
            List<Part> collParts = new List<Part>();
            // Within a network, all structures come before all pipes.
            foreach (ObjectId structId in network.GetStructureIds())
            {
                Part part = transaction.GetObject(structId, OpenMode.ForRead) as Part;
                collParts.Add(part);
            }
            foreach (ObjectId pipeId in network.GetPipeIds())
            {
                Part part = transaction.GetObject(pipeId, OpenMode.ForRead) as Part;
                collParts.Add(part);
            }

            return collParts;
        }

        /// <summary>
        /// Gets all pipe networks of the active Civil document.
        /// </summary>
        internal static List<Network> GetPipeNetworks(Transaction transaction)
        {
            CivilDocument civdoc = CivilApplication.ActiveDocument;
            List<Network> collNetworks = new List<Network>();
            // Each pipe network id of the active Civil document is opened for read.
            foreach (ObjectId pipenetid in civdoc.GetPipeNetworkIds())
            {
                Network network = transaction.GetObject(pipenetid, OpenMode.ForRead) as Network; // Open the Utility Network object for read
                collNetworks.Add(network);
            }

            return collNetworks;
        }

        /// <summary>
        /// Runs the shortest-network-path pick and returns the picked parts. It returns null when
        /// the pick yields nothing or the user declines the error dialog, and it repeats while the
        /// form reports InvalidSelection.
        /// </summary>
        private List<Part> SelectObjectsInUtilityNetwork(Editor ed, Transaction transaction, MainForm f, List<Part> collObjects, List<ProfileViewPart> collViewObjects)
        {
            List<Part> result = new List<Part>();

            #region Select Utility Network
            List<Type> AllowedTypes = new List<Type>() { typeof(Pipe), typeof(Structure), typeof(ProfileViewPart) };
            List<Type> AllowedModelTypes = new List<Type>() { typeof(Pipe), typeof(Structure) };
            List<DBObject> collObjs = ACADSelection.ModifiedFindShortestNetworkPath(ed, transaction, AllowedTypes, AllowedModelTypes, true, OpenMode.ForWrite, f, collViewObjects);

            if (collObjs != null)
            {
                // Objects that are not a Part become null entries in the result.
                result.AddRange(collObjs.Cast<object>().Select(obj => obj as Part));
            }
            else
            {
                result = null;
            }
            #endregion
            //Do-While is so that when invalid type is selected in "PickObject()", it restarts the pick again
            do
            {
                // The form's selection is emptied and an error dialog is shown before the next
                // pick.
                if (f.UserCommand == UserCommand.InvalidSelection)
                {
                    ErrorForm er = new ErrorForm();
                    //Reset Variable before pick
                    f.UserCommand = UserCommand.None;
                    List<Part> collPreSelectedObjects = new List<Part>();
                    f.SetSelectedParts(collPreSelectedObjects, true);
                    // OK clears all highlighting and picks again; any other answer makes the
                    // result null.
                    if (er.ShowDialog() == DialogResult.OK)
                    {
                        collObjects.ForEach(part => part.Unhighlight());
                        collViewObjects.ForEach(view => view.Unhighlight());
                        ed.UpdateScreen();
                        #region Pick Utility Network
                        collObjs = ACADSelection.ModifiedFindShortestNetworkPath(ed, transaction, AllowedTypes, AllowedModelTypes, true, OpenMode.ForWrite, f, collViewObjects);
                        if (collObjs != null)
                        {
                            collPreSelectedObjects.AddRange(collObjs.Cast<object>().Select(obj => obj as Part));
                        }
                        else
                        {
                            collPreSelectedObjects = null;
                        }
                        #endregion
                    }
                    else
                    {
                        collPreSelectedObjects = null;
                    }
                    result = collPreSelectedObjects;
                }
            } while (f.UserCommand == UserCommand.InvalidSelection);

            return result;
        }

        /// <summary>
        /// The form receives the same list objects, so it and the command share one pool of parts
        /// and views.
        /// </summary>
        private static void SetOriginalObjects(MainForm f, List<Part> collObjects, List<ProfileViewPart> collViewObjects)
        {
            f.m_ALLPARTS = collObjects;
            f.m_PARTVIEWS = collViewObjects;
        }

        /// <summary>
        /// Gets the structure and pipe profile view parts displayed in the profile views.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static List<ProfileViewPart> GetAllStructurePartProfiles(Database db, Transaction transaction)
        {
            CivilDocument doc = CivilApplication.ActiveDocument;

            List<ProfileViewPart> lstProfileParts = new List<ProfileViewPart>();

            foreach (ObjectId profileViewId in doc.GetProfileViewIds())
            {
                // Each profile view is opened for write. Its displayed network part profiles are
                // filtered by runtime class, so only ProfileViewPart objects are opened, each for
                // write even on a locked layer.
                ProfileView profileView = (ProfileView)transaction.GetObject(profileViewId, OpenMode.ForWrite);

                ObjectIdCollection collObj = profileView.GetNetworkPartProfilesDisplayingMe();

                List<ObjectId> listPartIds = new List<ObjectId>() ;

                for (int i = 0; i < collObj.Count; i++)
                {
                    listPartIds.Add(collObj[i]);
                }
                List<ProfileViewPart> list = listPartIds
                    .Where(objectId => objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart))))
                    .Select(objectId =>
                       (ProfileViewPart)transaction.GetObject(objectId,
                            OpenMode.ForWrite, false, true)).ToList();

                lstProfileParts.AddRange(list);
            }

            return lstProfileParts;
        }

        #region Native Commands
        /// <summary>
        /// Called when the dll is first loaded.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Called when the dll is unloaded.
        /// </summary>
        public void Terminate()
        {
            // Release the stored form
            ResetVariables();
        }
        #endregion

    }
}
