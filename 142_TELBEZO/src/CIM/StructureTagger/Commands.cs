/*
 * Runs the STRUCTAG command, which lets the user pick pipe-network structures and edit their part
 * data in a dialog. The structures come from the pickfirst set, or from a selection prompt when
 * that set holds none. One transaction, kept open until the dialog loop ends, gathers every
 * structure, structure profile view part, surface, alignment and network in the drawing, and these
 * feed the combo boxes of a MainForm cached per document. The dialog is shown modally in a loop:
 * each return either cancels, runs another pick round, or writes the edits through
 * CommitStructureData in a nested transaction. Initialize disposes a document's cached form when
 * that document is destroyed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

[assembly: CommandClass(typeof(TELBEZO.CIM.StructureTagger.Commands))]
namespace TELBEZO.CIM.StructureTagger
{
    public partial class Commands : IExtensionApplication
    {
        /// <summary>
        /// One MainForm per open Document, reused across STRUCTAG runs in that drawing; entries are
        /// removed only by the DocumentToBeDestroyed handler added in Initialize.
        /// </summary>
        private static Dictionary<Document, MainForm> dialogDictionary;

        /// <summary>
        /// The field is static, so every Commands instance shares a single cache.
        /// </summary>
        static Commands()
        {
            dialogDictionary = new Dictionary<Document, MainForm>();
        }

        /// <summary>
        /// Command to update the Structure Parameters.
        /// </summary>
        [CommandMethod("STRUCTAG", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void UpdateStructureParameters()
        {
            // Both objects come from the active document; the Editor of that same document is used
            // for every prompt and for the commit later on.
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            Document docmt = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = docmt.Editor;
            try
            {
                Common.VerifyVersionInfo();
                // Select the structures
                #region Selection of Structures
                List<Structure> listStructure = new List<Structure>();
                List<ProfileViewPart> listProfileViewPart = new List<ProfileViewPart>();
                List<Surface> listSurface = new List<Surface>();
                List<Alignment> listAlignment = new List<Alignment>();
                List<Network> listNetwork = new List<Network>();
                List<Structure> listStructureTemp = new List<Structure>();
                // This transaction stays open until the Commit near the end of the method, so the
                // structures and profile view parts opened here can still be unhighlighted after
                // the dialog closes.
                using (Transaction transaction = docmt.Database.TransactionManager.StartTransaction())
                {
                    // Status is Error when nothing was preselected, and the && short-circuit means
                    // psr.Value is read only in the other cases.
                    PromptSelectionResult psr = editor.SelectImplied();
                    if (psr.Status != PromptStatus.Error && psr.Value.Count > 0)
                    {
                        // Clears the pickfirst set once its objects have been taken, so they do
                        // not stay selected.
                        editor.SetImpliedSelection(new ObjectId[0]);
                        foreach (SelectedObject so in psr.Value)
                        {
                            // The final true opens objects on locked layers as well; objects that
                            // are not a Structure are dropped silently.
                            DBObject dbo = transaction.GetObject(so.ObjectId, OpenMode.ForRead, false, true);
                            if (dbo is Structure)
                            {
                                Structure s = (Structure)dbo;
                                listStructureTemp.Add(s);
                            }
                        }
                    }
                    if (listStructureTemp.Count == 0)
                    {
                        // The prompt is used only when the pickfirst set yielded no structures;
                        // SelectStructures returns null rather than an empty list, which the null
                        // check before the dialog handles.
                        listStructureTemp = SelectStructures(editor, transaction);
                    }

                    // Get Structures from Pipe Networks
                    listStructure = GetAllStructures(civilDocument, transaction);

                    // Get profile view parts of structures
                    listProfileViewPart = GetProfileViewParts(docmt.Database, transaction);

                    // Get the surfaces       
                    listSurface = GetSurfaces(civilDocument, transaction);

                    // Get the alignments
                    listAlignment = GetAlignments(civilDocument, transaction);
                    
                    // Get the networks
                    listNetwork = GetPipeNetworks(civilDocument, transaction);
                    
                    // The transaction stays open while the dialog runs, so the structure, surface
                    // and alignment objects collected here can still be read.
                
                #endregion

                if (listStructureTemp != null && listStructureTemp.Count > 0)
                {
                    // A cached form keeps its current combo texts (shouldClearData false), while a
                    // new form gets every combo reset to Common.SupportUrl (true).
                    MainForm mainForm;
                    if (dialogDictionary.ContainsKey(docmt))
                    {
                        mainForm = dialogDictionary[docmt];
                        AddControlItems(listStructure, listSurface, listAlignment, mainForm, false);
                    }
                    else
                    {
                        mainForm = new MainForm(editor);
                        dialogDictionary.Add(docmt, mainForm);
                        AddControlItems(listStructure, listSurface, listAlignment, mainForm, true);
                    }
                    // These lists are replaced on every run, so the form works with objects opened
                    // in this run's transaction.
                    mainForm.AllStructures = listStructure;
                    mainForm.ProfileViewParts = listProfileViewPart;
                    mainForm.Networks = listNetwork;
                    // Must be reset: a form left at UpdateStructureDataAndFinish from an earlier
                    // run would make the while condition false at once, and the dialog would never
                    // be shown.
                    mainForm.PendingCommand = UserCommand.None;
                    mainForm.AddStructures(listStructureTemp, true, true);
                    // Each ShowDialog returns with PendingCommand set: Cancel breaks out,
                    // PickObjects prompts and loops back to show the dialog again, and
                    // UpdateStructureDataAndFinish commits and then ends the loop through this
                    // condition. Any other value simply shows the dialog again.
                    while (mainForm.PendingCommand != UserCommand.UpdateStructureDataAndFinish)
                    {
                        // Picking happens only after ShowDialog returns, outside the modal dialog.
                        mainForm.ShowDialog();
                        if (mainForm.PendingCommand == UserCommand.Cancel)
                        {
                            break;
                        }
                        else if (mainForm.PendingCommand == UserCommand.PickObjects)
                        {
                            List<Structure> tempListStructures;
                            // A new transaction is opened for each pick round, nested in the one
                            // from the initial selection.
                            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                            {
                                tempListStructures = SelectStructures(editor, tr);
                                // Nothing is written in this pick round, so it is aborted rather
                                // than committed.
                                tr.Abort();
                            }
                            // Null means the user picked no structures; the dialog list is left as
                            // it was.
                            if (tempListStructures != null && tempListStructures.Count > 0)
                            {
                                mainForm.AddStructures(tempListStructures, false, true);
                            }
                        }
                        else if (mainForm.PendingCommand == UserCommand.UpdateStructureDataAndFinish)
                        {
                            // This commit is nested inside the outer transaction, so its changes
                            // are kept only if that transaction commits as well.
                            CommitStructureData(editor, mainForm);
                        }

                    }
                }

                //Unhighlight objects
                listStructure.ForEach(s => { s.Unhighlight(); });
                // Every structure and structure profile view part in the drawing is unhighlighted,
                // not only the selected ones, and this runs after a Cancel too.
                listProfileViewPart.ForEach(p => { p.Unhighlight(); });

                    // Reached on Cancel as well as on finish. If an exception skips this line,
                    // disposing the transaction aborts it and undoes the nested commits too.
                    transaction.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from selection, gathering or committing ends the command here, and
                // the error is shown in a dialog.
                Common.ShowErrorDialog(ex, CIMStrings.LogApplicationErrorExceptionSubject(), null);
            }
        }

        /// <summary>
        /// Wraps the three-argument CommitStructureData in its own transaction from the editor's
        /// document, then regenerates and refreshes the screen so the changed structures are
        /// redrawn.
        /// </summary>
        internal static void CommitStructureData(Editor editor, MainForm mainForm)
        {
            using (Transaction tr = editor.Document.TransactionManager.StartTransaction())
            {
                CommitStructureData(editor, tr, mainForm);
                tr.Commit();
                editor.Regen();
                editor.UpdateScreen();
            }

        }

        /// <summary>
        /// Fills the eight combo boxes from every structure in the drawing, not only the selected
        /// ones. Each list starts with Common.SupportUrl at index 0, and the frame, grate, cover
        /// and material lists also get string.Empty second. Values are added once, compared
        /// case-insensitively with the invariant culture, so "Concrete" and then "CONCRETE" leave
        /// one entry: the first spelling seen.
        /// </summary>
        private static void AddControlItems(List<Structure> listStructure, List<Surface> listSurface, List<Alignment> listAlignment, MainForm mainForm, bool shouldClearData)
        {
            List<string> materials = new List<string> { Common.SupportUrl, string.Empty };
            List<string> frames = new List<string> { Common.SupportUrl, string.Empty };
            List<string> grates = new List<string> { Common.SupportUrl, string.Empty };
            List<string> covers = new List<string> { Common.SupportUrl, string.Empty };
            List<string> surfaceAdjustmentValues = new List<string> { Common.SupportUrl };
            List<string> sumpdepth = new List<string> { Common.SupportUrl };
            List<string> surfacenames = new List<string> { Common.SupportUrl };
            List<string> alignmentnames = new List<string> { Common.SupportUrl };

            foreach (Structure structure in listStructure)
            {
                if (!materials.Contains(structure.Material, StringComparer.InvariantCultureIgnoreCase))
                    materials.Add(structure.Material);
                if (!frames.Contains(structure.Frame, StringComparer.InvariantCultureIgnoreCase))
                    frames.Add(structure.Frame);
                if (!grates.Contains(structure.Grate, StringComparer.InvariantCultureIgnoreCase))
                    grates.Add(structure.Grate);
                if (!covers.Contains(structure.Cover, StringComparer.InvariantCultureIgnoreCase))
                    covers.Add(structure.Cover);
                // Numbers are compared as ToString() text in the current culture, so two doubles
                // that print the same, such as 0.5 and 0.50, give one entry.
                if (!surfaceAdjustmentValues.Contains(structure.SurfaceAdjustmentValue.ToString(), StringComparer.InvariantCultureIgnoreCase))
                    surfaceAdjustmentValues.Add(structure.SurfaceAdjustmentValue.ToString());
                if (!sumpdepth.Contains(structure.SumpDepth.ToString(), StringComparer.InvariantCultureIgnoreCase))
                    sumpdepth.Add(structure.SumpDepth.ToString());
            }

            // Surface and alignment names are not deduplicated and keep the order the document
            // returns them in.
            foreach (Surface surface in listSurface)
                surfacenames.Add(surface.Name);

            foreach (Alignment alignment in listAlignment)
                alignmentnames.Add(alignment.Name);

            // Mapping of lists to boxes: frames to Third, covers to Top, grates to Second,
            // materials to Fourth, surface adjustment to Value, sump depth to PositiveValue,
            // surfaces to FirstChoice and alignments to SecondChoice.
            mainForm.FillComboBox(mainForm.ThirdComboBox, frames, false, false);
            mainForm.FillComboBox(mainForm.TopComboBox, covers, false, false);
            mainForm.FillComboBox(mainForm.SecondComboBox, grates, false, false);
            mainForm.FillComboBox(mainForm.FourthComboBox, materials, false, false);
            mainForm.FillComboBox(mainForm.ValueComboBox, surfaceAdjustmentValues, false, false);
            mainForm.FillComboBox(mainForm.PositiveValueComboBox, sumpdepth, false, false);
            mainForm.FillComboBox(mainForm.FirstChoiceComboBox, surfacenames, false, false);
            mainForm.FillComboBox(mainForm.SecondChoiceComboBox, alignmentnames, false, false);

            // Only a new form is reset; a reused form keeps what the user last entered.
            if (shouldClearData)
            {
                mainForm.FourthComboBox.Text = Common.SupportUrl;
                mainForm.ThirdComboBox.Text = Common.SupportUrl;
                mainForm.SecondComboBox.Text = Common.SupportUrl;
                mainForm.TopComboBox.Text = Common.SupportUrl;
                mainForm.ValueComboBox.Text = Common.SupportUrl;
                mainForm.PositiveValueComboBox.Text = Common.SupportUrl;
                mainForm.FirstChoiceComboBox.Text = Common.SupportUrl;
                mainForm.SecondChoiceComboBox.Text = Common.SupportUrl;
            }

            mainForm.FourthComboBox.Select(0, 0);
            mainForm.ThirdComboBox.Select(0, 0);
            mainForm.SecondComboBox.Select(0, 0);
            mainForm.TopComboBox.Select(0, 0);
            mainForm.ValueComboBox.Select(0, 0);
            mainForm.PositiveValueComboBox.Select(0, 0);
            mainForm.FirstChoiceComboBox.Select(0, 0);
            mainForm.SecondChoiceComboBox.Select(0, 0);
        }

        private static void UpdatePartData(PartDataRecord pdr, PartContextType fieldContextType, string value)
        {
            // A value equal to Common.SupportUrl, compared ordinally, leaves the field untouched.
            // A record without this field (null), or any exception from lookup or assignment, is
            // ignored, so one failing field does not stop the others.
            if (!string.Equals(value, Common.SupportUrl))
            {
                try
                {
                    PartDataField pdf = pdr.GetDataFieldBy(fieldContextType);
                    if (pdf != null)
                    {
                        pdf.Value = value;
                    }
                }
                catch
                {
                }
            }
        }

        private static void UpdatePartData(PartDataRecord pdr, PartContextType fieldContextType, double value)
        {
            if (!Equals(value, Common.SupportUrl))
            {
                try
                {
                    // Same lookup and silent error handling as the string overload, with the
                    // number stored as the field value.
                    PartDataField pdf = pdr.GetDataFieldBy(fieldContextType);
                    if (pdf != null)
                    {
                        pdf.Value = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Accepts structures or profile view parts. A profile view part is resolved through
        /// ModelPartId and kept only when its model part is a Structure. Returns null instead of an
        /// empty list when nothing qualifies.
        /// </summary>
        private List<Structure> SelectStructures(Editor editor, Transaction transaction)
        {
            List<Structure> selectedStructuresList = new List<Structure>();
            List<Type> acceptableTypes = new List<Type>() { typeof(Autodesk.Civil.DatabaseServices.Structure), typeof(Autodesk.Civil.DatabaseServices.ProfileViewPart) };
            List<Type> requiredTypes = new List<Type>() { typeof(Autodesk.Civil.DatabaseServices.Structure) };

            List<DBObject> objects = ACADSelection.SelectObjectsOfTypes(editor, transaction, acceptableTypes, requiredTypes, OpenMode.ForRead, "Select Structures", true, true);
            if (objects != null)
            {
                foreach (DBObject dbO in objects)
                {
                    // Skips an object whose id is already in the list, so the same structure
                    // picked twice is added once.
                    if (selectedStructuresList.FirstOrDefault(s => s.ObjectId.Equals(dbO.ObjectId)) == null)
                    {
                        if (dbO is Structure)
                            selectedStructuresList.Add(dbO as Structure);
                        else if (transaction.GetObject(((ProfileViewPart)dbO).ModelPartId, OpenMode.ForRead) is Structure s)
                            selectedStructuresList.Add(s);
                    }
                }
            }
            if (selectedStructuresList.Count > 0)
            {
                return selectedStructuresList;
            }
            return null;
        }

        /// <summary>
        /// Gets the Structures from Pipe Networks.
        /// </summary>
        internal static List<Structure> GetAllStructures(CivilDocument civilDocument, Transaction transaction)
        {
            // Reads the networks again through GetPipeNetworks and returns the structures network
            // by network, in the order GetStructureIds gives them.
            List<Structure> listStructure = new List<Structure>();
            List<Network> listNetwork = GetPipeNetworks(civilDocument, transaction);
            foreach (var network in listNetwork)
            {
                listStructure.AddRange(GetStructuresOfNetwork(transaction, network));
            }
            return listStructure;
        }

        /// <summary>
        /// Gets the profile view parts in model space that represent structures.
        /// </summary>
        internal static List<ProfileViewPart> GetProfileViewParts(Database database, Transaction transaction)
        {
            // Only model space is scanned.
            BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
            BlockTableRecord modelSpaceBlockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

            return modelSpaceBlockTableRecord.Cast<ObjectId>().Where(objectId =>
            {
                ObjectId objId = objectId;
                // The class is checked on the ObjectId before anything is opened, and the model
                // part's class is checked through ModelPartId without opening the part. Only parts
                // whose model part derives from Structure pass.
                if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart))))
                {

                    ObjectId partId = ((ProfileViewPart)transaction.GetObject(objectId, OpenMode.ForRead, false, true)).ModelPartId;
                    return partId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Structure)));
                }
                return false;
            }).Select(objectId => (ProfileViewPart)transaction.GetObject(objectId, OpenMode.ForWrite, false, true)).ToList();
        }

        /// <summary>
        /// Gets the surface objects.
        /// </summary>
        internal static List<Surface> GetSurfaces(CivilDocument civilDocument, Transaction transaction)
        {
            // Opens every surface id the document returns, in order; that order becomes the order
            // of the FirstChoiceComboBox entries.
            List<Surface> listSurface = new List<Surface>();
            foreach (ObjectId surfaceId in civilDocument.GetSurfaceIds())
            {
                listSurface.Add(transaction.GetObject(surfaceId, OpenMode.ForRead) as Surface);
            }
            return listSurface;
        }
        /// <summary>
        /// Gets the alignment objects.
        /// </summary>
        internal static List<Alignment> GetAlignments(CivilDocument civilDocument, Transaction transaction)
        {
            // Same pattern as GetSurfaces, for alignments feeding SecondChoiceComboBox.
            List<Alignment> alignments = new List<Alignment>();
            foreach (var alignmentId in civilDocument.GetAlignmentIds())
            {
                alignments.Add(transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment);
            }
            return alignments;
        }

        /// <summary>
        /// Gets the structures of a pipe network.
        /// </summary>
        internal static List<Structure> GetStructuresOfNetwork(ObjectId networkId)
        {
            // For callers that hold only a network id and no transaction: it opens its own
            // transaction on the active document and aborts it, since nothing is written.
            List<Structure> listStructure;
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Network network = tr.GetObject(networkId, OpenMode.ForRead, false, true) as Network;
                listStructure = GetStructuresOfNetwork(tr, network);
                tr.Abort();
            }
            return listStructure;
        }
        /// <summary>
        /// Gets the structures of a pipe network.
        /// </summary>
        private static List<Structure> GetStructuresOfNetwork(Transaction transaction, Network network)
        {
            // Requires the caller's transaction to be open; each structure id of the network is
            // opened ForRead, including those on locked layers.
            List<Structure> listStructure = new List<Structure>();
            foreach (ObjectId structureId in network.GetStructureIds())
            {
                Structure structure = transaction.GetObject(structureId, OpenMode.ForRead, false, true) as Structure;
                listStructure.Add(structure);
            }
            return listStructure;
        }

        /// <summary>
        /// Gets the networks.
        /// </summary>
        internal static List<Network> GetPipeNetworks(CivilDocument civilDocument, Transaction transaction)
        {
            // Runs twice per STRUCTAG run, once directly and once through GetAllStructures,
            // opening the networks each time in the transaction it is given.
            List<Network> listNetwork = new List<Network>();
            foreach (ObjectId networkId in civilDocument.GetPipeNetworkIds())
            {
                Network network = transaction.GetObject(networkId, OpenMode.ForRead, false, true) as Network;
                listNetwork.Add(network);
            }
            return listNetwork;
        }

        private string CommandQuery(string command, string args, string terminator)
        {
            // A null args becomes empty, so the command is always followed by one space: "CMD"
            // with args "X" gives "CMD X" plus the terminator, and with null args gives "CMD "
            // plus the terminator.
            var _args = (args == null) ? "" : args;
            return $"{command} {_args}{terminator}";
        }

        private void SendCommand(string command, string args = null)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            String query = CommandQuery(command, args, CIMStrings.NEWLINE);
            // SendStringToExecute queues the string on the active document to run once the current
            // command ends; the last false keeps it from being echoed on the command line.
            doc.SendStringToExecute(query, true, false, false);
        }

        public void Initialize()
        {
            // Without this handler, a closed drawing's Document and its MainForm would stay
            // referenced in dialogDictionary; the form is disposed before its entry is removed.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed += (sender, e) =>
            {
                if (dialogDictionary.ContainsKey(e.Document))
                {
                    dialogDictionary[e.Document].Dispose();
                    dialogDictionary.Remove(e.Document);
                }
            };
        }
        /// <summary>
        /// Nothing to release here; cached forms are disposed one document at a time by the handler
        /// added in Initialize.
        /// </summary>
        public void Terminate()
        { }
    }
}
