/*
 * Registers the PARTSTAG command, which collects Civil 3D pipe-network structures and pipes from
 * the pick set or a prompted selection and edits their properties through a modal MainForm kept
 * per document. One outer transaction gathers every structure, pipe, profile view part, surface,
 * alignment and network in the drawing and fills the form's combo boxes from them. The command
 * then shows the dialog in a loop until the user exits or finishes; picking more parts runs in a
 * nested transaction. Throughout, combo text equal to Common.AppDataFolder means the field is left
 * as it is, both when the lists are filled and when values are written back. Forms are cached in a
 * static dictionary keyed by document and are disposed when that document is destroyed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Accounts.Shared;
using TELBEZO.Analytics.Shared;
using TELBEZO.CIM.StructureTagger.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using Surface = Autodesk.Civil.DatabaseServices.Surface;
[assembly: CommandClass(typeof(TELBEZO.CIM.StructureTagger.Commands))]

namespace TELBEZO.CIM.StructureTagger
{
    public partial class Commands : IExtensionApplication
    {
        /// <summary>
        /// Holds one dialog per open document, so running the command again in the same drawing
        /// reuses the form and keeps the text last entered in it. Entries are disposed and removed
        /// by the DocumentToBeDestroyed handler that Initialize registers. The field is static, so
        /// every instance of the command class sees the same cache.
        /// </summary>
        private static readonly Dictionary<Document, MainForm> _Dicts = new Dictionary<Document, MainForm>();

        #region Initialization
        /// <summary>
        /// UsePickSet lets SelectImplied below see objects that were selected before the command
        /// started.
        /// </summary>
        [CommandMethod("PARTSTAG", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        // or: partstag
        public void UpdateStructureParameters()
        {
            // Version info loads outside the main try. If loading fails, the command returns here,
            // before EnsureLicensed, and the finally that calls ShutdownLicensing is never
            // entered.
            try
            {
                Common.LoadApplicationVersionInfo();

            }
            catch (System.Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Unable to start the command.", null);
                return;
            }

            // These are the Civil and AutoCAD views of the same active drawing. The Civil document
            // lists networks, surfaces and alignments; the AutoCAD document supplies the database,
            // the editor and the key for _Dicts.
            CivilDocument cDoc = CivilApplication.ActiveDocument;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = acDoc.Editor;

            // Everything from licensing to the commit sits in one try, so any exception, including
            // one thrown inside the dialog loop, ends in the error dialog. The finally always
            // shuts licensing down. An exception leaves the using block before Commit, so the
            // transaction is disposed and its changes are rolled back.
            try
            {
                // Assume this is a new drawing session so do the following:
                //1. Check to see if hosting necessary user setting usages allow the necessary functionality
                Common.EnsureLicensed();



                //2. Get all pipes and structures
                List<Structure> STRUCTARRAY = new List<Structure>();
                List<Pipe> PIPEARRAY = new List<Pipe>();

                //Profile View Parts
                List<ProfileViewPart> profileViewPartsStructures = new List<ProfileViewPart>();
                List<ProfileViewPart> profileViewPartsPipes = new List<ProfileViewPart>();

                // These three lists start as null and are assigned by the Get methods further
                // down, before anything reads them.
                List<Surface> SURFARRAY = default(List<Surface>);
                List<Alignment> ALIGNARRAY = default(List<Alignment>);
                List<Network> NETWORKARRAY = default(List<Network>);

                //Selected Parts:
                List<Structure> selStructures = new List<Structure>();
                List<Pipe> selPipes = new List<Pipe>();

                // The outer transaction stays open for the whole dialog session, and every
                // collected object belongs to it. It is committed only after the dialog loop and
                // the un-highlighting have finished.
                using (Transaction trans = acDoc.Database.TransactionManager.StartTransaction())
                {

                    //2a. Check for selection
                    PromptSelectionResult psResult = editor.SelectImplied();
                    // SelectImplied reports Error when there is no pick set, so the block below
                    // runs only when something was selected beforehand.
                    if (psResult.Status != PromptStatus.Error)
                    {

                        if (psResult.Value.Count > 0)
                        {
                            // Clears the pick set once its result has been captured in psResult,
                            // so the objects no longer show as selected while the dialog runs.
                            editor.SetImpliedSelection(new Autodesk.AutoCAD.DatabaseServices.ObjectId[0]);


                            foreach (SelectedObject selObj in psResult.Value)
                            {
                                // Each object is opened for read; erased objects are not opened,
                                // and objects on locked layers are opened anyway, so pre-selected
                                // parts on locked layers are still accepted.
                                Autodesk.AutoCAD.DatabaseServices.DBObject o = trans.GetObject(selObj.ObjectId, OpenMode.ForRead, false, true);

                                if (o is Structure)
                                {
                                    Structure str = (Structure)o;
                                    // Guards against adding the same part twice, for example when
                                    // it was picked directly and also through its profile view
                                    // part.
                                    if (!selStructures.Contains(str))
                                    {
                                        selStructures.Add(str);
                                    }
                                }
                                else if (o is Pipe)
                                {
                                    Pipe pipe = o as Pipe;
                                    if (!selPipes.Contains(pipe))
                                    {
                                        selPipes.Add(pipe);
                                    }
                                }
                                else if (o is ProfileViewPart && Settings.Default.AllowProfileViewSelection == true && !((ProfileViewPart)o).ModelPartId.IsNull)
                                {
                                    ProfileViewPart pvPart = o as ProfileViewPart;
                                    Part part = trans.GetObject(pvPart.ModelPartId, OpenMode.ForRead, false, true) as Part;
                                    if (part is Pipe && !selPipes.Contains(part as Pipe))
                                    {
                                        selPipes.Add(part as Pipe);
                                    }
                                    else if (part is Structure && !selStructures.Contains(part as Structure))
                                    {
                                        selStructures.Add(part as Structure);
                                    }


                                }
                            }
                        }
                    }

                    // 2b. No objects were pre-selected
                    if (selStructures.Count == 0 && selPipes.Count == 0)
                    {
                        List<Part> partsPre = GetPartsInside(editor, trans);
                        // A null result means the prompt was cancelled. Both lists then stay empty
                        // and the dialog session below is skipped.
                        if (partsPre != null)
                        {
                            // Besides splitting by type, these Where filters drop the null entries
                            // that GetPartsInside produces for selected objects that are not
                            // Parts.
                            selStructures = partsPre.Where(p => p is Structure).Cast<Structure>().ToList();
                            selPipes = partsPre.Where(p => p is Pipe).Cast<Pipe>().ToList();
                        }
                    }



                    // These lists cover the whole drawing, not just the selection. They feed the
                    // combo-box choices and the form's fields, and every object in them is
                    // un-highlighted at the end.
                    STRUCTARRAY = GetAllNetworkStructures(cDoc, trans);
                    PIPEARRAY = GetAllPipes(cDoc, trans);

                    // Both profile view lists come back already opened for write in this
                    // transaction.
                    profileViewPartsStructures = GetStructureProfileViewParts(acDoc.Database, trans);
                    profileViewPartsPipes = GetPipeProfileViews(acDoc.Database, trans);

                    SURFARRAY = GetSurfaces(cDoc, trans);

                    ALIGNARRAY = GetAlignments(cDoc, trans);

                    NETWORKARRAY = GetPipeNetworks(cDoc, trans);
                    // The transaction stays open while the dialog runs, so the collected parts
                    // can still be read and un-highlighted.


                // 2c. Check for pre-selected items and start dialog to pick object
                if ((selStructures != null && selStructures.Count > 0) || (selPipes != null && selPipes.Count > 0))
                {
                    MainForm mainForm = null;
                    // An existing form gets its combo lists refilled but keeps its text (resetText
                    // false). A new form is registered in _Dicts and has all its fields set to the
                    // Common.AppDataFolder marker (resetText true).
                    if (_Dicts.ContainsKey(acDoc))
                    {
                        mainForm = _Dicts[acDoc];
                        ChangeDialogWithSelectedObjects(STRUCTARRAY, PIPEARRAY, SURFARRAY, ALIGNARRAY, selPipes, mainForm, false);
                    }
                    else
                    {
                        mainForm = new MainForm(editor);
                        _Dicts.Add(acDoc, mainForm);
                        ChangeDialogWithSelectedObjects(STRUCTARRAY, PIPEARRAY, SURFARRAY, ALIGNARRAY, selPipes, mainForm, true);
                    }

                    mainForm.allStructures = STRUCTARRAY;
                    mainForm.allPipes = PIPEARRAY;
                    mainForm.profileViewParts = profileViewPartsStructures;
                    mainForm.profileViewPipes = profileViewPartsPipes;
                    mainForm.networks = NETWORKARRAY;
                    // A reused form may still hold UpdateStructureDataAndFinish or Exit from its
                    // last run. Resetting the field to None ensures the while loop below shows the
                    // dialog at least once.
                    mainForm.currentCommand = UserCommand.None;

                    mainForm.AddEntities(selStructures, selPipes, true, true);

                    // Each pass shows the modal dialog and then acts on currentCommand: Exit
                    // leaves without refreshing, PickObjects prompts for more parts and shows the
                    // dialog again, and UpdateStructureDataAndFinish refreshes and ends the loop.
                    // Any other value simply shows the dialog again.
                    while (mainForm.currentCommand != UserCommand.UpdateStructureDataAndFinish)
                    {
                        mainForm.ShowDialog();


                        if (mainForm.currentCommand == UserCommand.Exit)
                            break;

                        if (mainForm.currentCommand == UserCommand.PickObjects)
                        {
                            // Both lists stay null when the pick is cancelled, so the check below
                            // adds nothing in that case.
                            List<Structure> SELSTRUCTARRAY = null;
                            List<Pipe> SELPIPEARRAY = null;

                            // Picking runs in its own transaction, nested in the earlier one; a
                            // cancelled pick adds nothing.
                            using (Transaction trans2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                            {
                                List<Part> pickObjectsArray = GetPartsInside(editor, trans2);
                                if (pickObjectsArray != null)
                                {
                                    SELSTRUCTARRAY = pickObjectsArray.Where(p => p is Structure).Cast<Structure>().ToList();
                                    SELPIPEARRAY = pickObjectsArray.Where(p => p is Pipe).Cast<Pipe>().ToList();
                                }

                                trans2.Commit();
                            }

                            // New parts are handed to the form only if the pick returned at least
                            // one structure or pipe. An empty pick just shows the dialog again.
                            if ((SELSTRUCTARRAY != null && SELSTRUCTARRAY.Count > 0) || (SELPIPEARRAY != null && SELPIPEARRAY.Count > 0))
                            {
                                mainForm.AddEntities(SELSTRUCTARRAY, SELPIPEARRAY, false, true);
                            }

                        }

                        if (mainForm.currentCommand == UserCommand.UpdateStructureDataAndFinish)
                        {
                            // The refresh runs before the loop condition is checked again, so it
                            // happens exactly once, just before the loop ends.
                            RefreshFormAndScreen(editor, mainForm);
                        }


                    }

                }

                // Un-highlighting covers every structure, pipe and profile view part in the
                // drawing, selected or not. It also runs when the dialog was skipped or exited, as
                // long as no exception occurred.
                STRUCTARRAY.ForEach(s => s.Unhighlight());
                profileViewPartsStructures.ForEach(p => p.Unhighlight());
                PIPEARRAY.ForEach(p => p.Unhighlight());
                profileViewPartsPipes.ForEach(p => p.Unhighlight());

                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Wow didn't expect this to happen! " + Common.GetDefaultProductName(), null);
                return;
            }
            finally
            {
                Common.ShutdownLicensing();
            }

        }

        /// <summary>
        /// Calls the structure routine twice, first with false and then with true, then calls the
        /// pipe routine. Only after all three does it regenerate the drawing and refresh the
        /// screen, so the display updates once.
        /// </summary>
        internal static void RefreshFormAndScreen(Editor editor, MainForm mainForm)
        {


            EventuallyChangeStructureDialog(editor, mainForm, false);
            EventuallyChangeStructureDialog(editor, mainForm, true);
            EventuallyChangePipeDialog(editor, mainForm);
            editor.Regen();
            editor.UpdateScreen();
        }

        #endregion Initialization

        #region Pipeline

        /// <summary>
        /// Returns, in input order, the pipes whose Material data field has IsReadOnly set to true;
        /// an empty input gives an empty list. The transaction only brackets the reads and is
        /// aborted because nothing is changed.
        /// </summary>
        internal static List<Pipe> FilterReadOnlyPipes(List<Pipe> pipeArray)
        {
            List<Pipe> retPipeArray = new List<Pipe>();

            using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                foreach (Pipe p in pipeArray)
                {
                    if (p.PartData.GetDataFieldBy(PartContextType.Material).IsReadOnly)
                    {
                        retPipeArray.Add(p);
                    }
                }
                trans.Abort();

            }

            return retPipeArray;
        }

        #endregion Update Methods

        #region Common Functions

        /// <summary>
        /// Writes value into the record's field of the given context type. Nothing happens when
        /// value equals the Common.AppDataFolder marker, when the record has no such field, or when
        /// the lookup or the assignment throws. The empty catch keeps one failed field from
        /// stopping the caller's other writes.
        /// </summary>
        internal static void ChangePropertyByDataField(PartDataRecord dataField, PartContextType type, string value)
        {
            if (!string.Equals(value, Common.AppDataFolder))
            {
                try
                {
                    PartDataField pdf = dataField.GetDataFieldBy(type);
                    if (pdf != null)
                    {
                        pdf.Value = value;
                    }
                }
                catch
                {
                    //nothing
                }
            }
        }

        /// <summary>
        /// Copies the structure fields of the dialog onto one structure, skipping any field whose
        /// text equals the Common.AppDataFolder marker. The combos map to the fields that
        /// ChangeDialogWithSelectedObjects filled them from: name to Material, owner to
        /// StructFrame, size to StructCover, and shape to StructGrate.
        /// </summary>
        internal static void EventuallyChangeStructureDialog(Transaction transaction, MainForm mainForm, List<Surface> SURFARRAY, List<Alignment> ALIGNARRAY, Structure str)
        {
            PartDataRecord sPart = str.PartData;
            ChangePropertyByDataField(sPart, PartContextType.Material, mainForm.structureNameCombo.Text);
            ChangePropertyByDataField(sPart, PartContextType.StructFrame, mainForm.structureOwnerCombo.Text);
            ChangePropertyByDataField(sPart, PartContextType.StructCover, mainForm.structureSizeCombo.Text);
            ChangePropertyByDataField(sPart, PartContextType.StructGrate, mainForm.structureShapeCombo.Text);
            // The record is assigned back to PartData only after all four fields have been edited
            // on it.
            str.PartData = sPart;

            if (!string.Equals(mainForm.structureMaxSizeCombo.Text, Common.AppDataFolder))
            {
                // The text is parsed with the current culture, which matches the ToString used to
                // fill this combo. Text that does not parse throws FormatException out of this
                // method.
                str.SurfaceAdjustmentValue = double.Parse(mainForm.structureMaxSizeCombo.Text);
                str.AutomaticRimSurfaceAdjustment = str.AutomaticRimSurfaceAdjustment;
            }
            if (!string.Equals(mainForm.structureDepthCombo.Text, Common.AppDataFolder))
            {
                // When the sump is controlled by elevation, control is switched to depth just long
                // enough to set SumpDepth and is then switched back to elevation. Otherwise the
                // depth is set and depth control is made active.
                if (str.ControlSumpBy == StructureControlSumpType.ByElevation)
                {
                    str.ControlSumpBy = StructureControlSumpType.ByDepth;
                    str.SumpDepth = double.Parse(mainForm.structureDepthCombo.Text);
                    str.ControlSumpBy = StructureControlSumpType.ByElevation;
                }
                else
                {
                    str.SumpDepth = double.Parse(mainForm.structureDepthCombo.Text);
                    str.ControlSumpBy = StructureControlSumpType.ByDepth;
                }
            }
            if (!string.Equals(mainForm.structureRimCombo.Text, Common.AppDataFolder))
            {
                // The surface is matched by name, ignoring case. A name that matches no surface
                // leaves RefSurfaceId unchanged.
                Surface s2 = SURFARRAY.FirstOrDefault(s => string.Equals(s.Name, mainForm.structureRimCombo.Text, StringComparison.InvariantCultureIgnoreCase));
                if (null != s2)
                {
                    str.RefSurfaceId = s2.Id;
                }
            }
            if (!string.Equals(mainForm.structureTypeCombo.Text, Common.AppDataFolder))
            {
                // The alignment is matched the same way; a name with no match leaves
                // RefAlignmentId as it was.
                Alignment a = ALIGNARRAY.FirstOrDefault(c => string.Equals(c.Name, mainForm.structureTypeCombo.Text, StringComparison.InvariantCultureIgnoreCase));
                if (null != a)
                {
                    str.RefAlignmentId = a.Id;
                }
            }
            // Notes must be longer than one character to take effect. For example, "A" or an empty
            // box keeps the old description, while "AB" replaces it.
            if (mainForm.StructureNotesText().Length > 1)
            {
                str.Description = mainForm.StructureNotesText();
            }

        }

        /// <summary>
        /// Builds the combo-box choices from every structure, surface and alignment in the drawing,
        /// not just the selected ones. The material, frame, grate and cover lists start with the
        /// marker and an empty string, so both "unchanged" and "blank" can be chosen. The numeric,
        /// surface and alignment lists start with the marker only.
        /// </summary>
        private static void ChangeDialogWithSelectedObjects(List<Structure> STRUCTARRAY, List<Pipe> PIPEARRAY, List<Surface> SURFARRAY, List<Alignment> ALIGNARRAY, List<Pipe> selPipes, MainForm mainForm, bool resetText)
        {
            List<string> mList = new List<string>(new[] { Common.AppDataFolder, string.Empty });   //Material
            List<string> fList = new List<string>(new[] { Common.AppDataFolder, string.Empty });   //Frame
            List<string> grList = new List<string>(new[] { Common.AppDataFolder, string.Empty });   //Grate
            List<string> cList = new List<string>(new[] { Common.AppDataFolder, string.Empty });   //Cover
            List<string> sAList = new List<string>(new[] { Common.AppDataFolder });   //Surface Adj.
            List<string> sWList = new List<string>(new[] { Common.AppDataFolder });   //Sump Well Depth
            List<string> srfList = new List<string>(new[] { Common.AppDataFolder });   //Surface
            List<string> aliList = new List<string>(new[] { Common.AppDataFolder });   //Alignment
            List<string> pList = new List<string>(new[] { Common.AppDataFolder, string.Empty });   //Pipe Material
            List<string> dList = new List<string>();  //Pipe Diameter

            foreach (Structure s in STRUCTARRAY)
            {
                #region Things we focus on

                // Structure values are deduplicated ignoring case, so "Concrete" and "concrete"
                // appear once, as whichever came first.
                if (!mList.Contains(s.Material, StringComparer.InvariantCultureIgnoreCase))
                {
                    mList.Add(s.Material);
                }
                if (!fList.Contains(s.Frame, StringComparer.InvariantCultureIgnoreCase))
                {
                    fList.Add(s.Frame);
                }
                if (!grList.Contains(s.Grate, StringComparer.InvariantCultureIgnoreCase))
                {
                    grList.Add(s.Grate);
                }
                if (!cList.Contains(s.Cover, StringComparer.InvariantCultureIgnoreCase))
                {
                    cList.Add(s.Cover);
                }
                // Numbers become text through ToString with the current culture, the same form
                // that double.Parse reads back in EventuallyChangeStructureDialog.
                if (!sAList.Contains(s.SurfaceAdjustmentValue.ToString(), StringComparer.InvariantCultureIgnoreCase))
                {
                    sAList.Add(s.SurfaceAdjustmentValue.ToString());
                }
                if (!sWList.Contains(s.SumpDepth.ToString(), StringComparer.InvariantCultureIgnoreCase))
                {
                    sWList.Add(s.SumpDepth.ToString());
                }
                #endregion Things we focus on
            }

            // Surface and alignment names are added without deduplication, in the order the
            // document returns their ids.
            foreach (Surface s in SURFARRAY)
            {
                srfList.Add(s.Name);
            }

            foreach (Alignment a in ALIGNARRAY)
            {
                aliList.Add(a.Name);
            }

            foreach (Pipe p in PIPEARRAY)
            {
                #region Things that need sub methods to retrieve
                if (!pList.Contains(p.Material, StringComparer.InvariantCultureIgnoreCase))
                {
                    pList.Add(p.Material);
                }

                #endregion
            }


            // dList starts empty, so the first pipe with a readable diameter list sets it.
            // Diameters come from the selected pipes only, unlike all the other lists.
            DetermineMultiplePipeSlopeText(selPipes, mainForm, ref dList);

            // The owner combo receives frames, size receives covers, shape receives grates, name
            // receives materials, max size receives surface adjustments, and depth receives sump
            // depths.
            mainForm.FillComboBox(mainForm.structureOwnerCombo, fList, false, false);
            mainForm.FillComboBox(mainForm.structureSizeCombo, cList, false, false);
            mainForm.FillComboBox(mainForm.structureShapeCombo, grList, false, false);
            mainForm.FillComboBox(mainForm.structureNameCombo, mList, false, false);
            mainForm.FillComboBox(mainForm.structureMaxSizeCombo, sAList, false, false);
            mainForm.FillComboBox(mainForm.structureDepthCombo, sWList, false, false);

            mainForm.FillComboBox(mainForm.structureRimCombo, srfList, false, false);
            mainForm.FillComboBox(mainForm.structureTypeCombo, aliList, false, false);
            // The pipe type combo reuses the alignment names, and the pipe size combo reuses the
            // surface names.
            mainForm.FillComboBox(mainForm.pipeTypeCombo, aliList, false, false);
            mainForm.FillComboBox(mainForm.pipeSizeCombo, srfList, false, false);

            // This runs only for a newly created form, so a reused form keeps what the user typed
            // last time.
            if (resetText)
            {
                mainForm.structureNameCombo.Text = Common.AppDataFolder;
                mainForm.structureOwnerCombo.Text = Common.AppDataFolder;
                mainForm.structureShapeCombo.Text = Common.AppDataFolder;
                mainForm.structureSizeCombo.Text = Common.AppDataFolder;
                mainForm.structureMaxSizeCombo.Text = Common.AppDataFolder;
                mainForm.structureDepthCombo.Text = Common.AppDataFolder;
                mainForm.structureRimCombo.Text = Common.AppDataFolder;
                mainForm.structureTypeCombo.Text = Common.AppDataFolder;
                mainForm.pipeSizeCombo.Text = Common.AppDataFolder;
                mainForm.pipeTypeCombo.Text = Common.AppDataFolder;
            }
        }

        /// <summary>
        /// Check the Pipe diameters and loads up the Input box.. The Pipe Diameter is a text box which offers a combo box or an input.  We only want to use the combo box if we know all the pipe diameters are the same.
        /// </summary>
        /// <param name="mainForm"></param>
        internal static void DetermineMultiplePipeSlopeText(List<Pipe> PIPEARRAY, MainForm mainForm, ref List<string> dList)
        {


            // The old items are cleared first; each branch below then refills the combo and sets
            // its style and enabled state.
            mainForm.pipeDiameterCombo.Items.Clear();
            bool different = true;

            //Looks through PipeArray
            int errors = 0;
            foreach (Pipe p in PIPEARRAY)
            {
                try
                {

                    PartDataList slope = null;
                    try
                    {
                        // If a pipe has no inner-diameter value list, the lookup throws and
                        // continue skips that pipe without counting it as an error.
                        slope = p.PartData.GetDataFieldBy(PartContextType.PipeInnerDiameter).ValueList;
                    }
                    catch
                    {
                        continue;
                    }
                    // Every list begins with the marker entry, so a pipe with an empty value list
                    // still yields a one-entry list.
                    List<string> slopeList = new List<string>(new[] { Common.AppDataFolder });

                    for (int i = 0; i < slope.Count; i++)
                    {
                        double d = ((double)slope[i]);
                        // The "00.00" format pads to two integer digits and two decimals, for
                        // example 0.5 becomes "00.50" and 12.25 stays "12.25". This matters
                        // because the list comparison below works on these strings.
                        string s = d.ToString("00.00");
                        slopeList.Add(s);
                    }

                    if (dList.Count == 0)
                    {
                        // Because dList is passed by ref, replacing it here also replaces the
                        // caller's list.
                        dList = slopeList;
                    }
                    else
                    {
                        // Any entry of this pipe that is missing from the first pipe's list clears
                        // different. For example, a first pipe with 8 and 10 gives ["marker",
                        // "08.00", "10.00"]; a second pipe with 8 and 12 brings "12.00", which is
                        // missing, so the combo shows <<MULTIPLE>>.
                        foreach (string pValue in slopeList)
                        {
                            if (!dList.Contains(pValue))
                            {
                                different = false;
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    // Failures other than the value-list lookup, such as a value that cannot be
                    // cast to double, are counted here and steer the branch chosen below.
                    errors++;
                }
            }

            // This branch is taken on a mismatch, or when lists were read but some pipe also
            // failed. The combo becomes a disabled, non-dropdown box showing <<MULTIPLE>>.
            if (!different || (dList.Count > 1 && errors > 0))
            {
                dList.Clear();
                dList.Add("<<MULTIPLE>>");
                mainForm.pipeDiameterCombo.DropDownStyle = ComboBoxStyle.Simple;
                mainForm.pipeDiameterCombo.Enabled = false;
                mainForm.FillComboBox(mainForm.pipeDiameterCombo, dList, false, false);
                mainForm.pipeDiameterCombo.SelectedIndex = 0;
            }
            else if (dList.Count > 1 && errors == 0)
            {
                mainForm.pipeDiameterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                mainForm.pipeDiameterCombo.Enabled = true;
                mainForm.FillComboBox(mainForm.pipeDiameterCombo, dList, false, false);
                mainForm.pipeDiameterCombo.SelectedIndex = 0;
            }
            else if (dList.Count == 0 && errors > 0)
            {
                dList.Clear();
                dList.Add(Common.AppDataFolder);
                foreach (Pipe p in PIPEARRAY)
                {
                    if (!dList.Contains((p.PartData.GetDataFieldBy(PartContextType.PipeInnerDiameter).Value).ToString(), StringComparer.InvariantCultureIgnoreCase))
                    {
                        dList.Add((p.PartData.GetDataFieldBy(PartContextType.PipeInnerDiameter).Value).ToString());
                    }
                }
                mainForm.pipeDiameterCombo.DropDownStyle = ComboBoxStyle.DropDown;
                mainForm.pipeDiameterCombo.Enabled = true;
                mainForm.FillComboBox(mainForm.pipeDiameterCombo, dList, false, false);
                mainForm.pipeDiameterCombo.Text = Common.AppDataFolder;
            }
            else
            {
                dList.Clear();
                dList.Add(Common.ProductDisplayName);
                mainForm.pipeDiameterCombo.DropDownStyle = ComboBoxStyle.Simple;
                mainForm.pipeDiameterCombo.Enabled = false;
                mainForm.FillComboBox(mainForm.pipeDiameterCombo, dList, false, false);
                mainForm.pipeDiameterCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This will get all the parts in a selection
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private List<Part> GetPartsInside(Editor editor, Transaction transaction)
        {
            List<Part> retParts = new List<Part>();

            List<Type> acceptedTypesSelection = new List<Type> { typeof(Structure), typeof(Pipe), typeof(ProfileViewPart) };
            List<Type> acceptedTypesTransaction = new List<Type> { typeof(Structure), typeof(Pipe) };

            List<object> result;
            // Profile view parts are offered as selectable types only when the setting allows it.
            // The second type list is passed unchanged in both calls.
            if (Settings.Default.AllowProfileViewSelection)
            {
                result = ACADSelection.SelectEntitiesOfTypes(editor, transaction, acceptedTypesSelection, acceptedTypesTransaction, OpenMode.ForRead, "Select Parts", true, true);
            }
            else
            {
                result = ACADSelection.SelectEntitiesOfTypes(editor, transaction, acceptedTypesTransaction, acceptedTypesTransaction, OpenMode.ForRead, "Select Parts", true, true);
            }

            // Null is passed through so that callers can tell a cancelled prompt apart from an
            // empty selection.
            if (result == null)
            {
                retParts = null;
            }
            else
            {
                // The "as Part" cast turns any returned object that is not a Part into a null
                // entry. Callers filter these out with is checks.
                retParts.AddRange(from object obj in result select obj as Part);
            }
            return retParts;
        }

        /// <summary>
        /// Returns every structure of every network, grouped by network in network-id order. The
        /// networks are read again through GetPipeNetworks on each call.
        /// </summary>
        internal static List<Structure> GetAllNetworkStructures(CivilDocument cDoc, Transaction transaction)
        {
            List<Structure> retStructs = new List<Structure>();

            List<Network> netSelect = GetPipeNetworks(cDoc, transaction);

            foreach (Network n in netSelect)
            {
                retStructs.AddRange(GetNetworkStructuresById(transaction, n));
            }

            return retStructs;
        }

        /// <summary>
        /// This method mirrors GetAllNetworkStructures for pipes, using the same network order.
        /// </summary>
        private List<Pipe> GetAllPipes(CivilDocument cDoc, Transaction transaction)
        {
            List<Pipe> retStructs = new List<Pipe>();

            List<Network> netSelect = GetPipeNetworks(cDoc, transaction);

            foreach (Network n in netSelect)
            {
                retStructs.AddRange(GetNetworkPipesById(transaction, n));
            }

            return retStructs;
        }

        /// <summary>
        /// Scans model space for profile view parts whose model part is a Structure. A part with a
        /// null ModelPartId is excluded.
        /// </summary>
        internal static List<ProfileViewPart> GetStructureProfileViewParts(Database activeDataBase, Transaction transaction)
        {
            BlockTable bt = transaction.GetObject(activeDataBase.BlockTableId, OpenMode.ForRead) as BlockTable;
            return (transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                                                                                     .Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>()
                                                                                     .Where(
                                                                                             objectId =>
                                                                                             {
                                                                                                 // The class is checked on the ObjectId before
                                                                                                 // anything is opened, so only profile view parts are
                                                                                                 // opened, and only for read, inside the filter.
                                                                                                 var objectRXClass = objectId.ObjectClass;
                                                                                                 if (objectRXClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart))))
                                                                                                 {
                                                                                                     ProfileViewPart pV = (ProfileViewPart)transaction.GetObject(objectId, OpenMode.ForRead, false, true);
                                                                                                     return !pV.ModelPartId.IsNull && pV.ModelPartId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Structure)));
                                                                                                 }
                                                                                                 else
                                                                                                     return false;
                                                                                             }
                                                                                         )
                        .Select(objectId => (ProfileViewPart)transaction.GetObject(objectId, OpenMode.ForWrite, false, true))
                        .ToList();
        }

        /// <summary>
        /// This method matches GetStructureProfileViewParts, except that the model part must be a
        /// Pipe.
        /// </summary>
        private List<ProfileViewPart> GetPipeProfileViews(Database activeDataBase, Transaction transaction)
        {
            BlockTable bt = transaction.GetObject(activeDataBase.BlockTableId, OpenMode.ForRead) as BlockTable;
            return (transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                                                                                     .Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>()
                                                                                     .Where(
                                                                                             objectId =>
                                                                                             {
                                                                                                 var objectRXClass = objectId.ObjectClass;
                                                                                                 if (objectRXClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart))))
                                                                                                 {
                                                                                                     ProfileViewPart pV = (ProfileViewPart)transaction.GetObject(objectId, OpenMode.ForRead, false, true);
                                                                                                     return !pV.ModelPartId.IsNull && pV.ModelPartId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe)));
                                                                                                 }
                                                                                                 else
                                                                                                     return false;
                                                                                             }
                                                                                         )
                        .Select(objectId => (ProfileViewPart)transaction.GetObject(objectId, OpenMode.ForWrite, false, true))
                        .ToList();
        }

        /// <summary>
        /// Opens every surface id of the document for read in the caller's transaction and keeps
        /// the document's order.
        /// </summary>
        internal static List<Surface> GetSurfaces(CivilDocument cDoc, Transaction transaction)
        {
            List<Surface> retSurfArray = new List<Surface>();
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in cDoc.GetSurfaceIds())
            {
                retSurfArray.Add(transaction.GetObject(id, OpenMode.ForRead) as Surface);
            }
            return retSurfArray;
        }

        internal static List<Alignment> GetAlignments(CivilDocument cDoc, Transaction transaction)
        {
            List<Alignment> retAlignArray = new List<Alignment>();
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in cDoc.GetAlignmentIds())
            {
                retAlignArray.Add(transaction.GetObject(id, OpenMode.ForRead) as Alignment);
            }
            return retAlignArray;
        }

        /// <summary>
        /// This overload opens its own short transaction, reads the network's structures inside it,
        /// and aborts it, since it changes nothing.
        /// </summary>
        internal static List<Structure> GetNetworkStructuresById(Autodesk.AutoCAD.DatabaseServices.ObjectId netId)
        {
            List<Structure> retStructures;
            using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Network n = trans.GetObject(netId, OpenMode.ForRead, false, true) as Network;
                retStructures = GetNetworkStructuresById(trans, n);
                trans.Abort();
            }
            return retStructures;
        }

        /// <summary>
        /// This is the pipe counterpart of the overload above, with the same short, aborted
        /// transaction.
        /// </summary>
        internal static List<Pipe> GetNetworkPipesById(Autodesk.AutoCAD.DatabaseServices.ObjectId netId)
        {
            List<Pipe> retPipes;
            using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Network n = trans.GetObject(netId, OpenMode.ForRead, false, true) as Network;
                retPipes = GetNetworkPipesById(trans, n);
                trans.Abort();
            }
            return retPipes;
        }


        /// <summary>
        /// The structures are opened for read in the given transaction, in the order of the
        /// network's structure ids.
        /// </summary>
        private static List<Structure> GetNetworkStructuresById(Transaction transaction, Network network)
        {
            List<Structure> retStructures = new List<Structure>();
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId stId in network.GetStructureIds())
            {
                Structure str = transaction.GetObject(stId, OpenMode.ForRead, false, true) as Structure;
                retStructures.Add(str);
            }
            return retStructures;
        }

        private static List<Pipe> GetNetworkPipesById(Transaction transaction, Network network)
        {
            List<Pipe> retStructures = new List<Pipe>();
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId pId in network.GetPipeIds())
            {
                retStructures.Add(transaction.GetObject(pId, OpenMode.ForRead, false, true) as Pipe);
            }
            return retStructures;
        }


        /// <summary>
        /// Opens every pipe network of the drawing for read in the given transaction.
        /// </summary>
        internal static List<Network> GetPipeNetworks(CivilDocument cDoc, Transaction trans)
        {
            List<Network> retNetworkList = new List<Network>();
            //Get all networks in the drawing
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in cDoc.GetPipeNetworkIds())
            {
                Network net = trans.GetObject(id, OpenMode.ForRead, false, true) as Network;
                retNetworkList.Add(net);
            }
            return retNetworkList;
        }

        /// <summary>
        /// AutoCAD calls this when the assembly loads. It subscribes to DocumentToBeDestroyed so
        /// that a closing document's cached form is disposed and removed from _Dicts.
        /// </summary>
        public void Initialize()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler(delegate (object sender, DocumentCollectionEventArgs e)
            {
                if (_Dicts.ContainsKey(e.Document))
                {
                    _Dicts[e.Document].Dispose();
                    _Dicts.Remove(e.Document);
                }
            });
        }

        public void Terminate()
        {
        }
        #endregion    


    }
}
