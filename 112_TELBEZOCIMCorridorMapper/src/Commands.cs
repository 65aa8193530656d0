/*
 * Registers the Civil 3D commands that set up and apply subassembly target mappings, and provides
 * the static helpers that the forms call. Each command checks the license first, reporting and
 * returning if that check throws. It then wraps its work in Common.StartCommand and
 * Common.EndCommand, and passes any exception to Common.ReportError. The selection helpers either
 * take the pick-first set or prompt with a type filter, expand picked assemblies into their
 * subassemblies, and return ids without duplicates. The remaining helpers rename subassemblies and
 * layers inside a document lock and one transaction, and list layer names that pass the current
 * layer filter and a named filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.CIM.CorridorMapper.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.LayerManager;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
namespace TELBEZO.CIM.CorridorMapper
{
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Holds the modeless dialog opened by CMAP_RENAME, so a later run of that command on this
        /// instance can close it before creating a new one.
        /// </summary>
        MapperRenameWizard currentRenameDialog;

        /// <summary>
        /// Windows API entry point in Shcore.dll that sets the process DPI awareness level. The int
        /// argument takes the values listed in DpiAwareness, and the int result is the call's
        /// HRESULT.
        /// </summary>
        [DllImport("Shcore.dll", EntryPoint = "SetProcessDpiAwareness")]
        private static extern int SetProcessDpiAwareness(int value);

        #region C3DCommands
        /// <summary>
        /// Runs the mapping setup wizard
        /// </summary>
        [CommandMethod("CMAP_SETUP", CommandFlags.UsePickSet | CommandFlags.Redraw), MethodImpl(MethodImplOptions.NoInlining)]
        public void C3DCommand_CMAP_SETUP()
        {
            // The license check has its own try block so a failure returns before StartCommand.
            // The finally block below, which calls EndCommand, is therefore only entered after
            // StartCommand.
            try
            {
                Common.CheckLicense();
            }
            catch (System.Exception eeeeec)
            {
                Common.ReportError(eeeeec, Extensions.GetString(0x53C), null);
                return;
            }
            try
            {
                Common.StartCommand();
                // Only a non-null assembly id opens the setup form; otherwise the command ends
                // quietly.
                ObjectId result = DrawingSource.SelectAssembly();
                if (result != ObjectId.Null)
                {
                    ShowSetupForm(DrawingSource.GetAssemblyName(result));
                }
            }
            catch (System.Exception eeeeeg)
            {
                Common.ReportError(eeeeeg, Extensions.GetString(0x574), null);
            }
            finally
            {
                // Runs on success and on error alike, so every StartCommand reached is matched by
                // EndCommand.
                Common.EndCommand();
            }
        }
        /// <summary>
        /// Applies the stored target mapping to a picked assembly. If nothing needs mapping or no
        /// mapping is stored, it offers the setup form instead.
        /// </summary>
        [CommandMethod("CMAP_AUTO", CommandFlags.UsePickSet), MethodImpl(MethodImplOptions.NoInlining)]
        public void C3DCommand_CMAP_AUTO()
        {
            try
            {
                Common.CheckLicense();
            }
            catch (System.Exception eeeeoi)
            {
                Common.ReportError(eeeeoi, Extensions.GetString(0x53C), null);
                return;
            }
            try
            {
                Common.StartCommand();
                ObjectId result = DrawingSource.SelectAssembly();
                if (result != ObjectId.Null)
                {
                    // Loads all stored mapping data, builds a lookup keyed by the assembly id's
                    // string form, and takes the entry for the picked assembly.
                    MappingData mappingData = DrawingSource.ToAssemblyLookup(DrawingSource.LoadMappingData())[result.ToString()];
                    if (mappingData != null)
                    {
                        // Refreshes the stored target data against the drawing before anything is
                        // counted, so the counts reflect the current drawing.
                        mappingData.TargetData = DrawingSource.UpdateTargetData(mappingData.TargetData);
                        List<System.Type> TargetingTypes = TargetMapping.GetTargetingTypes(mappingData);
                        MapTargetsForm mtf = new MapTargetsForm();
                        int MissingTargets;
                        int MissingDepth;
                        int TargetRequestsMissing = 0;
                        // Produces three counts: missing targets, missing depth, and missing
                        // target requests. The last is initialised to zero but is overwritten as
                        // an out argument.
                        TargetMapping.CountMissing(mappingData, TargetingTypes, out MissingTargets, out MissingDepth, out TargetRequestsMissing);
                        // When all three counts are zero there is nothing to map, so the user is
                        // only asked whether to open the setup form.
                        if ((MissingTargets == 0) && (MissingDepth == 0) && (TargetRequestsMissing == 0))
                        {
                            PromptSetupForm(DrawingSource.GetAssemblyName(result));
                        }
                        else

                        {
                            // The dialog shows the counts, and mapping runs only when it returns
                            // Yes. MapTargets receives a freshly loaded copy of all mapping data,
                            // not the lookup built above.
                            mtf.SetMissingCounts(MissingTargets, MissingDepth, TargetRequestsMissing);
                            if (mtf.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                                TargetMapping.MapTargets(mappingData, mappingData.IncludeXrefs, TargetingTypes, DrawingSource.LoadMappingData());
                            else
                            {
                                // Any answer other than Yes leaves the drawing unchanged; the
                                // finally block still calls EndCommand.
                                return;
                            }
                        }
                    }
                    else
                    {
                        // No mapping is stored for this assembly, so the user is offered the setup
                        // form.
                        PromptSetupForm(DrawingSource.GetAssemblyName(result));
                    }
                }
            }
            catch (System.Exception eeeeac)
            {
                Common.ReportError(eeeeac, Extensions.GetString(0x5AE), null);
            }
            finally
            {
                Common.EndCommand();
            }
        }
        /// <summary>
        /// Collects subassemblies, with picked assemblies expanded into their subassemblies, and
        /// opens the wizard only when at least one id was returned.
        /// </summary>
        [CommandMethod("CMAP_LFS", CommandFlags.UsePickSet), MethodImpl(MethodImplOptions.NoInlining)]
        public void C3DCommand_CMAP_LFS()
        {
            try
            {
                Common.CheckLicense();
            }
            catch (System.Exception eeeeki)
            {
                Common.ReportError(eeeeki, Extensions.GetString(0x53C), null);
                return;
            }
            try
            {
                Common.StartCommand();
                List<ObjectId> selected = SelectAssembliesAndSubassemblies();
                if (selected.Count > 0)
                {
                    MapperLFSWizard wizard = new MapperLFSWizard();
                    wizard.SetData(selected);
                    wizard.ShowDialog();
                }
            }
            catch (System.Exception eeeeew)
            {
                Common.ReportError(eeeeew, Extensions.GetString(0x5DA), null);
            }
            finally
            {
                Common.EndCommand();
            }
        }
        /// <summary>
        /// Opens the rename wizard as a modeless dialog, so the command finishes while the dialog
        /// stays open.
        /// </summary>
        [CommandMethod("CMAP_RENAME", CommandFlags.UsePickSet), MethodImpl(MethodImplOptions.NoInlining)]
        public void C3DCommand_CMAP_RENAME()
        {
            try
            {
                Common.CheckLicense();
            }
            catch (System.Exception eeeeqk)
            {
                Common.ReportError(eeeeqk, Extensions.GetString(0x53C), null);
                return;
            }
            try
            {
                Common.StartCommand();
                // Closing the previous dialog first keeps at most one rename dialog referenced by
                // this instance.
                if (currentRenameDialog != null) currentRenameDialog.Close();
                currentRenameDialog = new MapperRenameWizard();
                currentRenameDialog.SetData();
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(currentRenameDialog);
                // The icon is set only after the dialog has been shown.
                currentRenameDialog.SetIcon();
            }
            catch (System.Exception eeeeak)
            {
                Common.ReportError(eeeeak, Extensions.GetString(0x630), null);
            }
            finally
            {
                Common.EndCommand();
            }
        }
        #endregion
        #region IExtensionApplication Members
        /// <summary>
        /// Nothing runs when the module loads; the commands are found through their CommandMethod
        /// attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Terminate()
        {
            Unload();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Unload()
        {
            // Called when the module is unloaded
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// The document that has focus in the drawing editor. This can be null when no drawing is
        /// open, which the private selection helper checks for.
        /// </summary>
        internal static Document ActiveDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            }
        }

        internal static CivilDocument ActiveCivilDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            }
        }

        /// <summary>
        /// Starts a transaction on the active document. Callers dispose it with using and call
        /// Commit to keep their changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Transaction StartTransaction()
        {
            return ActiveDocument.TransactionManager.StartTransaction();
        }

        /// <summary>
        /// Shows the setup form modally, so this call blocks until the form closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowSetupForm(string AssemblyName)
        {
            SetupForm setupForm = new SetupForm(AssemblyName);
            setupForm.ShowDialog();
        }

        //--prompt for setting subassembly targets
        [MethodImpl(MethodImplOptions.NoInlining)]
        void PromptSetupForm(string AssemblyName)
        {
            // Asks a yes/no question, and the setup form opens only on Yes.
            if (MessageBox.Show(Extensions.GetString(0x660), Extensions.GetString(0x6F4), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ShowSetupForm(AssemblyName);
            }
        }

        /// <summary>
        /// Queues "(command \"RE\")" strings for execution after the current command, based on the
        /// value of the system variable read under the name "RE". It returns false only when
        /// nothing was queued.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SendRegenCommands()
        {
            bool NetLoadException = true;
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var sysvar = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("RE");
            string cmd = string.Empty;
            if (sysvar.ToString().Length > 0)
            {
                // The variable's text is split on backslashes, and one expression is queued per
                // part. For example, a value "a\b\c" gives three parts, so three copies are joined
                // into one string.
                var regenCount = sysvar.ToString().Split('\\').Length;
                for (var i = 0; i < regenCount; i++)
                {
                    cmd += "(command \"RE\")";
                }
                // SendStringToExecute runs the string asynchronously. The arguments activate the
                // document, do not wrap up inactive documents, and echo the command.
                doc.SendStringToExecute(cmd, true, false, true);
            }
            else
            {
                // With an empty variable, one expression is queued only while the editor is not
                // quiescent; otherwise the flag becomes false.
                if (!doc.Editor.IsQuiescent)
                {
                    cmd = "(command \"RE\")";
                    doc.SendStringToExecute(cmd, true, false, true);
                }
                else
                {
                    NetLoadException = false;
                }
            }
            return NetLoadException;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FocusDrawingView()
        {
            // Moves keyboard focus to the drawing window. The selection helper calls it just
            // before prompting, so the prompt receives input.
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
        }
               
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteMessage(string Message)
        {
            var doc = ActiveDocument;
            var ed = doc.Editor;
            ed.WriteMessage(Message);
        }

        /// <summary>
        /// Builds a DXF selection filter: an operator entry, one DxfCode.Start entry per type's DXF
        /// class name, then a closing operator entry. For example, Subassembly and Assembly give
        /// four typed values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SelectionFilter CreateSelectionFilter(System.Type[] types)
        {
            var tvs = new List<TypedValue>
            {
                new TypedValue((int) DxfCode.Operator, Extensions.GetString(0x734))
            };
            foreach (var type in types)
            {
                tvs.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(type).DxfName));
            }
            tvs.Add(new TypedValue((int)DxfCode.Operator, Extensions.GetString(0x73E)));
            return new SelectionFilter(tvs.ToArray());
        }

        /// <summary>
        /// Core selection routine. Picked assemblies are allowed and expanded only when
        /// forceAssemblies is true and singleOnly is false; otherwise only subassembly ids are
        /// kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<ObjectId> SelectAssembliesAndSubassemblies(bool forceAssemblies, bool singleOnly)
        {
            var returnedIds = new List<ObjectId>();

            var selectTypes = new List<Type>
            {
                typeof (Subassembly)
            };

            // For example, (true, false) allows assemblies, while (false, true) and (true, true)
            // limit the selection to subassemblies.
            var allowAssContainer = forceAssemblies && !singleOnly;
            if (allowAssContainer)
                selectTypes.Add(typeof(Assembly));

            // The runtime class of Subassembly, used to tell picked subassemblies apart from other
            // picked objects.
            var sassemblyClass = RXObject.GetClass(typeof(Subassembly));

            if (ActiveDocument != null)
            {
                Editor ed = ActiveDocument.Editor;
                try
                {
                    // An Error status here is treated as having no pick-first set, so the user is
                    // prompted with the type filter.
                    PromptSelectionResult selRes = ed.SelectImplied();
                    if (selRes.Status == PromptStatus.Error)
                    {
                        var setsel = new PromptSelectionOptions();
                        // The prompt text depends on whether assemblies are allowed and, if not,
                        // on whether a single pick is requested.
                        if (!allowAssContainer)
                            setsel.MessageForAdding = string.Format(Extensions.GetString(0x748), singleOnly ? Extensions.GetString(0x782) : Extensions.GetString(0x778));
                        else
                            setsel.MessageForAdding = Extensions.GetString(0x788);

                        var soci = CreateSelectionFilter(selectTypes.ToArray());
                        FocusDrawingView();
                        // With SingleOnly, the prompt ends after one pick.
                        setsel.SingleOnly = singleOnly;

                        selRes = ed.GetSelection(setsel, soci);
                    }
                    else
                    {
                        // A pick-first set is used as it is and then cleared, so it is not reused.
                        // The type filter applies only to the prompt, so such a set may contain
                        // other objects.
                        ed.SetImpliedSelection(new ObjectId[0]);
                    }

                    if (selRes.Status == PromptStatus.OK)
                    {
                        using (Transaction t = StartTransaction())
                        {
                            foreach (var id in selRes.Value.GetObjectIds())
                            {
                                if (id.ObjectClass.Equals(sassemblyClass))
                                {
                                    // Duplicates are skipped, so a subassembly picked directly and
                                    // also reached through its assembly appears once.
                                    if (returnedIds.Contains(id)) continue;
                                    returnedIds.Add(id);

                                    // In single mode, the first subassembly ends the loop.
                                    if (singleOnly) break;
                                }
                                else
                                {
                                    // Objects other than subassemblies are expanded only when
                                    // assemblies are allowed; otherwise they are ignored.
                                    if (allowAssContainer)
                                    {
                                        using (Assembly selectedAssembly = t.GetObject(id, OpenMode.ForRead) as Assembly)
                                        {
                                            var subs = ActiveCivilDocument.SubassemblyCollection;

                                            // Scans the whole subassembly collection and adds each
                                            // subassembly whose AssemblyId equals the picked id.
                                            foreach (ObjectId subId in subs)
                                            {
                                                using (Subassembly subassembly = t.GetObject(subId, OpenMode.ForRead) as Subassembly)
                                                {
                                                    if (subassembly.AssemblyId.Equals(id) && !returnedIds.Contains(subId))
                                                        returnedIds.Add(subId);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            // Nothing was changed; committing simply ends the read-only
                            // transaction.
                            t.Commit();
                        }
                    }
                    // A cancelled selection returns an empty list. Any other status apart from OK
                    // also returns an empty list, because nothing was added.
                    if (selRes.Status == PromptStatus.Cancel)
                    {
                        returnedIds.Clear();
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors are written to the command line and give an empty list instead of
                    // propagating.
                    ed.WriteMessage(ex.Message);
                    returnedIds.Clear();
                }
            }
            return returnedIds;
        }

        /// <summary>
        /// Returns true if any assembly has a group named groupName that contains a subassembly
        /// named subassemblyName. Both comparisons are exact and case-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool SubassemblyInGroup(string groupName, string subassemblyName)
        {
            bool found = false;
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            using (Transaction tr = StartTransaction())
            {
                foreach (ObjectId assemblyId in civilDoc.AssemblyCollection)
                {
                    // Once a match is found, the remaining assemblies and groups are skipped
                    // through continue.
                    if (found) continue;
                    using (Assembly assembly = tr.GetObject(assemblyId, OpenMode.ForRead) as Assembly)
                    {
                        foreach (AssemblyGroup group in assembly.Groups)
                        {
                            if (found || group.Name != groupName) continue;
                            foreach (ObjectId subId in group.GetSubassemblyIds())
                            {
                                using (Subassembly sub = tr.GetObject(subId, OpenMode.ForRead) as Subassembly)
                                {
                                    if (sub.Name == subassemblyName)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return found;
        }

        /// <summary>
        /// Renames every target entry whose subassembly name equals oldName and whose assembly name
        /// equals assemblyName. Several matching entries are all renamed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RenameTargetSubassembly(string assemblyName, string oldName, string newName, ref MappingData mappingData)
        {
            foreach (SubassemblyTargetData targetData in mappingData.TargetData)
            {
                if (targetData.SubassemblyName == oldName && targetData.AssemblyName == assemblyName)
                    targetData.SubassemblyName = newName;
            }
        }

        /// <summary>
        /// Clears the pick-first set first, so the inner call does not reuse it. It then selects
        /// with assemblies allowed and several picks permitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ObjectId> SelectAssembliesAndSubassemblies()
        {
            var returnedIds = new List<ObjectId>();

            var doc = ActiveDocument;
            doc.Editor.SetImpliedSelection(new ObjectId[0]);

            returnedIds = SelectAssembliesAndSubassemblies(true, false);

            return returnedIds;
        }

        /// <summary>
        /// Selects subassemblies only, with the active document locked for the duration of the
        /// selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<ObjectId> SelectSubassemblies(bool singleOnly)
        {
            List<ObjectId> AllSelected = new List<ObjectId>();
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                AllSelected = SelectAssembliesAndSubassemblies(false, singleOnly);
            }
            return AllSelected;
        }

        /// <summary>
        /// Appends every subassembly whose AssemblyId equals SubId to the list. The objects belong
        /// to tr and are usable only while it stays open. A null or disposed transaction adds
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CollectAssemblySubassemblies(ObjectId SubId, Transaction tr, ref List<Subassembly> SubassemblyList)
        {
            if (tr == null || tr.IsDisposed) return;
            var aIDs = ActiveCivilDocument.SubassemblyCollection;
            foreach (ObjectId ObId in aIDs)
            {
                var ss = tr.GetObject(ObId, OpenMode.ForRead) as Subassembly;
                if (ss.AssemblyId == SubId)
                    SubassemblyList.Add(ss);
            }
        }

        /// <summary>
        /// Returns trimmed subassembly names without duplicates, in order of first appearance. For
        /// example, "Lane " and "Lane" give a single "Lane".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetSubassemblyNames(List<ObjectId> ids)
        {
            var SubIds = new List<string>();
            using (Transaction tr = StartTransaction())
            {
                foreach (ObjectId id in ids)
                {
                    Subassembly sub = tr.GetObject(id, OpenMode.ForRead) as Subassembly;
                    if (!SubIds.Contains(sub.Name.Trim()))
                        SubIds.Add(sub.Name.Trim());
                }
                tr.Commit();
            }
            return SubIds;
        }

        /// <summary>
        /// A null list counts as zero ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountIds(List<ObjectId> idlist)
        {
            int NewCount = 0;

            if (idlist != null)
            {
                NewCount = idlist.Count;
            }
            return NewCount;
        }

        /// <summary>
        /// Renames the layer called LNew to the trimmed name of the subassembly identified by
        /// layId. If a layer with that name already exists, it throws instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RenameLayerToSubassembly(string LNew, ObjectId layId)
        {
            using (ActiveDocument.LockDocument())
            {
                using (Transaction tr = StartTransaction())
                {
                    try
                    {
                        // Starts as LNew and is replaced by the subassembly's trimmed name.
                        string LNameNew = LNew;
                        using (Subassembly subass = tr.GetObject(layId, OpenMode.ForRead) as Subassembly)
                            LNameNew = subass.Name.Trim();

                        LayerTable lt = tr.GetObject(ActiveDocument.Database.LayerTableId, OpenMode.ForWrite) as LayerTable;
                        LayerTableRecord ltr = null;
                        if (!lt.Has(LNameNew))
                        {
                            foreach (ObjectId ob in lt)
                            {
                                ltr = tr.GetObject(ob, OpenMode.ForWrite) as LayerTableRecord;
                                // Only a layer whose name exactly equals LNew is renamed. If no
                                // layer matches, nothing changes, but the transaction is still
                                // committed.
                                if (ltr.Name == LNew)
                                {
                                    try
                                    {
                                        ltr.Name = LNameNew;
                                        break;
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // The failure message comes from GetErrorMessage on the
                                        // current layer name; when that is empty, the original
                                        // exception text is used.
                                        string Message = GetErrorMessage(ltr.Name);
                                        if (Message == "") Message = ex.Message;
                                        throw new System.Exception(Message);
                                    }
                                }
                            }
                        }
                        else
                            throw new System.Exception(Extensions.GetString(0x868));
                        // Commit is reached only without an exception, so a thrown error leaves
                        // the transaction uncommitted and the layer table unchanged.
                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Gives every selected subassembly the same name in one transaction, so an exception
        /// before Commit leaves none of them renamed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RenameSubassemblies(List<ObjectId> selected, string text)
        {
            using (ActiveDocument.LockDocument())
            {
                using (Transaction tr = StartTransaction())
                {
                    foreach (ObjectId id in selected)
                    {
                        Subassembly subass = tr.GetObject(id, OpenMode.ForWrite) as Subassembly;
                        subass.Name = text;
                    }
                    tr.Commit();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetErrorMessage(string sel) //--personalized error messages
        {
            // An empty result means no specific message applies, and the caller falls back to the
            // exception text.
            string ErrorMessage = "";
            if (sel == "Not a valid layer name!")
            {
                ErrorMessage = Extensions.GetString(0x8A6);
            }
            else
            {
                // Any one of these characters in the name selects the second message. For example,
                // "A|B" matches on '|'.
                var invalidChars = new char[] { '<', '>', '/', ',', '=', '`', '"', ':', '|', ';', '*', '?', '\\' };
                for (int i = 0; i < invalidChars.Length; i++)
                {
                    if (sel.Contains(invalidChars[i]))
                    {
                        ErrorMessage = Extensions.GetString(0x980);
                        break;
                    }
                }
            }
            return ErrorMessage;
        }

        /// <summary>
        /// Lists layer names under the current layer filter, also applying the filter returned by
        /// FindDeselectedFilter, inside a document lock and one transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetLayerNames()
        {
            var layerList = new List<string>();
            using (ActiveDocument.LockDocument())
            using (Transaction wGP = StartTransaction())
            {
                layerList = GetLayerNames(wGP, ActiveDocument.Database.LayerFilters.Current, false);
                wGP.Commit();
            }
            return layerList;
        }

        /// <summary>
        /// creates a list of all layers for the document limited to the current layer filter - designed to start from a transaction, which is the first paramater
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<string> GetLayerNames(Transaction wGP, LayerFilter layerFilter, bool ignoreCurrent = false)
        {
            var layerList = new List<string>();

            var lays = wGP.GetObject(ActiveDocument.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
            LayerTableRecord ltr = null;
            // Looked up once before the loop. A null result means that filter is not applied.
            var dsFilter = FindDeselectedFilter();
            foreach (ObjectId ob in lays)
            {
                ltr = wGP.GetObject(ob, OpenMode.ForRead) as LayerTableRecord;
                // A null layerFilter admits every layer. With ignoreCurrent true only layerFilter
                // applies; otherwise a layer must also pass the filter from FindDeselectedFilter.
                if (layerFilter == null || layerFilter.Filter(ltr))
                {
                    if (ignoreCurrent)
                        layerList.Add(ltr.Name);
                    else
                    {
                        if (dsFilter == null || dsFilter.Filter(ltr))
                            layerList.Add(ltr.Name);
                    }
                }
            }
            return layerList;
        }

        /// <summary>
        /// Searches only the root's direct nested filters by name. The last match wins, and null is
        /// returned when none matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LayerFilter FindDeselectedFilter()
        {
            LayerFilter deSelected = null;
            var tree = ActiveDocument.Database.LayerFilters;
            foreach (LayerFilter layerFilter in tree.Root.NestedFilters)
            {
                if (layerFilter.Name == Extensions.GetString(0xA0A))
                {
                    deSelected = layerFilter;
                }
            }
            return deSelected;
        }
        #endregion

        /// <summary>
        /// Values passed to SetProcessDpiAwareness: no awareness, system-wide awareness, and
        /// per-monitor awareness.
        /// </summary>
        private enum DpiAwareness : int
        {
            None = 0,
            SystemAware = 1,
            PerMonitorAware = 2,
        }
    }
}
