/*
 * Runs the Civil 3D command PipeDes. It lets the user pick pipes, structures and profile view
 * parts, shows them in a MainForm grid and writes the edited names, descriptions, inverts and rim
 * elevations back to the drawing. PipeDesigner first gathers every network part and profile view
 * part and hands them to the form through SetParts. It then uses UpdateDatagridview for the
 * selection, and keeps showing the dialog until the form reports ApplyChanges, after which
 * SetNewAttributeValues does the writing in one transaction. The instance fields and
 * Common.CommandWindow carry the form and the part lists between these steps. IsEndPipe,
 * ResizeBothEndStructures and the ZoomObject overloads are helpers for pipe direction, structure
 * sizing and view fitting.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using acapp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using acDb = Autodesk.AutoCAD.DatabaseServices;
using acEd = Autodesk.AutoCAD.EditorInput;
using acRtm = Autodesk.AutoCAD.Runtime;
using acGeo = Autodesk.AutoCAD.Geometry;
using acGi = Autodesk.AutoCAD.GraphicsInterface;
using acAi = Autodesk.AutoCAD.ApplicationServices;
using acWin = Autodesk.AutoCAD.Windows;
using civApp = Autodesk.Civil.ApplicationServices.CivilApplication;
using civDb = Autodesk.Civil.DatabaseServices;
using TELBEZO.SELTEVIA.PipeDesigner;

namespace TELBEZO.SELTEVIA.PipeDesigner
{
    public partial class Commands : acRtm.IExtensionApplication
    {
        /// <summary>
        /// The form for the current run of the command. The same instance is also stored in
        /// Common.CommandWindow, which the static helpers read, and Terminate sets this field back
        /// to null.
        /// </summary>
        MainForm CommandWindow;
        /// <summary>
        /// Holds whichever transaction was started last for a selection pass. A local of the same
        /// name in each using block shadows it, so the using disposes this same object.
        /// </summary>
        acDb.Transaction transaction;
        /// <summary>
        /// Despite its name, this holds the Part objects themselves, not their ids: every structure
        /// and pipe of every network in the drawing. They are unhighlighted before each reselection
        /// and when the command ends.
        /// </summary>
        List<civDb.Part> ObjectIDs;
        /// <summary>
        /// Every profile view part gathered at the start of the command. It is passed to the form
        /// and to the selection helper, and is unhighlighted together with ObjectIDs.
        /// </summary>
        List<civDb.ProfileViewPart> profileViewParts;
        /// <summary>
        /// The main command.
        /// </summary>
        [
        acRtm.CommandMethod("PipeDes", acRtm.CommandFlags.Modal | acRtm.CommandFlags.UsePickSet | acRtm.CommandFlags.Redraw)]
        public void PipeDesigner()
        {
            // The menus are added before anything else. If that fails, the error is reported and
            // the command returns before any transaction or form exists.
            try
            {
                Common.AddPipeDesignerMenus();
            }
            catch (Exception err)
            {
                Common.ProcessException(err, Common.GetProcedureFromException(err, TargetMethodInfo.GetCurrent()), null);
                return;
            }

            Autodesk.Civil.ApplicationServices.CivilDocument activeDocument = civApp.ActiveDocument;
            acAi.Document doc = acapp.DocumentManager.MdiActiveDocument;
            acEd.Editor activeEditor = acapp.DocumentManager.MdiActiveDocument.Editor;
            // Decides whether the dialog loop and the write-back run at all. It is overwritten at
            // the first commit with the result of the first selection.
            bool oCompleted = true;
            List<civDb.Part> parts = new List<civDb.Part>();

            try
            {
                Common.SetCurrentEditor();
                // The transaction is kept in the field and also handed to the MainForm
                // constructor. It lives only for the first selection and is committed before the
                // dialog is shown.
                transaction = acapp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
                using (acDb.Transaction transaction = this.transaction)
                {
                    // The command is flagged UsePickSet, so objects selected before it started
                    // appear here. An Error status means there is no such set, so Value is only
                    // read when the status is not Error.
                    acEd.PromptSelectionResult selectionResult = activeEditor.SelectImplied();
                    if (selectionResult.Status != acEd.PromptStatus.Error)
                    {
                        if (selectionResult.Value.Count > 0)
                        {
                            // Clears the pickfirst set by assigning an empty id array. Objects
                            // selected before the command are then not left selected once the
                            // selection prompt starts.
                            activeEditor.SetImpliedSelection(new acDb.ObjectId[0]);
                        }
                    }
                    List<civDb.Structure> objStructuresList = new List<civDb.Structure>();
                    List<civDb.Pipe> objPipesList = new List<civDb.Pipe>();

                    // Stored in Common as well as in the field, so SetNewAttributeValues and other
                    // static code see the same UserCommand that this method tests.
                    Common.CommandWindow = new MainForm(activeEditor, transaction, doc);
                    CommandWindow = Common.CommandWindow;

                    //get all parts in the drawing
                    ObjectIDs = GetAllParts(transaction);

                    //get all profile parts in the drawing
                    profileViewParts = GetAllProfileViewParts(doc.Database, transaction);

                    //load parts
                    SetParts(CommandWindow, ObjectIDs, profileViewParts);

                    //load the datagridview
                    parts = UpdateDatagridview(activeEditor, transaction, CommandWindow, ObjectIDs, profileViewParts);
                    // A null result means the selection was cancelled, either at the prompt or by
                    // declining the error dialog. The grid is then left unloaded.
                    if (parts != null)
                    {
                        CommandWindow.LoadDataGridView(parts, true);
                    }

                    // The dialog is shown only for a non-empty selection. With an empty or null
                    // list the command skips straight to the finally block.
                    oCompleted = (parts != null && parts.Count > 0);
                    // Resetting to None means that a dialog closed without a command set is
                    // treated as a cancel in the loop below.
                    CommandWindow.UserCommand = UserCommand.None;
                    // Committed before ShowDialog, so the dialog and any later reselection do not
                    // run inside this transaction.
                    transaction.Commit();
                }
                if (oCompleted)
                {
                    // Each pass shows the modal form once. None ends the command, PickObjects
                    // reselects, and any other command value just shows the dialog again. The loop
                    // ends normally only when the form sets ApplyChanges.
                    while (Common.CommandWindow.UserCommand != UserCommand.ApplyChanges)
                    {
                        this.CommandWindow.ShowDialog();

                        if (CommandWindow.UserCommand == UserCommand.None)
                        {
                            oCompleted = false;
                            break;
                        }
                        else if (CommandWindow.UserCommand == UserCommand.PickObjects)
                        {
                            // Reset before the next ShowDialog, so closing that dialog without a
                            // command again counts as a cancel.
                            CommandWindow.UserCommand = UserCommand.None;

                            // Removes the highlight from every part in the drawing, not only the
                            // last selection, so the new selection starts from a clean display.
                            ObjectIDs.ForEach(p =>
                            {
                                p.Unhighlight();
                            });

                            profileViewParts.ForEach(p =>
                            {
                                p.Unhighlight();
                            });

                            activeEditor.UpdateScreen();

                            // Each reselection gets its own transaction, stored in the field like
                            // the first one and committed straight after the selection.
                            transaction = acapp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
                            using (acDb.Transaction transaction = this.transaction)
                            {
                                parts = UpdateDatagridview(activeEditor, transaction, CommandWindow, ObjectIDs, profileViewParts);
                                transaction.Commit();
                            }
                            // Unlike the first pass, an empty or cancelled reselection ends the
                            // whole command without applying anything.
                            if (parts != null && parts.Count >= 1)
                            {
                                this.CommandWindow.LoadDataGridView(parts, true);
                            }
                            else
                            {
                                oCompleted = false;
                                break;
                            }
                        }
                    }
                }
                // Both tests are needed. For example, a cancelled first selection leaves
                // oCompleted false and UserCommand None, and a None after a dialog sets oCompleted
                // false before the loop ends.
                if (oCompleted && this.CommandWindow.UserCommand == UserCommand.ApplyChanges)
                {
                    SetNewAttributeValues(activeEditor, CommandWindow);
                }

            }
            catch (Exception err)
            {
                // The Windows user name is appended to the procedure text passed to the error
                // handler.
                Common.ProcessException(err, Common.GetProcedureFromException(err, TargetMethodInfo.GetCurrent()) + "\n" + Common.GetWindowsUserName(), null);
            }
            finally
            {
                // The null-conditional guards the case where an exception is thrown before the
                // lists have been gathered in the first run. Regen and UpdateScreen then redraw
                // the unhighlighted parts.
                ObjectIDs?.ForEach(p => { p.Unhighlight(); });
                profileViewParts?.ForEach(p => { p.Unhighlight(); });
                activeEditor.Regen();
                activeEditor.UpdateScreen();
                Common.TryToRemoveUpdatePipeDesignerMenuTimer();
            }
        }

        /// <summary>
        /// Sets the name, description, pipe rim and pipe invert values from the UI,
        /// and calls a function to do the database update.
        /// </summary>
        internal static void SetNewAttributeValues(acEd.Editor e, MainForm CommandWindow)
        {
            // The selection is split by type. These two lists are used to find name clashes among
            // the selected parts, and to keep selected pipes out of the structure-driven pipe
            // adjustment below.
            List<civDb.Structure> objStructuresList = CommandWindow.UIPartsSelection.Where(p => p is civDb.Structure).Cast<civDb.Structure>().ToList();
            List<civDb.Pipe> objPipesList = CommandWindow.UIPartsSelection.Where(p => p is civDb.Pipe).Cast<civDb.Pipe>().ToList();
            // Collects the names of structures whose rim elevation was moved by
            // ResizeByPipeDepths. They are reported in the conflict prompt further down.
            List<string> lstNameExist = new List<string>();
            using (acDb.Transaction t = e.Document.TransactionManager.StartTransaction())
            {
                int i = 0;
                // n counts every row, and i runs on through both loops, so the bar ends at 98. For
                // example, with n = 4 the integer division gives 24, 49, 73 and 98. With no rows
                // neither loop runs, so there is no division by zero.
                int n = CommandWindow.UiPartPropertiesList.Count;
                // Rows for which NullableRowItem is false are opened as pipes, and the rest as
                // structures in the second loop. Every pipe row is written before any structure
                // row, so the structure resizing works with the updated pipe ends.
                foreach (PartProperties dataItem in CommandWindow.UiPartPropertiesList.Where(s => !s.NullableRowItem()).ToList())
                {
                    i += 1;
                    CommandWindow.ProgressBar.Value = 98 * i / n;
                    // Lets the progress bar repaint while the loop is still running on the UI
                    // thread.
                    System.Windows.Forms.Application.DoEvents();
                    // The last argument to GetObject forces the open on locked layers, so pipes on
                    // locked layers can still be written. The first loop assumes these rows are
                    // pipes.
                    civDb.Pipe pipes = t.GetObject(dataItem.ObjectId, acDb.OpenMode.ForWrite, false, true) as civDb.Pipe;
                    // True when the pipe runs in the same direction as the selection order.
                    // Invert1 then goes to the start point and Invert2 to the end point; when
                    // false the two are swapped.
                    bool startStation = IsEndPipe(CommandWindow.UIPartsSelection, pipes);
                    if (pipes.Name.Equals(dataItem.GetName()) == false)
                    {
                        // Looks among the selected pipes for one that already has the new name. If
                        // one is found it is renamed to a new GUID string, so the name is free
                        // before it is assigned here.
                        civDb.Pipe pipdbtrMtch = objPipesList.FirstOrDefault(s => s.Name.Equals(dataItem.GetName()));
                        if (pipdbtrMtch != null)
                        {
                            //part exists with that name, but is not selected so change it
                            ((civDb.Part)t.GetObject(pipdbtrMtch.ObjectId, acDb.OpenMode.ForWrite, false, true)).Name = System.Guid.NewGuid().ToString(); ;
                        }
                        pipes.Name = dataItem.GetName();
                    }
                    if (pipes.Description.Equals(dataItem.GetDescription()) == false)
                    {
                        pipes.Description = dataItem.GetDescription();
                    }

                    // Pipe points are stored at the centreline, so the centre elevation is the
                    // invert plus half the inner height. For example, Invert1 = 100.00 and
                    // InnerHeight = 0.60 give a start Z of 100.30.
                    double startElevation = dataItem.Invert1 + pipes.InnerHeight / 2;
                    if (startStation == false)
                    {
                        startElevation = dataItem.Invert2 + pipes.InnerHeight / 2;
                    }
                    // Only Z changes; the plan position of each pipe end is kept.
                    acGeo.Point3d startPt = new acGeo.Point3d(pipes.StartPoint.X, pipes.StartPoint.Y, startElevation);
                    pipes.StartPoint = startPt;

                    double endElevation = dataItem.Invert2 + pipes.InnerHeight / 2;
                    if (startStation == false)
                    {
                        endElevation = dataItem.Invert1 + pipes.InnerHeight / 2;
                    }
                    acGeo.Point3d endPt = new acGeo.Point3d(pipes.EndPoint.X, pipes.EndPoint.Y, endElevation);
                    pipes.EndPoint = endPt;

                }
                // The structure rows, opened for write. Their sump elevation comes from the single
                // Invert value rather than Invert1 or Invert2.
                foreach (PartProperties dataItem in CommandWindow.UiPartPropertiesList.Where(s => s.NullableRowItem()).ToList())
                {
                    i += 1;
                    CommandWindow.ProgressBar.Value = 98 * i / n;
                    System.Windows.Forms.Application.DoEvents();
                    civDb.Structure struc = t.GetObject(dataItem.ObjectId, acDb.OpenMode.ForWrite, false, true) as civDb.Structure;
                    // Every pipe connected to the structure is opened for write, whether or not it
                    // was selected.
                    int pipecnt = struc.ConnectedPipesCount;
                    List<civDb.Pipe> pipes = new List<civDb.Pipe>();

                    for (int x = 0; x < pipecnt; x++)
                    {
                        acDb.ObjectId oPipeID = struc.get_ConnectedPipe(x);
                        civDb.Pipe tPipe = t.GetObject(oPipeID, acDb.OpenMode.ForWrite, false, true) as civDb.Pipe;
                        pipes.Add(tPipe);
                    }

                    // Only pipes outside the selection are changed here, and only by raising them.
                    // If the new structure invert lies above the pipe's invert at the end that
                    // touches this structure, that end is lifted so its invert equals the
                    // structure invert. A pipe lower than the structure invert is never lowered.
                    foreach (civDb.Pipe pipe in pipes.Except(objPipesList).ToList())
                    {
                        if (pipe.StartStructureId == struc.ObjectId)
                        {
                            // Example: the structure invert is 101.0 and the pipe start invert is
                            // 100.5 with an InnerHeight of 0.4. Since 101.0 > 100.5, the start Z
                            // becomes 101.0 + 0.2 = 101.2.
                            double pipeInvert = GetPipeInvert(pipe, PipeEnd.Start);
                            if (dataItem.Invert > pipeInvert)
                            {
                                //the new invert is higher than the existing pipe
                                double newPipeStartHeight = AdjustPipeLocation(pipe, dataItem.Invert);
                                acGeo.Point3d startPt = new acGeo.Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, newPipeStartHeight);
                                pipe.StartPoint = startPt;
                            }
                        }
                        else if (pipe.EndStructureId == struc.ObjectId)
                        {
                            double pipeInvert = GetPipeInvert(pipe, PipeEnd.End);
                            if (dataItem.Invert > pipeInvert)
                            {
                                //the new invert is higher than the existing pipe
                                double newPipeStartHeight = AdjustPipeLocation(pipe, dataItem.Invert);
                                acGeo.Point3d endPt = new acGeo.Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, newPipeStartHeight);
                                pipe.EndPoint = endPt;
                            }
                        }
                    }


                    // The rim is captured before the sump is set and the structure resized. This
                    // lets the code detect whether the resize moved it.
                    double rim = struc.RimElevation;
                    if (struc.Name.Equals(dataItem.GetName()) == false)
                    {
                        // Same name-clash handling as for pipes: a selected structure that already
                        // has the wanted name gets a GUID string as its name.
                        civDb.Structure structdbtrMtch = objStructuresList.FirstOrDefault(p => p.Name.Equals(dataItem.GetName()));
                        if (structdbtrMtch != null)
                        {
                            //part exists with that name, but is not selected so change it
                            ((civDb.Part)t.GetObject(structdbtrMtch.ObjectId, acDb.OpenMode.ForWrite, false, true)).Name = System.Guid.NewGuid().ToString();
                        }
                        struc.Name = dataItem.GetName();
                    }
                    if (struc.Description.Equals(dataItem.Description) == false)
                    {
                        struc.Description = dataItem.Description;
                    }
                    // Automatic rim adjustment is switched off while the sump and size change. It
                    // is switched back on only if the resize left the rim where it was, or the
                    // structure is a null structure.
                    bool wasAutoRim = false;
                    if (struc.AutomaticRimSurfaceAdjustment == true)
                    {
                        wasAutoRim = true;
                        struc.AutomaticRimSurfaceAdjustment = false;
                    }
                    // The sump elevation is always written while the control mode is ByElevation.
                    // A structure that was not in ByElevation mode is afterwards left in ByDepth
                    // mode, whatever mode it had before.
                    if (struc.ControlSumpBy != civDb.StructureControlSumpType.ByElevation)
                    {
                        struc.ControlSumpBy = civDb.StructureControlSumpType.ByElevation;
                        struc.SumpElevation = dataItem.Invert;
                        struc.ControlSumpBy = civDb.StructureControlSumpType.ByDepth;
                    }
                    else
                    {
                        struc.ControlSumpBy = civDb.StructureControlSumpType.ByElevation;
                        struc.SumpElevation = dataItem.Invert;
                    }

                    //resize structure before committing because resizing a cut structure forces it to become a custom structure, which will prevent us from changing the rim elevation
                    struc.ResizeByPipeDepths();
                    // A rim moved by the resize on a real (non-null) structure is recorded for the
                    // conflict prompt, and automatic rim adjustment stays off.
                    if (struc.RimElevation != rim && struc.PartType != civDb.PartType.StructNull)
                    {
                        lstNameExist.Add(struc.Name);
                    }
                    else
                    {
                        if (wasAutoRim)
                        {
                            struc.AutomaticRimSurfaceAdjustment = true;
                        }
                    }


                    // The exact comparison means the UI rim is written whenever it differs at all
                    // from the rim after resizing.
                    if (struc.RimElevation.Equals(dataItem.GetRimEly()) == false)
                    {
                        //set RIM elevation after the sump and cover length are finalized because the Networks calculation changes the cover length based on the dominating schedule;
                        struc.RimElevation = dataItem.GetRimEly();
                    }
                }
                // The prompt appears only when names were recorded and the form's command is not
                // ApplyChanges. PipeDesigner calls this method only after ApplyChanges, so on that
                // path the prompt is skipped.
                if (lstNameExist.Count > 0 && Common.CommandWindow.UserCommand != UserCommand.ApplyChanges)
                {
                    string message;
                    // With several names the text lists them joined by commas; with one name it is
                    // just that name. Either way it is wrapped in the "Part {0} name already
                    // exists" format.
                    if (lstNameExist.Count > 1)
                    {
                        string names = string.Join(",", lstNameExist.ToArray());
                        message = string.Format("{0} parts with the same name exist in the current drawing, please change the name", names);
                    }
                    else
                    {
                        message = lstNameExist.First();
                    }
                    if (MessageBox.Show(string.Format("Part {0} name already exists", message), "Conflict", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Answering No aborts the transaction, so none of the pipe or structure
                        // edits made above are kept.
                        t.Abort();
                        return;

                    }

                }
                // A precondition is a non-empty selection, since element 0 is read without a
                // check. When the first selected part is a pipe, the structure at that outer end
                // of the selection is resized.
                if (CommandWindow.UIPartsSelection[0] is civDb.Pipe)
                {
                    civDb.Pipe pipe = CommandWindow.UIPartsSelection[0] as civDb.Pipe;
                    ResizeBothEndStructures(t, CommandWindow.UIPartsSelection, pipe);
                }
                // The last part is handled the same way, but only when there is more than one
                // part. A single pipe has already had both of its end structures resized by the
                // call above.
                if (CommandWindow.UIPartsSelection[CommandWindow.UIPartsSelection.Count - 1] is civDb.Pipe && CommandWindow.UIPartsSelection.Count > 1)
                {
                    civDb.Pipe pipe = CommandWindow.UIPartsSelection[CommandWindow.UIPartsSelection.Count - 1] as civDb.Pipe;
                    ResizeBothEndStructures(t, CommandWindow.UIPartsSelection, pipe);
                }
                // Regenerates the display before committing.
                e.Regen();
                t.Commit();

                // After the commit, each selected part is highlighted again. So is its counterpart
                // in the form's profile part list, matched through ModelPartId.
                foreach (civDb.Part part in CommandWindow.UIPartsSelection)
                {
                    part.Highlight();
                    if (CommandWindow.ProfilePartList.Any<civDb.ProfileViewPart>(p => p.ModelPartId == part.ObjectId))
                    {
                        CommandWindow.ProfilePartList.FirstOrDefault(p => p.ModelPartId == part.ObjectId).Highlight();
                    }
                }
                e.UpdateScreen();
            }
        }

          
        /// <summary>
        /// Gets the profile views for the given ids
        /// </summary>
        internal static List<civDb.ProfileView> GetAllProfileViews(List<acDb.ObjectId> appViews)
        {
            // Opens each id for read in a short transaction that is then aborted; only reads were
            // made, so nothing is undone. An id that is not a profile view adds a null entry
            // because of the as cast.
            List<civDb.ProfileView> pfViews = new List<civDb.ProfileView>();
            using (acDb.Transaction transaction2 = acAi.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                foreach (acDb.ObjectId objectId in appViews)
                {
                    civDb.ProfileView pfView = transaction2.GetObject(objectId, acDb.OpenMode.ForRead) as civDb.ProfileView;
                    pfViews.Add(pfView);
                }
                transaction2.Abort();
            }
            return pfViews;
        }

        /// <summary>
        /// Returns the pipe centre height for the given invert
        /// </summary>
        private static double AdjustPipeLocation(civDb.Pipe pipe, double newInvert)
        {
            // The inverse of GetPipeInvert: it gives the centreline elevation for an invert. For
            // example, an invert of 50.0 with an InnerHeight of 1.2 gives 50.6.
            double newHeight = newInvert + pipe.InnerHeight / 2;

            return newHeight;
        }

        /// <summary>
        /// Resize both the end structures based on the adjust the pipe profile.
        /// </summary>
        private static void ResizeBothEndStructures(acDb.Transaction transaction, List<civDb.Part> listOfParts, civDb.Pipe pipe)
        {
            // Picks the structure at the outer end of the selection for this pipe. At index 0, a
            // pipe running with the selection order has its start structure outside the run. At
            // any other index, such a pipe has its end structure outside, and a pipe running the
            // other way is the opposite in both cases.
            acDb.ObjectId oStructureId;
            bool startStation = IsEndPipe(listOfParts, pipe);
            int iPipePositionInList = listOfParts.FindIndex(delegate (civDb.Part p) { return p.ObjectId == pipe.ObjectId; });

            if (iPipePositionInList == 0 && startStation == true)
            {
                oStructureId = pipe.StartStructureId;
            }
            else if (iPipePositionInList == 0 && startStation == false)
            {
                oStructureId = pipe.EndStructureId;
            }
            else if (startStation == true)
            {
                oStructureId = pipe.EndStructureId;

            }
            else
            {
                oStructureId = pipe.StartStructureId;
            }
            // A null id means that end of the pipe has no structure, so nothing is resized.
            if (oStructureId != acDb.ObjectId.Null)
            {
                civDb.Structure structPipe = transaction.GetObject(oStructureId, acDb.OpenMode.ForWrite) as civDb.Structure;
                // Automatic rim adjustment is switched off around ResizeByPipeDepths and switched
                // back on afterwards if it was on before.
                bool wasAutoRim = false;
                if (structPipe.AutomaticRimSurfaceAdjustment == true)
                {
                    structPipe.AutomaticRimSurfaceAdjustment = false;
                    wasAutoRim = true;
                }
                structPipe.ResizeByPipeDepths();
                if (wasAutoRim == true)
                {
                    structPipe.AutomaticRimSurfaceAdjustment = true;
                }

            }
            // For a one-part selection IsEndPipe returns true, so the branch above resized the
            // start structure. This block resizes the end structure too, so both ends are done.
            if (listOfParts.Count == 1)
            {
                oStructureId = pipe.EndStructureId;
                if (oStructureId != acDb.ObjectId.Null)
                {
                    civDb.Structure structPipe = transaction.GetObject(oStructureId, acDb.OpenMode.ForWrite) as civDb.Structure;
                    bool wasAutoRim = false;
                    if (structPipe.AutomaticRimSurfaceAdjustment == true)
                    {
                        structPipe.AutomaticRimSurfaceAdjustment = false;
                        wasAutoRim = true;
                    }
                    structPipe.ResizeByPipeDepths();
                    if (wasAutoRim == true)
                    {
                        structPipe.AutomaticRimSurfaceAdjustment = true;
                    }
                }
            }
        }

        /// <summary>
        /// Determines if a pipe is the end piece.
        /// </summary>
        private static bool IsEndPipe(List<civDb.Part> listOfParts, civDb.Pipe oPipe)
        {
            // Despite its name, this reports whether the pipe's start-to-end direction matches the
            // selection order. For example, with [S1, P1, S2] and P1 running from S1 to S2, index
            // 1 finds S2 as its end structure, giving true. If P1 ran from S2 to S1 the result
            // would be false.
            bool endPipe = false;
            int oIndex = listOfParts.FindIndex(delegate (civDb.Part p) { return p.ObjectId == oPipe.ObjectId; });
            // A single-part selection always counts as running with the selection.
            if (listOfParts.Count == 1)
            {
                endPipe = true;
            }
            else if (oIndex > 0 && oIndex < listOfParts.Count - 1)
            {
                // A middle pipe is true if the next part is its end structure or the previous part
                // is its start structure.
                if (listOfParts[oIndex + 1].ObjectId == oPipe.EndStructureId)
                {
                    endPipe = true;
                }
                else if (listOfParts[oIndex - 1].ObjectId == oPipe.StartStructureId)
                {
                    endPipe = true;
                }
            }
            else if (oIndex == 0 && listOfParts.Count > 1)
            {
                // At index 0 only the following part can be checked. This branch reads element 0
                // as a pipe, which is oPipe itself.
                if (listOfParts[1].ObjectId == (listOfParts[0] as civDb.Pipe).EndStructureId)
                {
                    endPipe = true;
                }
            }
            else if (oIndex == listOfParts.Count - 1 && oIndex > 0)
            {
                // The last pipe can only be checked against the part before it.
                if (listOfParts[oIndex - 1].ObjectId == oPipe.StartStructureId)
                {
                    endPipe = true;
                }
            }


            // A pipe not found in the list (index -1) falls through every branch and gives false,
            // unless the list has a single element.
            return endPipe;
        }

        /// <summary>
        /// Returns the Profile Views the specified part is showing.
        /// </summary>
        internal static acDb.ObjectIdCollection GetProfileViews(civDb.Part oPart)
        {
            // Returns the ids of the profile views that display the part, read inside a
            // transaction that is aborted once the ids are obtained.
            acDb.ObjectIdCollection appViews = null;
            using (acDb.Transaction transaction2 = acAi.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                appViews = oPart.GetProfileViewsDisplayingMe();
                transaction2.Abort();
            }
            return appViews;
        }

        /// <summary>
        /// Returns the invert elevation at the given end of the pipe.
        /// </summary>
        private static double GetPipeInvert(civDb.Pipe pipe, PipeEnd pipeEnd)
        {
            // The centreline Z minus half the inner height. Any PipeEnd value other than Start or
            // End returns 0.
            double invert = 0;
            if (pipeEnd == PipeEnd.Start)
            {
                invert = pipe.StartPoint.Z - pipe.InnerHeight / 2;
            }
            else if (pipeEnd == PipeEnd.End)
            {
                invert = pipe.EndPoint.Z - pipe.InnerHeight / 2;
            }
            return invert;
        }

        /// <summary>
        /// Zooms the editor to the selec drawing objects
        /// </summary>
        internal static void ZoomObject(acDb.ObjectIdCollection ids)
        {
            // ids must be non-empty and every entry must be a Civil entity, because element 0 is
            // read first and the casts are not checked.
            acEd.Editor editor = acAi.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (acDb.Transaction transaction = acAi.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                using (acDb.ViewTableRecord view = editor.GetCurrentView())
                {
                    //gets the matrix to transform from 3D to 2D acGeo.Point3d
                    acGeo.Matrix3d worldToEye = acGeo.Matrix3d.PlaneToWorld(view.ViewDirection);
                    // Together with the line above, this builds the eye-to-world transform from
                    // the view direction, the target and the twist. Inverting it gives
                    // world-to-eye, so the extents can be measured in the view's own 2D frame.
                    worldToEye = acGeo.Matrix3d.Displacement(view.Target - acGeo.Point3d.Origin) * worldToEye;
                    worldToEye = acGeo.Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * worldToEye;
                    worldToEye = worldToEye.Inverse();

                    // The extents start from the first entity and grow with each one in the loop.
                    // Index 0 is added again, which does not change the box.
                    civDb.Entity oEntity = (civDb.Entity)transaction.GetObject(ids[0], acDb.OpenMode.ForRead);
                    acDb.Extents3d extend3D = oEntity.GeometricExtents;
                    //determines the boundaries of all the drawing objects, will be used to calcuate new zoom levels
                    for (int x = 0; x < ids.Count; x++)
                    {
                        oEntity = (civDb.Entity)transaction.GetObject(ids[x], acDb.OpenMode.ForRead);

                        acDb.Extents3d ext = oEntity.GeometricExtents;

                        extend3D.AddExtents(ext);
                    }
                    extend3D.TransformBy(worldToEye);
                    view.Width = extend3D.MaxPoint.X - extend3D.MinPoint.X;
                    view.Height = extend3D.MaxPoint.Y - extend3D.MinPoint.Y;
                    view.CenterPoint = new acGeo.Point2d((extend3D.MaxPoint.X + extend3D.MinPoint.X) / 2.0, (extend3D.MaxPoint.Y + extend3D.MinPoint.Y) / 2.0);

                    //determines how much the zoom should be
                    double zoomMultiplayer = 0;
                    // After the loop oEntity is the last entity, which is the only one when Count
                    // is 1. For example, extents of 20 by 10 for a pipe give a view of 25 by 12.5,
                    // while a lone structure is shown at 3.5 times its size.
                    if (ids.Count == 1 && oEntity is civDb.Structure)
                    {
                        zoomMultiplayer = 3.5;
                    }
                    else
                    {
                        zoomMultiplayer = 1.25;
                    }

                    view.Width = view.Width * zoomMultiplayer;
                    view.Height = view.Height * zoomMultiplayer;
                    editor.SetCurrentView(view);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Zooms the editor to the selec drawing objects
        /// </summary>
        internal static void ZoomObject(acDb.ObjectIdCollection ids, List<acDb.ObjectId> appViews)
        {
            // Fits the view to the parts as they appear in the first profile view. An empty ids
            // collection does nothing, and the transaction is then disposed without a commit.
            using (acDb.Transaction transaction = acAi.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                acDb.Extents3d extend3D = new acDb.Extents3d();
                if (ids.Count > 0)
                {
                    // appViews must have at least one entry whenever ids is non-empty. Every part
                    // is projected through this one view and its alignment.
                    civDb.ProfileView pview = transaction.GetObject(appViews[0], acDb.OpenMode.ForRead) as civDb.ProfileView;
                    double sta1 = 0;
                    double sta2 = 0;
                    double offset = 0;
                    // Each plan point is turned into a station on the alignment; the offset is
                    // discarded. That station and an elevation are then turned into drawing
                    // coordinates inside the profile view. Parts that are neither pipes nor
                    // structures add no points.
                    foreach (acDb.ObjectId objectId in ids)
                    {
                        civDb.Part oPart = transaction.GetObject(objectId, acDb.OpenMode.ForRead) as civDb.Part;
                        civDb.Alignment align = transaction.GetObject(pview.AlignmentId, acDb.OpenMode.ForRead) as civDb.Alignment;

                        //only finds the XYLocation for Pipes and Structures in pipe networks.  No location for cross sectional models 
                        if (oPart is civDb.Pipe)
                        {
                            civDb.Pipe pipe = oPart as civDb.Pipe;
                            // Both pipe ends are projected at their centreline Z values.
                            align.StationOffset(pipe.StartPoint.X, pipe.StartPoint.Y, ref sta1, ref offset);
                            align.StationOffset(pipe.EndPoint.X, pipe.EndPoint.Y, ref sta2, ref offset);
                            double X1 = 0;
                            double Y1 = 0;
                            pview.FindXYAtStationAndElevation(sta1, pipe.StartPoint.Z, ref X1, ref Y1);
                            acGeo.Point3d pt1 = new acGeo.Point3d(X1, Y1, 0);
                            double X2 = 0;
                            double Y2 = 0;
                            pview.FindXYAtStationAndElevation(sta2, pipe.EndPoint.Z, ref X2, ref Y2);
                            acGeo.Point3d pt2 = new acGeo.Point3d(X2, Y2, 0);
                            extend3D.AddPoint(pt1);
                            extend3D.AddPoint(pt2);
                        }
                        else if (oPart is civDb.Structure)
                        {
                            civDb.Structure struc = oPart as civDb.Structure;
                            if (struc != null)
                            {
                                align.StationOffset(struc.Easting, struc.Northing, ref sta1, ref offset);
                                double X1 = 0;
                                double Y1 = 0;

                                acGeo.Point3d pt1;
                                acGeo.Point3d pt2;
                                // A null structure, or one with a sump elevation of exactly 0,
                                // spans from the rim down to rim minus Height. Any other structure
                                // spans from its sump to its rim.
                                if (struc.PartType == civDb.PartType.StructNull || struc.SumpElevation == 0)
                                {
                                    //if the structure is a non-structural line, or there is no sump the height will be the same
                                    pview.FindXYAtStationAndElevation(sta1, struc.RimElevation, ref X1, ref Y1);
                                    pt1 = new acGeo.Point3d(X1, Y1, 0);
                                    pview.FindXYAtStationAndElevation(sta1, (struc.RimElevation - struc.Height), ref X1, ref Y1);
                                    pt2 = new acGeo.Point3d(X1, Y1, 0);
                                }
                                else
                                {
                                    pview.FindXYAtStationAndElevation(sta1, struc.SumpElevation, ref X1, ref Y1);
                                    pt1 = new acGeo.Point3d(X1, Y1, 0);
                                    pview.FindXYAtStationAndElevation(sta1, struc.RimElevation, ref X1, ref Y1);
                                    pt2 = new acGeo.Point3d(X1, Y1, 0);
                                }
                                extend3D.AddPoint(pt1);
                                extend3D.AddPoint(pt2);
                            }
                        }

                    }

                    // The centre is left at its default value, the origin, which makes the point
                    // overload fit the two corners. 1.75 is passed as the size multiplier.
                    acGeo.Point3d minPoint = extend3D.MinPoint;
                    acGeo.Point3d maxPoint = extend3D.MaxPoint;
                    acGeo.Point3d centerPoint = default(acGeo.Point3d);
                    double zoomMuliplyer = 1.75;
                    ZoomObject(minPoint, maxPoint, centerPoint, zoomMuliplyer);
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Zooms the editor to the given points or center point.
        /// </summary>
        internal static void ZoomObject(acGeo.Point3d pt1, acGeo.Point3d pt2, acGeo.Point3d cntrPnt, double objCenterPointPercnt)
        {
            // Fits the current view to the box given by two points, or centres it on cntrPnt. The
            // origin stands for "not given" for all three points.
            acAi.Document doc = acapp.DocumentManager.MdiActiveDocument;
            acDb.Database db = doc.Database;
            int cvport = Convert.ToInt32(acapp.GetSystemVariable("CVPORT"));
            acGeo.Point3d emptyPnt = default(acGeo.Point3d);
            // When both corners are the origin, the drawing extents are used instead. These are
            // the model extents in model space or in a model-space viewport, and the paper extents
            // when CVPORT is 1 on a layout.
            if (db.TileMode == true)
            {
                if (pt1.Equals(emptyPnt))
                {
                    if (pt2.Equals(emptyPnt))
                    {
                        pt1 = db.Extmin; // we use model space extens
                        pt2 = db.Extmax;
                    }
                }
            }
            else // paperspace viewport
            {
                if (cvport == 1) // paperspace
                {
                    if (pt1.Equals(emptyPnt))
                    {
                        if (pt2.Equals(emptyPnt))
                        {
                            pt1 = db.Pextmin; // use paper space extens
                            pt2 = db.Pextmax;
                        }
                    }
                }
                else // model space viewport
                {
                    if (pt1.Equals(emptyPnt))
                    {
                        if (pt2.Equals(emptyPnt))
                        {
                            pt1 = db.Extmin; // use model space extens
                            pt2 = db.Extmax;
                        }
                    }
                }
            }
            using (acDb.Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (acDb.ViewTableRecord view = doc.Editor.GetCurrentView())
                {
                    acDb.Extents3d extents;
                    // Calculate and set new view size
                    acGeo.Matrix3d worldToEye = acGeo.Matrix3d.PlaneToWorld(view.ViewDirection);
                    // Builds the same eye-to-world transform as the first ZoomObject overload; it
                    // is inverted further down.
                    worldToEye = acGeo.Matrix3d.Displacement(view.Target - acGeo.Point3d.Origin) * worldToEye;
                    worldToEye = acGeo.Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * worldToEye;

                    // With a centre point given, the corners are replaced by a box the size of the
                    // current view, centred on that point.
                    if (cntrPnt.DistanceTo(acGeo.Point3d.Origin) != 0)
                    {
                        pt1 = new acGeo.Point3d(cntrPnt.X - view.Width / 2, cntrPnt.Y - view.Height / 2, 0);
                        pt2 = new acGeo.Point3d(view.Width / 2 + cntrPnt.X, view.Height / 2 + cntrPnt.Y, 0);
                    }
                    // A temporary line between the two corners gives a box with sorted minimum and
                    // maximum, whatever order pt1 and pt2 came in.
                    using (acDb.Line ln = new acDb.Line(pt1, pt2))
                    {
                        extents = new acDb.Extents3d(ln.Bounds.Value.MinPoint, ln.Bounds.Value.MaxPoint);
                    }
                    // The current width-to-height ratio is kept so the new view keeps the same
                    // proportions.
                    double oldRatio = view.Width / view.Height;
                    worldToEye = worldToEye.Inverse();
                    extents.TransformBy(worldToEye);

                    double width;
                    double height;
                    acGeo.Point2d center;
                    if (cntrPnt.DistanceTo(acGeo.Point3d.Origin) != 0)
                    {
                        width = view.Width;
                        height = view.Height;
                        // A multiplier of 0 means cntrPnt is in world coordinates and must be
                        // moved into the eye frame. With any other multiplier it is used as it
                        // stands.
                        if (objCenterPointPercnt == 0)
                        {
                            cntrPnt = cntrPnt.TransformBy(worldToEye);
                        }
                        center = new acGeo.Point2d(cntrPnt.X, cntrPnt.Y);
                    }
                    else
                    {
                        width = extents.MaxPoint.X - extents.MinPoint.X;
                        height = extents.MaxPoint.Y - extents.MinPoint.Y;
                        center = new acGeo.Point2d((extents.MaxPoint.X + extents.MinPoint.X) * 0.5, (extents.MaxPoint.Y + extents.MinPoint.Y) * 0.5);
                    }
                    // Only the height is enlarged to match the ratio; the width is never widened.
                    // For example, with a ratio of 2, extents 30 wide and 10 high become 30 by 15,
                    // and a multiplier of 1.75 then gives 52.5 by 26.25.
                    if (width > (height * oldRatio))
                    {
                        height = width / oldRatio;
                    }
                    // With a multiplier of 0 the view keeps its size and only its centre moves.
                    if (objCenterPointPercnt != 0)
                    {
                        view.Height = height * objCenterPointPercnt;
                        view.Width = width * objCenterPointPercnt;
                    }


                    view.CenterPoint = center;
                    doc.Editor.SetCurrentView(view);
                }
                tr.Commit();
            }
        }
        /// <summary>
        /// Gets all the drawing pipes and structures.
        /// </summary>
        internal static List<civDb.Part> GetAllParts(acDb.Transaction transaction)
        {
            //pipe networks
            List<civDb.Part> parts = new List<civDb.Part>();
            // Parts are returned network by network, with each network's structures before its
            // pipes, all opened for read in the caller's transaction.
            foreach (civDb.Network network in GetPipeNetworks(transaction))
            {
                parts.AddRange(GetNetworkParts(transaction, network));
            }

            return parts;
        }

        /// <summary>
        /// Gets the parts from a pipe network.
        /// </summary>
        internal static List<civDb.Part> GetNetworkParts(acDb.Transaction transaction, civDb.Network network)
        {
            List<civDb.Part> parts = new List<civDb.Part>();
            acDb.ObjectIdCollection structures = network.GetStructureIds();

            foreach (acDb.ObjectId structureId in structures)
            {
                // Each structure is opened for read in the given transaction and added as a Part.
                civDb.Part structure = transaction.GetObject(structureId, acDb.OpenMode.ForRead) as civDb.Part;
                parts.Add(structure);
            }

            acDb.ObjectIdCollection pipes = network.GetPipeIds();

            foreach (acDb.ObjectId pipeId in pipes)
            {
                // Pipes are appended after all the structures of the same network.
                civDb.Part pipe = transaction.GetObject(pipeId, acDb.OpenMode.ForRead) as civDb.Part;
                parts.Add(pipe);
            }
            return parts;
        }

        /// <summary>
        /// Gets all the pipe networks in the current drawing
        /// </summary>
        internal static List<civDb.Network> GetPipeNetworks(acDb.Transaction transaction)
        {
            Autodesk.Civil.ApplicationServices.CivilDocument civilDocument = civApp.ActiveDocument;
            List<civDb.Network> pipeNetworks = new List<civDb.Network>();
            // Uses the network ids of the active Civil document, each opened for read.
            foreach (acDb.ObjectId pipeNetworkId in civilDocument.GetPipeNetworkIds())
            {
                civDb.Network network = transaction.GetObject(pipeNetworkId, acDb.OpenMode.ForRead) as civDb.Network;
                pipeNetworks.Add(network);
            }
            return pipeNetworks;
        }
        /// <summary>
        /// Lets the user select parts, repeating the selection while it is invalid
        /// </summary>
        private List<civDb.Part> UpdateDatagridview(acEd.Editor activeEditor, acDb.Transaction transaction, MainForm CommandWindow, List<civDb.Part> ObjectIDs, List<civDb.ProfileViewPart> profileViewParts)
        {
            List<civDb.Part> parts = new List<civDb.Part>();

            // Profile view parts are accepted as well as pipes and structures; the second list
            // holds the model-space types on their own. Both lists are passed to the selection
            // helper, which opens the chosen objects for write in the given transaction.
            List<Type> _ALLOWEDTYPES = new List<Type>() { typeof(civDb.Pipe), typeof(civDb.Structure), typeof(civDb.ProfileViewPart) };
            List<Type> _ALLOWEDTYPESMODELONLY = new List<Type>() { typeof(civDb.Pipe), typeof(civDb.Structure) };

            List<acDb.DBObject> objects = ACADSelection.SelectMultipleAllowedTypes(activeEditor, transaction, _ALLOWEDTYPES, _ALLOWEDTYPESMODELONLY, true, acDb.OpenMode.ForWrite, CommandWindow, profileViewParts);

            if (objects != null)
            {
                parts.AddRange(objects.Select(obj => obj as civDb.Part));
            }
            else
            {
                // A null selection result becomes a null list, which the caller treats as a
                // cancel.
                parts = null;
            }

            // While the form reports InvalidSelection, the grid is cleared and an error dialog is
            // shown. OK unhighlights everything and prompts again, and any other answer returns
            // null. If the new selection is invalid again, the loop repeats.
            while (CommandWindow.UserCommand == UserCommand.InvalidSelection)
            {
                ErrorForm errorWindow = new ErrorForm();
                // Reset first, so the loop ends unless the new selection sets InvalidSelection
                // again.
                CommandWindow.UserCommand = UserCommand.None;
                List<civDb.Part> lst = new List<civDb.Part>();
                CommandWindow.LoadDataGridView(lst, true);
                if (errorWindow.ShowDialog() == DialogResult.OK)
                {
                    ObjectIDs.ForEach(p => { p.Unhighlight(); });
                    profileViewParts.ForEach(p => { p.Unhighlight(); });
                    activeEditor.UpdateScreen();
                    objects = ACADSelection.SelectMultipleAllowedTypes(activeEditor, transaction, _ALLOWEDTYPES, _ALLOWEDTYPESMODELONLY, true, acDb.OpenMode.ForWrite, CommandWindow, profileViewParts);
                    if (objects != null)
                    {
                        lst.AddRange(objects.Select(obj => obj as civDb.Part));
                    }
                    else
                    {
                        lst = null;
                    }
                }
                else
                {
                    lst = null;
                }
                parts = lst;
            }

            return parts;
        }
        #region "Set"

        /// <summary>
        /// Sets the part lists on the form
        /// </summary>
        private static void SetParts(MainForm CommandWindow, List<civDb.Part> parts, List<civDb.ProfileViewPart> profileViewParts)
        {
            // Hands the full drawing lists to the form; ProfilePartList is read again when
            // highlighting after the changes are applied.
            CommandWindow.PartList = parts;
            CommandWindow.ProfilePartList = profileViewParts;
        }
        #endregion

        /// <summary>
        /// Releases the command window.
        /// </summary>
        private void ClearCommandWindow()
        {
            // Only this field is cleared; Common.CommandWindow keeps its reference.
            CommandWindow = null;
        }

        /// <summary>
        /// Builds the string sent to the command line.
        /// </summary>
        private string BuildCommandString(string command, string argument, string suffix)
        {
            // A null argument becomes empty. For example, ("ZOOM", "E", " ") gives "ZOOM E ", and
            // a null argument gives "ZOOM" followed by two spaces.
            string value = argument == null ? "" : argument;
            return string.Format("{0} {1}{2}", command, value, suffix);
        }

        /// <summary>
        /// Sends a command to the active document.
        /// </summary>
        private void SendCommand(string command, string argument = null)
        {
            acAi.Document doc = acapp.DocumentManager.MdiActiveDocument;
            string commandString = BuildCommandString(command, argument, " ");
            // The trailing space added by BuildCommandString ends the input the way Enter does on
            // the AutoCAD command line. The document is activated and the command is not echoed.
            doc.SendStringToExecute(commandString, true, false, false);
        }

        /// <summary>
        /// Prompts the user to select a feature line.
        /// </summary>
        private civDb.FeatureLine GetFeatureLine(acEd.Editor docEdit, acDb.Transaction transaction)
        {
            civDb.FeatureLine featureLine = null;
            acEd.PromptEntityOptions promptEntityOptions1 = new acEd.PromptEntityOptions("\nSelect feature line: ");
            promptEntityOptions1.SetRejectMessage("Only feature lines are allowed\n");
            // With exact match set to false, subclasses of FeatureLine are accepted as well.
            promptEntityOptions1.AddAllowedClass(typeof(civDb.FeatureLine), false);

            acDb.ObjectId selectedObject = docEdit.GetEntity(promptEntityOptions1).ObjectId;

            // A cancelled prompt yields a null ObjectId, so the method then returns null.
            if (!selectedObject.IsNull)
            {
                featureLine = transaction.GetObject(selectedObject, acDb.OpenMode.ForRead) as civDb.FeatureLine;
            }
            return featureLine;
        }

        /// <summary>
        /// Initialize called on Autodesk NETLoad
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Terminate called when the extension is unloaded
        /// </summary>
        public void Terminate()
        {
            // Drops the form reference when the extension is unloaded.
            ClearCommandWindow();
        }

    }
}
