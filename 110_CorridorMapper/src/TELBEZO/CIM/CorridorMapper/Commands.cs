/*
 * Provides the Civil 3D commands that store, load and apply a corridor target mapping. Each stored
 * entry ties a subassembly in an assembly group, plus a target type, to a drawing layer.
 * CMAP_SETUP and CMAP_LFS open forms and CMAP_RENAME opens a modeless wizard. CMAP_AUTO picks a
 * corridor, loads its entry from the drawing's custom summary properties with LoadMapping, counts
 * candidate objects with CountTargetsByType and, after the user confirms, runs ApplyMapping.
 * ApplyMapping finds candidates by object type and layer through SelectByTypesAndLayer, can keep
 * only those on the subassembly's side of the baseline, writes them as subassembly targets,
 * applies requested renames, rebuilds the corridor and saves the updated entry. Drawing access
 * goes through short transactions from StartTransaction2, and helpers such as GetLayerNames and
 * SetSubassemblyNames take a document lock themselves.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;

// AutoCAD Entities
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.LayerManager;

// AutoCAD General
using Autodesk.AutoCAD.ApplicationServices;

// Custom DialogResult
using TELBEZO.Util.CommonDialogs;

// Autodesk Civil 3D
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.CorridorMapper.Forms;

[assembly: ExtensionApplication(typeof(TELBEZO.CIM.CorridorMapper.Commands))]

namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// AutoCAD commands object
    /// All public methods that use the provided annotations 
    /// are accessible as commands in AutoCAD
    /// </summary>
    public partial class Commands : IExtensionApplication
    {
        /// <summary>
        /// Holds the rename wizard shown by CMAP_RENAME so that a later run of that command on this
        /// instance can close it before opening a new one. It stays null until the command first
        /// runs.
        /// </summary>
        private MapperRenameWizard renameWizard;

        /// <summary>
        /// Get the current AutoCAD Active Document
        /// </summary>
        /// <returns>Currently active Document</returns>
        internal static Document GetActiveDocument()
        {
            // Returns the MDI-active drawing, which is null when no drawing is open.
            // SelectSubassemblies checks for that before use; most other helpers here assume a
            // drawing is open.
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        }

        /// <summary>
        /// Get the current Civil 3D Active Document
        /// </summary>
        /// <returns>CivilDocument</returns>
        internal static CivilDocument GetActiveCivilDocument()
        {
            // Civil 3D's view of the active drawing, used for its corridor, assembly and
            // subassembly collections.
            return CivilApplication.ActiveDocument;
        }

        /// <summary>
        /// This is the setup command that shows the setup wizard window
        /// to map a corridor.
        /// </summary>
        [CommandMethod("CMAP_SETUP", CommandFlags.UsePickSet)]
        public void C3DCommand_CMAP_SETUP()
        {
            //Check if entity licensing is available, if not then we need to write an entry to the log
            try
            {
                // Usage is registered before any work. If registration throws, the exception is
                // logged with the license error text and the command ends without opening
                // anything. Every command in this class opens with this same guard.
                TELBEZO.CIM.AppLicensingUtils.Common.RegisterUsage();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorLicense, null);
                return;
            }

            //Run the setup command
            try
            {
                // CMAP_SETUP passes an empty package name, while handleEmptyPackage passes the
                // chosen corridor's name.
                runSetupCommand(string.Empty);
            }
            catch (System.Exception ex)
            {
                // Any failure inside the setup form is logged rather than shown, so the command
                // returns quietly.
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorSetup, null);
            }
        }

        /// <summary>
        /// Collects every corridor name in the drawing and shows SetupForm modally with them and
        /// the given package name. Control returns only after the form closes.
        /// </summary>
        private void runSetupCommand(string packageName)
        {
            // Open up the setup form.
            List<string> corridors = getCorridorList();
            SetupForm dialog = new SetupForm(corridors, packageName);
            dialog.ShowDialog();
        }

        /// <summary>
        /// This is the corridor mapper automatic command that will take mapping data in the
        /// corridor and will try to map target to all the subassemblies in the corridor. 
        /// </summary>
        [CommandMethod("CMAP_AUTO", CommandFlags.UsePickSet)]
        public void C3DCommand_CMAP_AUTO()
        {
            //Check if entity licensing is available, if not then we need to write an entry to the log
            try
            {
                // Licensing guard as in CMAP_SETUP; a failure ends the command before any corridor
                // is picked.
                TELBEZO.CIM.AppLicensingUtils.Common.RegisterUsage();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorLicense, null);
                return;
            }

            //Run the mapping command
            try
            {
                // Get the corridor to map.
                ObjectId cObjId = pickCorridorForMapping();

                // A null id means no corridor was picked or preselected, so the command ends
                // without any message.
                if (cObjId != ObjectId.Null)
                {
                    // LoadMapping returns null when the drawing holds no entry for this corridor
                    // or when reading the entry fails. Both cases lead to the offer to create a
                    // package.
                    MappingData mappingData = LoadMapping(cObjId);

                    if (mappingData != null)
                    {
                        //Create the main form
                        MainForm dialog = new MainForm();

                        //Get the targetCounts
                        int surfaceTargets;
                        int widthOffsetTargets;
                        int slopeElevationTargets;
                        // These are numbers of candidate drawing objects found on each target's
                        // layer, not numbers of target entries. They therefore come from live
                        // selections of the drawing.
                        CountTargetsByType(mappingData, out surfaceTargets, out widthOffsetTargets, out slopeElevationTargets);

                        // An entry whose layers currently hold no candidate objects is handled
                        // like a missing entry: the user is offered the setup form for this
                        // corridor.
                        if (surfaceTargets == 0 && widthOffsetTargets == 0 && slopeElevationTargets == 0)
                        {
                            string corridorName = getCorridorName(cObjId);
                            
                            handleEmptyPackage(corridorName);
                        }
                        else
                        {
                            //Get changes counts
                            int subassemblyChanges;
                            int layerChanges;
                            // Rename counts include only targets whose layer is not the
                            // MapperStatics.none value; one target can add to both counts.
                            CountRenames(mappingData, out subassemblyChanges, out layerChanges);

                            //Set the information in the main form
                            dialog.ShowStatistics(surfaceTargets, widthOffsetTargets, slopeElevationTargets, subassemblyChanges, layerChanges);

                            // Mapping runs only when the statistics dialog returns Yes; any other
                            // result leaves the drawing unchanged.
                            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The same-side choice here comes from the user settings, while
                                // the counts shown above used the entry's IsDefault flag.
                                ApplyMapping(mappingData, Properties.Settings.Default.AssignSameSideTargets);
                            }
                        }
                        
                    }
                    else
                    {
                        // There is no stored entry, so the corridor name is read in order to open
                        // the setup form for that corridor.
                        string corridorName = getCorridorName(cObjId);

                        handleEmptyPackage(corridorName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from picking, loading, counting or applying is logged with the
                // command error text instead of being shown.
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorCommand, null);
            }
        }

        /// <summary>
        /// Opens the corridor read-only in its own transaction only to read its name; the id is
        /// expected to refer to a corridor.
        /// </summary>
        private static string getCorridorName(ObjectId corridorId)
        {
            string corridorName = string.Empty;

            //Get the transaction
            using (Transaction adTransaction = StartTransaction2())
            {
                corridorName = (adTransaction.GetObject(corridorId, OpenMode.ForRead) as Corridor).Name;

                adTransaction.Commit();
            }

            return corridorName;
        }

        /// <summary>
        /// Lets the user pick assemblies and subassemblies and opens the wizard for them.
        /// </summary>
        [CommandMethod("CMAP_LFS", CommandFlags.UsePickSet)]
        public void C3DCommand_CMAP_LFS()
        {
            //Check if entity licensing is available, if not then we need to write an entry to the log
            try
            {
                TELBEZO.CIM.AppLicensingUtils.Common.RegisterUsage();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorLicense, null);
                return;
            }

            try
            {
                // The prompt accepts assemblies as well as subassemblies, and each picked assembly
                // is expanded into its subassemblies.
                List<ObjectId> selectedIds = SelectAssembliesAndSubassemblies();

                // An empty list means the user cancelled, picked nothing usable or the selection
                // failed, so no wizard opens.
                if (selectedIds.Count > 0)
                {
                    MapperLFSWizard wizard = new MapperLFSWizard();
                    // The wizard receives the ids before it is shown modally.
                    wizard.SetData(selectedIds);
                    wizard.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorLFSCommand, null);
            }
        }

        /// <summary>
        /// Shows the rename wizard as a modeless window, closing any earlier one.
        /// </summary>
        [CommandMethod("CMAP_RENAME", CommandFlags.UsePickSet)]
        public void C3DCommand_CMAP_RENAME()
        {
            //Check if entity licensing is available, if not then we need to write an entry to the log
            try
            {
                // Same licensing guard as the other commands.
                TELBEZO.CIM.AppLicensingUtils.Common.RegisterUsage();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorLicense, null);
                return;
            }

            try
            {
                // Only one rename wizard is kept per Commands instance: an earlier one is closed
                // before a new one replaces it in the field.
                if (renameWizard != null)
                {
                    renameWizard.Close();
                }

                renameWizard = new MapperRenameWizard();
                // Data is set before the modeless show and the icon after it. The command returns
                // while the wizard stays open.
                renameWizard.SetData();
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(renameWizard);
                renameWizard.SetIcon();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AppLicensingUtils.Common.WriteToLog(ex, MapperStatics.errorRenameCommand, null);
            }
        }

        /// <summary>
        /// Starts a transaction on the active document.
        /// </summary>
        internal static Transaction StartTransaction2()
        {
            // Each call starts a new transaction on the active drawing's transaction manager, and
            // callers dispose it through using. A transaction started while another is open nests
            // inside it.
            return GetActiveDocument().TransactionManager.StartTransaction();
        }

        private void handleEmptyPackage(string packageName)
        {
            // Asks a Yes/No question; only Yes opens the setup form, passing the corridor name as
            // the package name.
            if (System.Windows.Forms.MessageBox.Show(MapperStatics.messageCreateSchemaPackage, MapperStatics.caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                runSetupCommand(packageName);
            }
        }

        //Queue the setup command string on the command line
        internal static bool TryReissueCommand()
        {
            bool boolRetVal = true;

            // Returns true when command text was queued and false when nothing was sent.
            Document myDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            string docName = (string)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("DWGPREFIX");
            string docName2 = string.Empty;

            if (docName.Length > 0)
            {
                // The repeat count is the number of pieces DWGPREFIX splits into at backslashes. A
                // prefix holding three backslashes splits into four pieces, so the command text is
                // queued four times.
                int i = docName.Split(new char[] { '\\' }).Length;
                for (int j = 0; j < i; j++)
                {
                    docName2 += "mansetup\n";
                }
                // The true/false/true arguments activate the document, do not wrap the text for an
                // inactive document, and echo it on the command line.
                myDoc.SendStringToExecute(docName2, true, false, true);
            }
            else if (!myDoc.Editor.IsQuiescent)
            {
                // With an empty prefix the command is queued once, but only while the editor is
                // not quiescent. A quiescent editor makes the method return false.
                docName2 = "mansetup\n";
                myDoc.SendStringToExecute(docName2, true, false, true);
            }
            else
            {
                boolRetVal = false;
            }

            return boolRetVal;
        }

        /// <summary>
        /// Select a Corridor for running the mapper.
        /// </summary>
        /// <returns>Corridor Id.</returns>
        ObjectId pickCorridorForMapping()
        {
            //Default value
            ObjectId cObjId = ObjectId.Null;

            //Get the document editor
            Editor adDocEd = GetActiveDocument().Editor;

            try
            {
                // SelectImplied reads the pick set. An Error status is taken to mean there is
                // none, and the user is then prompted for a corridor instead.
                PromptSelectionResult impliedSelection = adDocEd.SelectImplied();

                //If there's no pre-selected object prompt the user for a corridor
                if (impliedSelection.Status == PromptStatus.Error) return PromptForCorridor();
                else
                {
                    // clear current amoeba selection here
                    adDocEd.SetImpliedSelection(new ObjectId[0]);

                    // The pick set is cleared first. Only an OK status is then scanned, and the
                    // first corridor among the picked objects wins, so other selected objects are
                    // ignored. When the pick set holds no corridor, the result stays null.
                    if (impliedSelection.Status == PromptStatus.OK)
                    {
                        ObjectId[] objIds = impliedSelection.Value.GetObjectIds();

                        RXClass cClass = RXObject.GetClass(typeof(Corridor));

                        foreach (ObjectId objId in objIds)
                        {
                            // Each id's RXClass is compared with the Corridor class, so no object
                            // needs to be opened.
                            if (objId.ObjectClass.Equals(cClass))
                            {
                                cObjId = objId;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are only echoed on the command line, and the caller then receives the
                // null id.
                adDocEd.WriteMessage(ex.Message);
            }

            return cObjId;
        }

        /// <summary>
        /// Returns distinct subassembly ids chosen by the user. With fFilterUnique true and
        /// bSingleOnly false, assemblies may be picked too, and each one adds every drawing
        /// subassembly whose AssemblyId is that assembly. bSingleOnly stops after the first
        /// subassembly. A cancel or an exception yields an empty list.
        /// </summary>
        private static List<ObjectId> SelectSubassemblies(bool fFilterUnique, bool bSingleOnly)
        {
            //Create the list to store all the ids
            List<ObjectId> idsToReturn = new List<ObjectId>();

            //Types that can be selected
            List<Type> lstClasses = new List<Type> { typeof(Subassembly) };

            // Assemblies are offered only in multi-selection mode. The pair (true, false) allows
            // them; any call with bSingleOnly true or fFilterUnique false does not.
            bool allowAssemblies = fFilterUnique && !bSingleOnly;
            if (allowAssemblies)
            {
                lstClasses.Add(typeof(Autodesk.Civil.DatabaseServices.Assembly));
            }
                

            // Used to test picked ids by class without opening them.
            RXClass rxClass = RXObject.GetClass(typeof(Subassembly));

            //Get the editor
            if (GetActiveDocument() != null)
            {
                Editor adDocEd = GetActiveDocument().Editor;

                try
                {
                    PromptSelectionResult psr = adDocEd.SelectImplied();

                    // When there is no pick set, the user is prompted with a filter that admits
                    // only the allowed classes.
                    if (psr.Status == PromptStatus.Error)
                    {
                        PromptSelectionOptions options = new PromptSelectionOptions();

                        if (!allowAssemblies)
                        {
                            options.MessageForAdding = string.Format("\n Select {0}: ",
                                                            (bSingleOnly ? MapperStatics.txtInfoSelectObjectToSwap 
                                                                : MapperStatics.txtInfoSelectObjectsToSwap));
                        }
                        else
                        {
                            options.MessageForAdding = "\nSelect assemblies and subassemblies to create...";
                        }

                        SelectionFilter filter = createTypedFilterClassTypes(lstClasses.ToArray());
                        // Focus moves to the drawing window before prompting so the pick can be
                        // made there.
                        FocusDrawingView();

                        // With SingleOnly set, the prompt ends after one pick.
                        options.SingleOnly = bSingleOnly;

                        psr = adDocEd.GetSelection(options, filter);
                    }
                    else
                    {
                        // clear current amoeba selection here
                        adDocEd.SetImpliedSelection(new ObjectId[0]);
                    }
                    
                    // A pick set is not type-filtered, so its ids are checked here. Subassemblies
                    // are recognised by class and assemblies by opening them; anything else is
                    // skipped.
                    if (psr.Status == PromptStatus.OK)
                    {
                        ObjectId[] objIds = psr.Value.GetObjectIds();
                        using (Transaction adTransaction = StartTransaction2())
                        {
                            foreach (ObjectId objId in objIds)
                            {
                                if (objId.ObjectClass.Equals(rxClass))
                                {
                                    // Duplicates are skipped, which matters when a subassembly is
                                    // picked directly and is also reached through its assembly.
                                    if (!idsToReturn.Contains(objId))
                                    {
                                        idsToReturn.Add(objId);

                                        // In single mode the first new subassembly ends the loop.
                                        if (bSingleOnly)
                                        {
                                            break;
                                        }
                                    }
                                }
                                else if (allowAssemblies)
                                {
                                    Autodesk.Civil.DatabaseServices.Assembly cAssembly = adTransaction.GetObject(objId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly;

                                    if (cAssembly != null)
                                    {
                                        // The whole drawing's subassembly collection is scanned
                                        // for every picked assembly, matching on AssemblyId.
                                        foreach (ObjectId subId in GetActiveCivilDocument().SubassemblyCollection)
                                        {
                                            Subassembly cSubassembly = adTransaction.GetObject(subId, OpenMode.ForRead) as Subassembly;

                                            if (cSubassembly.AssemblyId.Equals(objId))
                                            {
                                                if (!idsToReturn.Contains(subId))
                                                {
                                                    idsToReturn.Add(subId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            adTransaction.Commit();
                        }
                    }
                    else if (psr.Status == PromptStatus.Cancel)
                    {
                        // A cancelled prompt returns an empty list. Other non-OK statuses also
                        // return it empty because nothing was added.
                        idsToReturn.Clear();
                    }
                }
                catch (System.Exception ex)
                {
                    adDocEd.WriteMessage(ex.Message);

                    // On any error the message is echoed and partial results are discarded.
                    idsToReturn.Clear();
                }
            }
            
            return idsToReturn;
        }

        /// <summary>
        /// Select a Corridor.
        /// </summary>
        /// <returns>Corridor Id.</returns>
        internal static ObjectId PromptForCorridor()
        {
            //Default values for the return.
            ObjectId cObjId = ObjectId.Null;

            //Document and editor
            Editor adDocEd = GetActiveDocument().Editor;

            //Prompt the user to select a corridor
            PromptEntityOptions adObjSelect = new PromptEntityOptions(MapperStatics.selectCorridorMessage);


            //Set Corridor as the acceptable entities
            adObjSelect.SetRejectMessage(MapperStatics.selectACorridor);
            // The false argument does not require an exact class match, so classes derived from
            // Corridor are accepted too. Other entities get the reject message.
            adObjSelect.AddAllowedClass(typeof(Corridor), false);

            // Only a non-null id from GetEntity replaces the ObjectId.Null default.
            ObjectId curSolid = adDocEd.GetEntity(adObjSelect).ObjectId;

            if (!curSolid.IsNull)
            {
                cObjId = curSolid;
            }

            return cObjId;
        }

        /// <summary>
        /// Returns the list of corridors in the drawing
        /// </summary>
        /// <returns></returns>
        List<string> getCorridorList()
        {
            //Create the corridor list
            List<string> corridors = new List<string>();

            //Get the transaction
            using (Transaction adTransaction = StartTransaction2())
            {
                // Every corridor in the drawing is opened read-only, and names are returned in
                // collection order.
                foreach (ObjectId objId in GetActiveCivilDocument().CorridorCollection)
                {
                    Corridor cCorridor = adTransaction.GetObject(objId, OpenMode.ForRead) as Corridor;

                    corridors.Add(cCorridor.Name);
                }

                adTransaction.Commit();
            }

            return corridors;
        }

        /// <summary>
        /// Get Id of a corridor based on corridor name.
        /// </summary>
        /// <param name="strCName"></param>
        /// <returns></returns>
        internal static ObjectId GetCorridorId(string strCName)
        {
            //Default value for the return.
            ObjectId cObjId = ObjectId.Null;

            try
            {
                // The name indexer throws when no corridor has that name; the empty catch turns
                // that into ObjectId.Null.
                cObjId = GetActiveCivilDocument().CorridorCollection[strCName];
            }
            catch {}

            return cObjId;
        }

        /// <summary>
        /// Gets the corridor baseline object for a specific baseline name in a specific corridor.
        /// </summary>
        internal static Baseline GetBaseline(string strBaselineName, ObjectId cObjId)
        {
            // Any failure, such as an unknown baseline name or an id that is not a corridor,
            // leaves the result null.
            Baseline retVal = null;

            try
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    Corridor cCorridor = adTransaction.GetObject(cObjId, OpenMode.ForRead) as Corridor;

                    retVal = cCorridor.Baselines[strBaselineName];
                }
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Gets the corridor baseline objects for a specific corridor.
        /// </summary>
        internal static List<Baseline> GetBaselines(ObjectId cObjId)
        {
            // A failure part way returns the baselines gathered so far. An empty list can also
            // mean the corridor could not be opened.
            List<Baseline> retVal = new List<Baseline>();

            try
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    Corridor cCorridor = adTransaction.GetObject(cObjId, OpenMode.ForRead) as Corridor;

                    foreach (Baseline baseline in cCorridor.Baselines)
                    {
                        retVal.Add(baseline);
                    }
                }
            }
            catch{}

            return retVal;
        }

        /// <summary>
        /// Gets the corridor region object for a specific region name in a specific corridor.
        /// </summary>
        internal static BaselineRegion GetBaselineRegion(string strBaselineRegionName, Baseline cBaseline)
        {
            BaselineRegion retVal = null;

            try
            {
                // The indexer throws for an unknown region name, and the catch returns null
                // instead.
                retVal = cBaseline.BaselineRegions[strBaselineRegionName];
            }
            catch
            {
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Searches every assembly for groups named assemblyGroupName. Returns true when one of
        /// them contains a subassembly named subassemblyName. Once a match is found, the exists
        /// flag skips the remaining assemblies and groups. Names are compared case-sensitively.
        /// </summary>
        internal bool HasSubassemblyInGroup(string assemblyGroupName, string subassemblyName)
        {
            bool exists = false;

            CivilDocument cDoc = CivilApplication.ActiveDocument;

            using (Transaction adTransaction = StartTransaction2())
            {
                foreach (ObjectId assemblyId in cDoc.AssemblyCollection)
                {
                    if (!exists)
                    {
                        Autodesk.Civil.DatabaseServices.Assembly cAssembly = adTransaction.GetObject(assemblyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly;

                        foreach (AssemblyGroup asmGroup in cAssembly.Groups)
                        {
                            if (!exists)
                            {
                                //Check if the assembly group contains the subassembly
                                if (asmGroup.Name == assemblyGroupName)
                                {
                                    foreach (ObjectId subId in asmGroup.GetSubassemblyIds())
                                    {
                                        Subassembly assemblySubassembly = adTransaction.GetObject(subId, OpenMode.ForRead) as Subassembly;

                                        if (assemblySubassembly.Name == subassemblyName)
                                        {
                                            exists = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                adTransaction.Commit();
            }

            return exists;
        }

        /// <summary>
        /// Does the layer exist in the drawing
        /// </summary>
        static internal bool LayerExists(string layerName)
        {
            // Checks the active drawing's layer table. LoadMapping uses this to replace stored
            // layers that no longer exist.
            bool layerExists = false;

            using (Transaction adTransaction = StartTransaction2())
            {
                LayerTable currentLayers = adTransaction.GetObject(GetActiveDocument().Database.LayerTableId, OpenMode.ForRead) as LayerTable;

                layerExists = currentLayers.Has(layerName);

                adTransaction.Commit();
            }

            return layerExists;
        }

        /// <summary>
        /// Changes only the in-memory mapping data, not the drawing: every target entry with this
        /// subassembly name in this group takes the new name.
        /// </summary>
        static void renameSubassembly(string assemblyGroupName, string oldName, string newName, ref MappingData mappingData)
        {
            //Get the targets in the mapping wizard data associated with the assembly
            foreach (TargetData td in mappingData.Targets)
            {
                if ((td.SubassemblyName == oldName) && (td.AssemblyGroupName == assemblyGroupName))
                {
                    td.SubassemblyName = newName;
                }
            }
        }

        /// <summary>
        /// Looks only at the corridor's target list, so a subassembly that has no targets counts as
        /// absent. LoadMapping drops stored entries for such subassemblies.
        /// </summary>
        static bool subassemblyExistsInCorridor(string assemblyGroupName, string subassemblyName, Corridor corridor)
        {
            bool exists = false;

            //Check the targets of the corridor for the subassembly
            foreach(SubassemblyTargetInfo target in corridor.GetTargets())
            {
                if(target.AssemblyGroupName == assemblyGroupName && target.SubassemblyName == subassemblyName)
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }

        /// <summary>
        /// Like renameSubassembly, but matched on layer name alone, across all assembly groups.
        /// </summary>
        static void renameLayer(string oldName, string newName, ref MappingData mappingData)
        {
            //Get the targets in the mapping wizard data associated with the assembly
            foreach (TargetData td in mappingData.Targets)
            {
                if (td.LayerName == oldName)
                {
                    td.LayerName = newName;
                }
            }
        }

        /// <summary>
        /// Applies a mapping entry to its corridor inside one transaction. A clone of the entry
        /// receives the name changes made by renames. The saved entry therefore uses the new names,
        /// while the loop still reads the old names from mappingData.
        /// </summary>
        internal static void ApplyMapping(MappingData mappingData, bool tryAssignSameSideTargets)
        {
            MappingData originalMappingData = mappingData.Clone();
            using (Transaction adTransaction = StartTransaction2())
            {
                // FileName holds the corridor name. If no corridor has that name, the null id
                // gives a null corridor and nothing is mapped, but the transaction is still
                // committed.
                ObjectId cObjId = GetCorridorId(originalMappingData.FileName);

                Corridor corridor = adTransaction.GetObject(cObjId, OpenMode.ForWrite) as Corridor;

                if (corridor != null)
                {
                    // Cache of sampled baseline points, keyed per region and shared by every
                    // same-side check in this run.
                    Dictionary<string, List<PointAtDistance>> allPointsInRegion = new Dictionary<string, List<PointAtDistance>>();

                    Baseline baseline;
                    BaselineRegion region;
                    double startStation;
                    double endStation;
                    // Targets are read from the region named in Notes when there is one, else from
                    // the baseline named in Title, else from the whole corridor. They are written
                    // back to that same level afterwards.
                    SubassemblyTargetInfoCollection corridorTargets = GetTargetsForMapping(corridor, originalMappingData.Title, originalMappingData.Notes, out baseline, out region, out startStation, out endStation);

                    // Working list of targets not yet mapped. Each mapped target is removed, so a
                    // second TargetData for the same subassembly and type takes the next matching
                    // target.
                    List<SubassemblyTargetInfo> targetsToBeMapped = new List<SubassemblyTargetInfo>();
                    foreach (SubassemblyTargetInfo t in corridorTargets)
                    {
                        targetsToBeMapped.Add(t);
                    }

                    foreach (TargetData targetData in mappingData.Targets)
                    {
                        // A TargetData with no remaining matching target is skipped entirely,
                        // including its renames.
                        SubassemblyTargetInfo target = targetsToBeMapped.FirstOrDefault(ti => targetDataMatchesSubassemblyTargetInfo(targetData, ti));

                        if (target != null)
                        {
                            ObjectIdCollection potentialTargetIds = new ObjectIdCollection();

                            bool validTargetSelected = false;
                            if (targetData.TargetType == MapperStatics.targetTypeSurface)
                            {
                                potentialTargetIds = SelectByTypesAndLayer(corridor.Id, MapperStatics.objectTypesForSurfaceTargets, targetData.LayerName);

                                // Surface targets keep only the first candidate: this loop drops
                                // candidates from the end until one is left. An empty result stays
                                // empty.
                                while (potentialTargetIds.Count > 1)
                                {
                                    potentialTargetIds.RemoveAt(potentialTargetIds.Count - 1);
                                }

                                // The flag is set even when no candidate was found, in which case
                                // the target is assigned an empty id collection.
                                validTargetSelected = true;
                            }
                            else if (targetData.TargetType == MapperStatics.targetTypeWidthOffset)
                            {
                                potentialTargetIds = SelectByTypesAndLayer(corridor.Id, MapperStatics.objectTypesForWidthOffsetTargets, targetData.LayerName);
                                validTargetSelected = true;
                            }
                            else if (targetData.TargetType == MapperStatics.targetTypeSlopeElevation)
                            {
                                potentialTargetIds = SelectByTypesAndLayer(corridor.Id, MapperStatics.objectTypesForSlopeElevationTargets, targetData.LayerName);
                                validTargetSelected = true;
                            }

                            // A target type other than the three known ones leaves the target
                            // unchanged and still in the working list, though its renames still
                            // run.
                            if (validTargetSelected)
                            {
                                if (tryAssignSameSideTargets)
                                {
                                    // Candidates on the opposite side of the baseline from the
                                    // subassembly are dropped.
                                    potentialTargetIds = identifyTargetsOnSameSide(
                                        adTransaction, corridor, allPointsInRegion, baseline, region, target, potentialTargetIds);
                                }

                                setTarget(target, potentialTargetIds);

                                targetsToBeMapped.Remove(target);
                            }

                            // The two renames are exclusive: when RenameSubassembly is set,
                            // RenameLayer is not checked. The subassembly takes the layer name,
                            // and the clone is updated only when the drawing rename reports
                            // success.
                            if (targetData.RenameSubassembly)
                            {
                                if (renameSubassemblyInDrawing(targetData.AssemblyGroupName, targetData.SubassemblyName, targetData.LayerName))
                                {
                                    renameSubassembly(targetData.AssemblyGroupName, targetData.SubassemblyName, targetData.LayerName, ref originalMappingData);
                                }
                            }
                            else if (targetData.RenameLayer)
                            {
                                // Here the layer takes the subassembly name, and the clone's layer
                                // names follow it.
                                if (renameLayerInDrawing(targetData.LayerName, targetData.SubassemblyName))
                                {
                                    renameLayer(targetData.LayerName, targetData.SubassemblyName, ref originalMappingData);
                                }
                            }
                        }
                    }

                    // Targets go back to the same level they were read from: region, then
                    // baseline, then corridor.
                    if (region != null)
                    {
                        region.SetTargets(corridorTargets);
                    }
                    else if(baseline != null)
                    {
                        baseline.SetTargets(corridorTargets);
                    }
                    else
                    {
                        corridor.SetTargets(corridorTargets);
                    }

                    // The corridor is rebuilt with the new targets before the entry is saved.
                    corridor.Rebuild();

                    // From here the clone, carrying any renamed names, is the data that gets
                    // saved.
                    mappingData = originalMappingData;

                    //Save Mappings in the Summary Info
                    saveMappingData(adTransaction, corridor, mappingData);

                }

                // Committing keeps the targets, renames and summary info change together. An
                // exception before this point leaves the transaction uncommitted.
                adTransaction.Commit();
            }
        }

        /// <summary>
        /// Matches on subassembly name, assembly group name and target type category.
        /// </summary>
        static bool targetDataMatchesSubassemblyTargetInfo(
            TargetData targetData, SubassemblyTargetInfo subassemblyTargetInfo)
        {
            return targetDataMatchesSubassemblyTargetInfo(
                targetData.AssemblyGroupName, targetData.SubassemblyName, targetData.TargetType, subassemblyTargetInfo);
        }

        static bool targetDataMatchesSubassemblyTargetInfo(
            string assemblyGroupName, string assemblyName, string typeName, SubassemblyTargetInfo subassemblyTargetInfo)
        {
            // All three parts must match, and the names are compared with exact string equality.
            return
                assemblyName == subassemblyTargetInfo.SubassemblyName &&
                assemblyGroupName == subassemblyTargetInfo.AssemblyGroupName &&
                targetTypeMatchesSubassemblyTargetInfoType(typeName, subassemblyTargetInfo);
        }

        static bool targetTypeMatchesSubassemblyTargetInfoType(
            string targetType, 
            SubassemblyTargetInfo subassemblyTargetInfo)
        {
            // The info's logical target type is first reduced to one of the three category names,
            // then compared.
            return string.Equals(targetType, GetTargetTypeName(subassemblyTargetInfo.TargetType));
        }

        internal static string GetTargetTypeName(SubassemblyLogicalNameType target)
        {
            // Groups Civil 3D logical name types into three categories. Surface stays surface, the
            // width kinds become width/offset and the height kinds become slope/elevation. Any
            // other kind yields an empty string, which matches none of the three.
            switch(target)
            {
                case SubassemblyLogicalNameType.SurfaceLogicalNameType:
                    return MapperStatics.targetTypeSurface;

                case SubassemblyLogicalNameType.WidthLogicalNameType:
                case SubassemblyLogicalNameType.WidthSlopeLogicalNameType:
                case SubassemblyLogicalNameType.WidthSlopeElevLogicalNameType:
                    return MapperStatics.targetTypeWidthOffset;

                case SubassemblyLogicalNameType.HeightLogicalNameType:
                case SubassemblyLogicalNameType.HeightElevLogicalNameType:
                case SubassemblyLogicalNameType.HeightSlopeElevLogicalNameType:
                    return MapperStatics.targetTypeSlopeElevation;
                
                default:
                    return string.Empty;
            }
        }

        internal static SubassemblyTargetInfoCollection GetTargetsForMapping(
            string corridorName, string baselineName, string regionName)
        {
            // Looks up the corridor by name and returns its targets at the requested level; the
            // station and level outputs of the inner overload are discarded.
            using (Transaction adTransaction = StartTransaction2())
            {
                Corridor corridor = adTransaction.GetObject(GetCorridorId(corridorName), OpenMode.ForRead) as Corridor;

                Baseline baseline;
                BaselineRegion region;
                double startStation;
                double endStation;
                return GetTargetsForMapping(corridor, baselineName, regionName, out baseline, out region, out startStation, out endStation);
            }
        }

        static SubassemblyTargetInfoCollection GetTargetsForMapping(
            Corridor corridor, 
            string baselineName, string regionName, 
            out Baseline baseline, out BaselineRegion region, out double startStation, out double endStation)
        {
            // The defaults describe the whole corridor: no baseline, no region and an unbounded
            // station range.
            baseline = null;
            region = null;
            startStation = double.MinValue;
            endStation = double.MaxValue;

            SubassemblyTargetInfoCollection retVal;

            // A blank baseline name or the MapperStatics.none value selects the corridor level.
            // Otherwise the baseline indexer is used, and it throws for an unknown name.
            if (!string.IsNullOrWhiteSpace(baselineName) && baselineName != MapperStatics.none)
            {
                baseline = corridor.Baselines[baselineName];

                // A named region narrows both the targets and the station range to that region.
                if (!string.IsNullOrWhiteSpace(regionName) && regionName != MapperStatics.none)
                {
                    region = GetBaselineRegion(regionName, baseline);
                    retVal = region.GetTargets();

                    startStation = region.StartStation;
                    endStation = region.EndStation;
                }
                else
                {
                    retVal = baseline.GetTargets();

                    startStation = baseline.StartStation;
                    endStation = baseline.EndStation;
                }
            }
            else
            {
                // Corridor-level targets leave the station range at MinValue and MaxValue.
                retVal = corridor.GetTargets();
            }

            return retVal;
        }

        /// <summary>
        /// Filters candidate ids to those on the same side of the baseline as the target's
        /// subassembly. When the subassembly's side is Neutral or Invalid, the candidates are
        /// returned unchanged. Otherwise a candidate is kept when getSide places it on that side or
        /// returns Neutral for it.
        /// </summary>
        static ObjectIdCollection identifyTargetsOnSameSide(
            Transaction adTransaction, 
            Corridor corridor, 
            Dictionary<string, List<PointAtDistance>> pointsInRegion, 
            Baseline baseline, 
            BaselineRegion region, 
            SubassemblyTargetInfo target, 
            ObjectIdCollection potentialTargetIds)
        {
            Side side = getTargetSide(adTransaction, target);

            ObjectIdCollection filteredCandidateTargetIds = new ObjectIdCollection();
            if (side == Side.Neutral || side == Side.Invalid)
            {
                filteredCandidateTargetIds = potentialTargetIds;
            }
            else
            {
                foreach (ObjectId candidateTargetId in potentialTargetIds)
                {
                    Side candidateTargetSide = getSide(adTransaction, corridor, pointsInRegion, baseline, region, candidateTargetId);

                    // Neutral candidates are kept rather than dropped; these include surfaces and
                    // objects lying straight along the station direction.
                    if (candidateTargetSide == Side.Neutral || candidateTargetSide == side)
                    {
                        filteredCandidateTargetIds.Add(candidateTargetId);
                    }
                }
            }

            return filteredCandidateTargetIds;
        }

        /// <summary>
        /// Decides which side of the corridor a candidate lies on. Sampled baseline points are
        /// compared with the candidate's curve, and the nearest sample gives a station. The sign of
        /// the Z component of the cross product between the station direction and the vector to the
        /// nearest curve point then decides: positive is Left, negative is Right. For example,
        /// direction (1,0,0) and vector (0,2,0) give Z = 2, so Left.
        /// </summary>
        static Side getSide(
            Transaction adTransaction, 
            Corridor corridor, 
            Dictionary<string, List<PointAtDistance>> allPointsInRegion, 
            Baseline baseline, 
            BaselineRegion region, 
            ObjectId candidateTargetId)
        {
            Side side = Side.Neutral;
            Autodesk.AutoCAD.DatabaseServices.Entity candidateTarget = adTransaction.GetObject(candidateTargetId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

            //If the target is a corridor or feature line then use the base curve for calculations.
            //Otherwise, we can use the target directly since it's a curve.
            Autodesk.AutoCAD.DatabaseServices.Curve curve = null;
            // Civil entities other than surfaces supply a BaseCurve; surfaces get no curve and
            // stay Neutral. Plain AutoCAD curves are used directly, and any other object stays
            // Neutral.
            Autodesk.Civil.DatabaseServices.Entity ent = candidateTarget as Autodesk.Civil.DatabaseServices.Entity;

            if(ent != null)
            {
                if (candidateTarget is Autodesk.Civil.DatabaseServices.Surface)
                {
                    curve = null;
                }

                else
                {
                    curve = ent.BaseCurve;
                }
            }
            else
            {
                Autodesk.AutoCAD.DatabaseServices.Curve candCurve = candidateTarget as Autodesk.AutoCAD.DatabaseServices.Curve;

                if(candCurve != null)
                {
                    curve = candCurve;
                }
            }

            if (curve != null)
            {
                Point3d pointOnClosestRegion = Point3d.Origin;
                double distAlong = 0;
                double clostestDist = double.MaxValue;

                // A null baseline means every baseline is searched, and a null region means every
                // region of the searched baselines.
                foreach (Baseline bl in corridor.Baselines)
                {
                    if (baseline == null || string.Equals(bl.Name, baseline.Name))
                    {
                        foreach (BaselineRegion reg in bl.BaselineRegions)
                        {
                            //If the region is unknown (null) just evaluate all points.
                            if (region == null || string.Equals(region.Name, reg.Name))
                            {
                                foreach (PointAtDistance p in getPointsInRegion(corridor, allPointsInRegion, reg))
                                {
                                    // The false argument takes the closest point on the curve
                                    // itself, without extending it.
                                    Point3d onCurve = curve.GetClosestPointTo(p.Point, false);
                                    double distBetween = p.Point.DistanceTo(onCurve);

                                    if (distBetween < clostestDist)
                                    {
                                        pointOnClosestRegion = onCurve;
                                        clostestDist = distBetween;

                                        // The station of the nearest sample, not of the point on
                                        // the curve, becomes the reference station.
                                        distAlong = p.Distance;
                                    }
                                }
                            }
                        }
                    }
                }

                // A distance still at MaxValue means no sample point was found, so the side stays
                // Neutral.
                if (clostestDist < double.MaxValue)
                {
                    Vector3d unitStationDirection;
                    // The corridor is passed as the curve, so the station is measured along it.
                    // The derivative at that station gives the direction of increasing station.
                    Point3d pointOnBaseline = GetPointAtStation(corridor, distAlong, out unitStationDirection);

                    Vector3d vectorToTarget = pointOnBaseline.GetVectorTo(pointOnClosestRegion);
                    // Only the Z component of the cross product is used, so the test works in plan
                    // view. A zero value, for a point straight ahead or straight behind, leaves
                    // the side Neutral.
                    double angle = unitStationDirection.CrossProduct(vectorToTarget).Z;

                    if (angle > 0)
                    {
                        side = Side.Left;
                    }
                    else if (angle < 0)
                    {
                        side = Side.Right;
                    }
                }
            }

            return side;
        }

        /// <summary>
        /// Samples points along a region and caches them per region. The key joins the region name
        /// with its start and end stations, so regions sharing a name are kept apart. Spacing is
        /// the square root of the corridor area divided by 100, with a minimum of 3. An area of
        /// 250000 gives 500/100 = 5, while an area of 40000 gives 2, which is raised to 3.
        /// </summary>
        static List<PointAtDistance> getPointsInRegion(
            Corridor corridor, 
            Dictionary<string, List<PointAtDistance>> pointsInRegion, 
            BaselineRegion region)
        {
            List<PointAtDistance> ret = null;
            
            string key = region.Name + "-" + region.StartStation.ToString() + "-" + region.EndStation.ToString();

            if (!pointsInRegion.ContainsKey(key))
            {
                ret = new List<PointAtDistance>();
                double area = Math.Sqrt(corridor.Area);
                double distBetween = Math.Max(3, area / 100);

                // Stations run from the region start up to the end, including the end only when it
                // falls on a step. Start 0, end 10 and spacing 3 sample 0, 3, 6 and 9.
                double dist = region.StartStation;

                while (dist <= region.EndStation)
                {
                    Vector3d junk;
                    // The direction output is not needed for sampling.
                    ret.Add(new PointAtDistance(GetPointAtStation(corridor, dist, out junk), dist));

                    dist += distBetween;
                } 

                // The samples are stored so later candidates in the same run reuse them.
                pointsInRegion.Add(key, ret);
            }
            else
            {
                ret = pointsInRegion[key];
            }

            return ret;
        }

        /// <summary>
        /// Returns the point at a distance along the curve, extending past either end along that
        /// end's first derivative. Distances within 1e-05 of an end also take the extension branch,
        /// which yields almost exactly that end point. The out vector is the first derivative at
        /// the end or at the point found.
        /// </summary>
        internal static Point3d GetPointAtStation(Autodesk.AutoCAD.DatabaseServices.Curve curve, double station, out Vector3d unitRefVector)
        {
            // Both ends are turned into distances along the curve so the station can be compared
            // with them.
            double start = curve.GetDistanceAtParameter(curve.StartParam);
            double end = curve.GetDistanceAtParameter(curve.EndParam);

            //If the target is beyond the start of the corridor or beyond the end of the corridor
            //we will extrapolate the point off the corridor using its tangent at start or end as a guide.
            if (station < start + 1e-05)
            {
                unitRefVector = curve.GetFirstDerivative(curve.StartParam);

                // Before the start the offset is negative and moves the point back along the start
                // derivative. With start 0 and station -5, the derivative is multiplied by -5.
                return curve.StartPoint.Add(unitRefVector.MultiplyBy(station - start));
            }
            else if (station > end - 1e-05)
            {
                unitRefVector = curve.GetFirstDerivative(curve.EndParam);

                // Past the end the offset is positive, so the point continues forward along the
                // end derivative.
                return curve.EndPoint.Add(unitRefVector.MultiplyBy(station - end));
            }
            else
            {
                // GetPointAtDist measures from the curve start, so the station is used as a
                // distance along the curve.
                Point3d pGetCurveLocation = curve.GetPointAtDist(station);
                unitRefVector = curve.GetFirstDerivative(pGetCurveLocation);
                return pGetCurveLocation;
            }
        }

        /// <summary>
        /// Finds the first subassembly, in any assembly, whose group name and own name match the
        /// target info, and returns its side. When that subassembly has no side, the value 99 is
        /// cast to Side. With no match at all the result is Side.Invalid.
        /// </summary>
        static Side getTargetSide(Transaction adTransaction, SubassemblyTargetInfo targetInfo)
        {
            foreach (ObjectId id in GetActiveCivilDocument().AssemblyCollection)
            {
                Autodesk.Civil.DatabaseServices.Assembly assembly = adTransaction.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly;

                foreach (AssemblyGroup group in assembly.Groups)
                {
                    if (string.Equals(group.Name, targetInfo.AssemblyGroupName))
                    {
                        foreach (ObjectId subassemblyId in group.GetSubassemblyIds())
                        {
                            Subassembly subassembly = adTransaction.GetObject(subassemblyId, OpenMode.ForRead) as Subassembly;

                            if (string.Equals(subassembly.Name, targetInfo.SubassemblyName))
                            {
                                return (Side)(subassembly.HasSide ? (int)subassembly.Side : 99);
                            }
                        }
                    }
                }
            }

            return Side.Invalid;
        }

        /// <summary>
        /// Assigns candidate ids to a target. If setting TargetIds throws, it retries without
        /// feature lines and writes a warning naming each one left out. If the retry also throws,
        /// an error message is written and the target keeps its earlier ids.
        /// </summary>
        static void setTarget(SubassemblyTargetInfo target, ObjectIdCollection targetIds)
        {
            //Loop through all the object Ids and add then in the aecObjectIdCollection
            ObjectIdCollection aecObjectIdCollection = new ObjectIdCollection();

            try
            {
                foreach (ObjectId objId in targetIds)
                {
                    aecObjectIdCollection.Add(objId);
                }

                target.TargetIds = aecObjectIdCollection;
            }
            catch
            {
                Editor ed = GetActiveDocument().Editor;

                ObjectIdCollection cleanTargets = new ObjectIdCollection();

                try
                {
                    foreach (ObjectId targetId in aecObjectIdCollection)
                    {
                        // Feature lines are recognised by comparing DXF class names, ignoring
                        // case.
                        if (string.Compare(targetId.ObjectClass.DxfName, 
                            RXObject.GetClass(typeof(FeatureLine)).DxfName, true) != 0)
                        {
                            cleanTargets.Add(targetId);
                            
                        }
                        else
                        {
                            using (Transaction adTransaction = StartTransaction2())
                            {

                                // A separate short transaction opens the feature line only to put
                                // its name in the warning.
                                FeatureLine fl = (FeatureLine)adTransaction.GetObject(targetId, OpenMode.ForRead);
                                ed.WriteMessage(MapperStatics.warningUnableToSetTargetTo,
                                    Environment.NewLine, fl.Name, target.TargetType.ToString());

                                adTransaction.Commit();
                            }
                        }
                    }

                    target.TargetIds = cleanTargets;
                }
                catch (System.Exception e)
                {
                    ed.WriteMessage(MapperStatics.errorTargetAssignment, Environment.NewLine, e.Message);
                }
            }
        }

        /// <summary>
        /// Renames the layer to the new name
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="newLayerName"></param>
        /// <returns>False when the layer could not be renamed</returns>
        static bool renameLayerInDrawing(string layerName, string newLayerName)
        {
            // Renames every layer named layerName to newLayerName and returns true, even when no
            // layer had that name. Any exception writes an error naming the old layer and returns
            // false.
            try
            {
                //Get the Layers object and update with named layer's properties
                using (Transaction adTransaction = StartTransaction2())
                {
                    LayerTableRecord cLayer = null;
                    foreach (ObjectId layId in (LayerTable)adTransaction.GetObject(GetActiveDocument().Database.LayerTableId, OpenMode.ForWrite))
                    {
                        cLayer = adTransaction.GetObject(layId, OpenMode.ForWrite) as LayerTableRecord;
                        if (cLayer.Name == layerName)
                        {
                            cLayer.Name = newLayerName;
                        }
                    }

                    adTransaction.Commit();
                }

                return true;
            }
            catch
            {
                GetActiveDocument().Editor.WriteMessage(MapperStatics.error_cannotRenameLayer + layerName);
                return false;
            }
        }

        /// <summary>
        /// Renames the subassembly in the assembly group of every assembly.
        /// </summary>
        /// <param name="assemblyGroupName"></param>
        /// <param name="subassemblyName"></param>
        /// <param name="newSubassemblyName"></param>
        /// <returns>False when the renaming failed</returns>
        static bool renameSubassemblyInDrawing(string assemblyGroupName, string subassemblyName, string newSubassemblyName)
        {
            // Renames the named subassembly in every group named assemblyGroupName, across all
            // assemblies. Returns true even when nothing matched; any exception returns false
            // without a message.
            try
            {
                CivilDocument cDoc = CivilApplication.ActiveDocument;

                using (Transaction adTransaction = StartTransaction2())
                {
                    foreach (ObjectId assemblyId in cDoc.AssemblyCollection)
                    {
                        Autodesk.Civil.DatabaseServices.Assembly cAssembly = adTransaction.GetObject(assemblyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly;

                        foreach (AssemblyGroup asmGroup in cAssembly.Groups)
                        {
                            //Check if the assembly group contains the subassembly
                            if (asmGroup.Name == assemblyGroupName)
                            {
                                foreach (ObjectId subId in asmGroup.GetSubassemblyIds())
                                {
                                    // Each subassembly in a matching group is opened for write
                                    // before its name is checked.
                                    Subassembly assemblySubassembly = adTransaction.GetObject(subId,
                                        OpenMode.ForWrite) as Subassembly;

                                    if (assemblySubassembly.Name == subassemblyName)
                                    {
                                        assemblySubassembly.Name = newSubassemblyName;
                                    }
                                }
                            }
                        }
                    }

                    adTransaction.Commit();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes candidates whose name equals one of this corridor's own corridor surfaces. When
        /// more than one candidate remains, only the one whose name sorts first is kept.
        /// </summary>
        static void filterResultsBasedOnStyles(ObjectId corridorId, ref ObjectIdCollection targets)
        {
            using (Transaction adTransaction = StartTransaction2())
            {
                Corridor cor = adTransaction.GetObject(corridorId, OpenMode.ForRead) as Corridor;

                // The ids are copied to an array first because targets is changed inside the loop.
                ObjectId[] candidates = new ObjectId[targets.Count];
                targets.CopyTo(candidates, 0);

                foreach (ObjectId targetId in candidates)
                {
                    Autodesk.Civil.DatabaseServices.Entity target = adTransaction.GetObject(targetId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;

                    foreach (CorridorSurface corridorSurface in cor.CorridorSurfaces)
                    {
                        if (corridorSurface.Name == target.Name)
                        {
                            targets.Remove(targetId);
                        }
                    }
                }
            }

            // Folding happens only after the corridor's own surfaces are removed; zero or one
            // survivor is left as it is.
            if (targets.Count > 1)
            {
                foldDownMultipleSurfacesIntoOneRepresentativeTarget(ref targets);
            }
        }

        /// <summary>
        /// Reduces the collection to the id of the entity whose name sorts first. For names B, A
        /// and C it keeps the entity named A. When names repeat, the first id with that name in
        /// collection order wins.
        /// </summary>
        static void foldDownMultipleSurfacesIntoOneRepresentativeTarget(ref ObjectIdCollection targets)
        {
            List<string> names = new List<string>();
            ObjectIdCollection retVal = new ObjectIdCollection();

            using (Transaction trans = StartTransaction2())
            {
                foreach (ObjectId id in targets)
                {
                    Autodesk.Civil.DatabaseServices.Entity ent = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
                    names.Add(ent.Name);
                }

                names.Sort();

                foreach (string name in names)
                {
                    foreach (ObjectId id in targets)
                    {
                        Autodesk.Civil.DatabaseServices.Entity ent = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
                        if (ent.Name == name)
                        {
                            retVal.Add(id);
                            break;
                        }
                    }

                    // Every sorted name came from an entity in targets, so the first name always
                    // finds a match and the loop ends after it.
                    if (retVal.Count == 1)
                    {
                        break;
                    }
                }

                trans.Commit();
            }

            // targets is cleared and then, through ref, replaced by the new one-element
            // collection.
            targets.Clear();
            targets = retVal;
        }

        /// <summary>
        /// Selects every object of the given types in the drawing, then keeps those tied to the
        /// layer. The MapperStatics.none value as the layer returns an empty collection without
        /// selecting anything. When TinSurface is among the types, the corridor's own surfaces are
        /// dropped and several surfaces fold down to one.
        /// </summary>
        internal static ObjectIdCollection SelectByTypesAndLayer(ObjectId corridorId, Type[] types, string layerName)
        {
            if (string.Equals(layerName, MapperStatics.none)) return new ObjectIdCollection();

            Editor ed = GetActiveDocument().Editor;
            SelectionFilter filter = createTypedFilterClassTypes(types);

            // SelectAll searches the whole drawing with the type filter. Any status other than OK,
            // including nothing found, returns an empty collection.
            PromptSelectionResult psr = ed.SelectAll(filter);

            if (psr.Status == PromptStatus.OK)
            {
                ObjectIdCollection objIds = new ObjectIdCollection(psr.Value.GetObjectIds());

                if (types.Contains(typeof(TinSurface)))
                {
                    if (objIds.Count > 0)
                    {
                        filterResultsBasedOnStyles(corridorId, ref objIds);
                    }
                }

                return filterOutTargets(objIds, layerName);
            }
            else
            {
                return new ObjectIdCollection();
            }
        }

        /// <summary>
        /// Name-based entry used by CountTargetsByType. It resolves the corridor by name and
        /// selects candidates by type and layer. When tryAssignSameSideTargets is set, it filters
        /// them by side against the first target, at the stored baseline and region level, that
        /// matches the group, subassembly and type. Without such a target the unfiltered candidates
        /// are returned.
        /// </summary>
        internal static ObjectIdCollection SelectTargetObjects(
            string corridorId, string baseline, string region, 
            Dictionary<string, List<PointAtDistance>> allPointsInRegion, string layerName,
            bool tryAssignSameSideTargets, string assemblyGroupName, string assemblyName, string typeName)
        {
            ObjectIdCollection potentialTargetIds = new ObjectIdCollection();
            Type[] types = GetObjectTypesForTarget(typeName);
            ObjectId corridorIdActual = GetCorridorId(corridorId);
            ObjectIdCollection objIds = SelectByTypesAndLayer(corridorIdActual, types, layerName);

            if(tryAssignSameSideTargets)
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    Corridor corridor = adTransaction.GetObject(corridorIdActual, OpenMode.ForRead) as Corridor;

                    Baseline mappingDataBaseline;
                    BaselineRegion mappingDataRegion;
                    double startStation;
                    double endStation;
                    SubassemblyTargetInfoCollection targets = GetTargetsForMapping(corridor, baseline, region, out mappingDataBaseline, out mappingDataRegion, out startStation, out endStation);

                    SubassemblyTargetInfo target = targets.FirstOrDefault(
                        ti => targetDataMatchesSubassemblyTargetInfo(assemblyGroupName, assemblyName, typeName, ti));

                    potentialTargetIds = target == null ? objIds : identifyTargetsOnSameSide(
                        adTransaction, corridor, allPointsInRegion, mappingDataBaseline, mappingDataRegion, target, objIds);
                }
            }
            else
            {
                potentialTargetIds = objIds;
            }

            return potentialTargetIds;
        }

        /// <summary>
        /// Keeps ids linked to the given layer name. A Civil 3D entity with a known style matches
        /// either by its own layer or by any layer its style's component display styles use. With
        /// the UnknownStyle value, only its own layer counts. Other entities are checked by layer
        /// alone, and errors there are ignored.
        /// </summary>
        private static ObjectIdCollection filterOutTargets(ObjectIdCollection objIds, string potentialStyleFilter)
        {
            ObjectIdCollection cleanTargets = new ObjectIdCollection();
            using (Transaction adTransaction = StartTransaction2())
            {
                foreach (ObjectId id in objIds)
                {
                    using (Autodesk.Civil.DatabaseServices.Entity entity = adTransaction.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity)
                    {
                        if (entity != null)
                        {
                            // The style id is compared through its string form with the
                            // UnknownStyle constant.
                            if (entity.StyleId.ToString() != MapperStatics.UnknownStyle)
                            {
                                IList<string> layers = DetermineLayersStyleCouldBeOn(
                                    adTransaction.GetObject(entity.StyleId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.StyleBase);

                                if (layers.Contains(potentialStyleFilter) || (entity.Layer == potentialStyleFilter))
                                {
                                    cleanTargets.Add(id);
                                }
                            }
                            else
                            {
                                if (entity.Layer == potentialStyleFilter)
                                {
                                    cleanTargets.Add(id);
                                }
                            }
                        }
                        else
                        {
                            //Not a Civil 3D entity, so only its layer can be checked
                            try
                            {
                                // The object is opened again as a plain AutoCAD entity so its
                                // layer can be read.
                                if ((adTransaction.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity).Layer == potentialStyleFilter)
                                {
                                    cleanTargets.Add(id);
                                }
                            }
                            catch
                            { }
                        }
                    }
                }

                adTransaction.Commit();
            }
            return cleanTargets;
        }

        /// <summary>
        /// Builds an OR filter of DXF class names: the opening and closing operators wrap one
        /// DxfCode.Start value per type, so two types give four values.
        /// </summary>
        private static SelectionFilter createTypedFilterClassTypes(Type[] allowableTypes)
        {
            List<TypedValue> filterList = new List<TypedValue>();
            filterList.Add(new TypedValue((int)DxfCode.Operator, "<or"));

            foreach (Type util in allowableTypes)
            {
                filterList.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(util).DxfName));
            }

            filterList.Add(new TypedValue((int)DxfCode.Operator, "or>"));

            return new SelectionFilter(filterList.ToArray());
        }

        /// <summary>
        /// Collects the layers of a style's display styles through reflection. It calls public
        /// methods whose name contains the GetComponentDisplayStyle text but not the
        /// GetComponentDisplayStyles text. Methods without parameters are called once, and methods
        /// with one enum parameter once per enum value. Methods with any other signature are
        /// skipped.
        /// </summary>
        static List<string> DetermineLayersStyleCouldBeOn(Autodesk.Civil.DatabaseServices.Styles.StyleBase styleBase)
        {
            List<string> results = new List<string>();

            MethodInfo[] methods = styleBase.GetType().GetMethods();

            IEnumerable<MethodInfo> queryable = methods.Where(
                delegate(MethodInfo m)
                {
                    return m.Name.Contains(MapperStatics.GetComponentDisplayStyle) && 
                        !m.Name.Contains(MapperStatics.GetComponentDisplayStyles);
                });

            foreach (MethodInfo method in queryable)
            {
                ParameterInfo[] parametersInfo = method.GetParameters();
                
                if (parametersInfo.Length > 1) continue;

                if (parametersInfo.Length == 0)
                {
                    Autodesk.Civil.DatabaseServices.Styles.DisplayStyle ds = 
                        method.Invoke(styleBase, new object[]{}) as Autodesk.Civil.DatabaseServices.Styles.DisplayStyle;
                    
                    if (ds != null)
                    {
                        results.Add(ds.Layer);
                    }
                }
                else
                {
                    ParameterInfo firstParameter = parametersInfo[0];
                
                    if (firstParameter.ParameterType.IsEnum)
                    {
                        foreach (object parameter in Enum.GetValues(firstParameter.ParameterType))
                        {
                            // A value the method rejects throws; the exception is ignored and the
                            // next value is tried.
                            try
                            {
                                Autodesk.Civil.DatabaseServices.Styles.DisplayStyle ds = method.Invoke(styleBase, new object[] { parameter }) as Autodesk.Civil.DatabaseServices.Styles.DisplayStyle;

                                if (ds == null) continue;
                                // A null result is skipped, and so is any enum value whose name
                                // contains the All text.
                                if (parameter.ToString().Contains(MapperStatics.All)) continue;

                                results.Add(ds.Layer);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Maps a category name to its object types; an unknown name returns an empty array.
        /// </summary>
        internal static Type[] GetObjectTypesForTarget(string type)
        {
            Type[] types = new Type[0];

            if (type == MapperStatics.targetTypeSurface)
            {
                types = MapperStatics.objectTypesForSurfaceTargets;
            }
            else if (type == MapperStatics.targetTypeWidthOffset)
            {
                types = MapperStatics.objectTypesForWidthOffsetTargets;
            }
            else if (type == MapperStatics.targetTypeSlopeElevation)
            {
                types = MapperStatics.objectTypesForSlopeElevationTargets;
            }
            return types;
        }

        #region Mapping Data - Save and Retrieve and Summary Info Object.

        /// <summary>
        /// Saves the mapping data of the corridor in the summary info object, replacing the earlier entry.
        /// </summary>
        static void saveMappingData(Transaction adTransaction, Corridor corridor, MappingData mappingData)
        {
            // Rewrites the corridor's entry in the drawing's custom summary properties, and saves
            // nothing when the corridor name is the MapperStatics.none value. The key joins a
            // fixed prefix, the corridor, baseline and region names and IsDefault with the
            // separator. The value holds seven fields per target.
            DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(corridor.Database.SummaryInfo);

            string corridorName = mappingData.FileName;

            if (corridorName != MapperStatics.none)
            {
                string baselineName = mappingData.Title;
                if (baselineName == MapperStatics.none)
                {
                    // The MapperStatics.none value is stored as an empty string, and LoadMapping
                    // turns an empty string back into it.
                    baselineName = "";
                }

                string regionName = mappingData.Notes;
                if (regionName == MapperStatics.none)
                {
                    regionName = "";
                }

                //The key holds the corridor, baseline, region and same side setting
                string key = MapperStatics.corridorMapper + MapperStatics.seperator + corridorName
                    + MapperStatics.seperator + baselineName
                    + MapperStatics.seperator + regionName
                    + MapperStatics.seperator + mappingData.IsDefault.ToString();

                //The value holds the fields of every target, each one followed by the separator
                string value = "";
                // Each field is followed by the separator, including the last one. Splitting n
                // targets therefore gives 7n fields plus one empty piece, so two targets split
                // into 15 pieces.
                foreach (TargetData td in mappingData.Targets)
                {
                    value += td.AssemblyGroupName + MapperStatics.seperator
                        + td.SubassemblyName + MapperStatics.seperator
                        + td.RenameSubassembly.ToString() + MapperStatics.seperator
                        + td.TargetType + MapperStatics.seperator
                        + td.DisplayName + MapperStatics.seperator
                        + td.LayerName + MapperStatics.seperator
                        + td.RenameLayer.ToString() + MapperStatics.seperator;
                }

                //Remove the earlier entry of this corridor
                foreach (object existingKey in infoBuilder.CustomPropertyTable.Keys)
                {
                    // Existing keys are split to compare their first two parts, and the corridor
                    // comparison ignores case.
                    string[] parts = Convert.ToString(existingKey).Split(new string[] { MapperStatics.seperator }, StringSplitOptions.None);

                    if (parts[0] == MapperStatics.corridorMapper && string.Equals(parts[1], corridorName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only the first matching entry is removed before the loop stops.
                        infoBuilder.CustomPropertyTable.Remove(existingKey);
                        break;
                    }
                }

                // The removal is written back first. A new builder is then made from the updated
                // summary info, the new key is added and the result is written back.
                corridor.Database.SummaryInfo = infoBuilder.ToDatabaseSummaryInfo();

                //Add the new entry
                infoBuilder = new DatabaseSummaryInfoBuilder(corridor.Database.SummaryInfo);
                infoBuilder.CustomPropertyTable.Add(key, value);
                corridor.Database.SummaryInfo = infoBuilder.ToDatabaseSummaryInfo();
            }
        }

        /// <summary>
        /// Reads the mapping data from the summary info object in Civil 3D.
        /// </summary>
        /// <param name="cObjId">Corridor Id.</param>
        /// <returns></returns>
        internal static MappingData LoadMapping(ObjectId cObjId)
        {
            //Mapping Data that will be returned.
            MappingData retVal = null;

            // Finds this corridor's entry among the custom summary properties and rebuilds a
            // MappingData from it. Returns null when there is no entry; on any exception it writes
            // a message and returns null.
            try
            {
                //Collection
                System.Collections.IDictionaryEnumerator newDicItem = GetActiveDocument().Database.SummaryInfo.CustomProperties;

                // The enumerator is reset so the walk starts at the first entry.
                newDicItem.Reset();

                //Get the Transaction so can actually get the corridor and cannot write to it.
                using (Transaction adTransaction = StartTransaction2())
                {
                    //Get the corridor
                    using (Corridor cCorridor = adTransaction.GetObject(cObjId, OpenMode.ForRead) as Corridor)
                    {
                        //Store all the entries.
                        while (newDicItem.MoveNext())
                        {
                            //Get the key. We are only trying to read what we saved earlier. We want to ignore all data written by other applications.
                            string key = Convert.ToString(newDicItem.Key);
                            string value = Convert.ToString(newDicItem.Value);

                            string[] parts = key.Split(new string[] { MapperStatics.seperator }, StringSplitOptions.None);
                            // Only keys with the fixed prefix and exactly this corridor's name
                            // match, compared case-sensitively.
                            if (parts[0] == MapperStatics.corridorMapper && parts[1] == cCorridor.Name)
                            {
                                //Instantiate the object because we have a match
                                retVal = new MappingData();
                                retVal.Targets = new List<TargetData>();

                                retVal.FileName = parts[1];
                                // Title holds the baseline name and Notes the region name; an
                                // empty stored value becomes the MapperStatics.none value.
                                retVal.Title = parts[2];
                                if (retVal.Title == "")
                                {
                                    retVal.Title = MapperStatics.none;
                                }

                                retVal.Notes = parts[3];
                                if (retVal.Notes == "")
                                {
                                    retVal.Notes = MapperStatics.none;
                                }

                                // The IsDefault part is optional; a key with only four parts
                                // leaves it at its default.
                                if (parts.Length > 4)
                                {
                                    retVal.IsDefault = Convert.ToBoolean(parts[4]);
                                }

                                string[] tValue = value.Split(new string[] { MapperStatics.seperator }, StringSplitOptions.None);
                                // The value ends with a separator, so splitting leaves one
                                // trailing empty piece, which sets excludes. One target gives 8
                                // pieces and sets = 7, so the loop makes one pass reading seven
                                // fields.
                                int sets = tValue.Count() - 1;

                                int lcv = 0;

                                while (lcv < sets)
                                {
                                    TargetData targetData = new TargetData();

                                    targetData.AssemblyGroupName = tValue[lcv++];
                                    targetData.SubassemblyName = tValue[lcv++];

                                    targetData.RenameSubassembly = Convert.ToBoolean(tValue[lcv++]);

                                    targetData.TargetType = tValue[lcv++];
                                    targetData.DisplayName = tValue[lcv++];

                                    targetData.LayerName = tValue[lcv++];
                                    // A stored layer that no longer exists becomes the
                                    // MapperStatics.none value, so SelectByTypesAndLayer later
                                    // finds nothing for this target.
                                    if (!LayerExists(targetData.LayerName))
                                    {
                                        targetData.LayerName = MapperStatics.none;
                                    }

                                    targetData.RenameLayer = bool.Parse(tValue[lcv++]);

                                    // Entries whose subassembly is not among the corridor's
                                    // targets, or that have an empty field, are dropped.
                                    if (
                                        subassemblyExistsInCorridor(targetData.AssemblyGroupName,
                                            targetData.SubassemblyName, cCorridor) &&
                                        targetData.AssemblyGroupName != "" &&
                                        targetData.SubassemblyName != "" &&
                                        targetData.RenameSubassembly.ToString() != "" &&
                                        targetData.TargetType != "" &&
                                        targetData.DisplayName != "" &&
                                        targetData.LayerName != "")
                                        retVal.Targets.Add(targetData);
                                }

                                // Only the first matching key is read.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(MapperStatics.error_CannotRetrieveMappingData);
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the corridor part of the last key with the CorridorMapper prefix in enumeration
        /// order. When there is no such key, or reading fails, it returns the MapperStatics.none
        /// value.
        /// </summary>
        internal static string GetStoredCorridorName()
        {
            string retVal = MapperStatics.none;

            try
            {
                System.Collections.ICollection result = (new Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder(GetActiveDocument().Database.SummaryInfo)).CustomPropertyTable.Keys;

                if (result != null)
                {
                    List<object> keyList = new List<object>();
                    int count = result.Count;

                    if (count > 0)
                    {
                        foreach (object key in result)
                        {
                            if (key != null)
                            {
                                keyList.Add(key);
                            }
                        }

                        // Walking backwards makes the last matching key in enumeration order win.
                        for (int i = count - 1; i >= 0; i--)
                        {
                            //Get the key. We are only trying to read what we saved earlier. We want to ignore all data written by other applications.
                            string[] parts = System.Convert.ToString(keyList[i]).Split(new string[] { MapperStatics.seperator }, StringSplitOptions.None);

                            if (parts[0] == MapperStatics.corridorMapper)
                            {
                                retVal = parts[1];
                                break;
                            }
                        }
                    }
                }
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Counts candidate objects per target category for the statistics dialog by adding each
        /// target's candidates to its type's total. An unknown type adds nothing.
        /// </summary>
        internal static void CountTargetsByType(
            MappingData mappingData, out int surfaceTargets, out int widthOffsetTargets, out int slopeElevationTargets)
        {
            surfaceTargets = 0;
            widthOffsetTargets = 0;
            slopeElevationTargets = 0;

            // A fresh point cache, used only by the same-side checks in this count.
            Dictionary<string, List<PointAtDistance>> notUsedHere = new Dictionary<string, List<PointAtDistance>>();

            //Get the targets in the mapping wizard data associated with the assembly
            foreach (TargetData td in mappingData.Targets)
            {
                // IsDefault is passed as the same-side flag, so the counts are filtered by side
                // only when it is true.
                ObjectIdCollection potentialTargetIds = SelectTargetObjects(
                    mappingData.FileName, mappingData.Title, mappingData.Notes, 
                    notUsedHere, td.LayerName,
                    mappingData.IsDefault, td.AssemblyGroupName, td.SubassemblyName, td.TargetType);
                
                if (td.TargetType == MapperStatics.targetTypeSurface)
                {
                    surfaceTargets += potentialTargetIds.Count;
                }
                else if (td.TargetType == MapperStatics.targetTypeWidthOffset)
                {
                    widthOffsetTargets += potentialTargetIds.Count;
                }
                else if (td.TargetType == MapperStatics.targetTypeSlopeElevation)
                {
                    slopeElevationTargets += potentialTargetIds.Count;
                }
            }
        }

        /// <summary>
        /// Counts requested renames for the statistics dialog. Targets with the MapperStatics.none
        /// layer are skipped, and one target may add to both counts.
        /// </summary>
        internal static void CountRenames(MappingData mappingData, out int subassemblyChanges, out int layerChanges)
        {
            layerChanges = 0;
            subassemblyChanges = 0;

            //Get the targets in the mapping wizard data associated with the assembly
            foreach (TargetData td in mappingData.Targets)
            {
                if (td.LayerName != MapperStatics.none)
                {
                    if (td.RenameSubassembly)
                    {
                        subassemblyChanges = subassemblyChanges + 1;
                    }
                    if (td.RenameLayer)
                    {
                        layerChanges = layerChanges + 1;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Corridor Mapper Selection Window.  Provides the User with 
        /// a selection set of objects which they can then use for mapping corridors.
        /// </summary>
        public List<ObjectId> SelectAssembliesAndSubassemblies()
        {
            // Clears any pick set first, then selects in multi-selection mode with assemblies
            // allowed.
            List<ObjectId> ret = new List<ObjectId>();

            Document doc = GetActiveDocument();
            doc.Editor.SetImpliedSelection(new ObjectId[0]);
            ret = SelectSubassemblies(true, false);

            return ret;
        }

        /// <summary>
        /// Holds a document lock while selecting. bFeatureLine is passed as bSingleOnly, so true
        /// asks for a single subassembly; assemblies are never offered here.
        /// </summary>
        internal static List<ObjectId> SelectSubassembliesLocked(bool bFeatureLine)
        {
            List<ObjectId> ret = new List<ObjectId>();

            using (DocumentLock acadDocLock = GetActiveDocument().LockDocument())
            {
                ret = SelectSubassemblies(false, bFeatureLine);
            }

            return ret;
        }

        internal static void FocusDrawingView()
        {
            // Uses AutoCAD's internal utility to put keyboard focus on the drawing view.
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
        }

        /// <summary>
        /// Adds to the list every drawing subassembly whose AssemblyId equals the given id. A null
        /// or disposed transaction leaves the list unchanged.
        /// </summary>
        private void GetAllSubassemblyIdsFromSubassemblyClass(ObjectId subassemblyId, Transaction actTrans, ref List<Subassembly> subassemblies)
        {

            if (actTrans != null && !actTrans.IsDisposed)
            {
                foreach (ObjectId subassemblyIdFromClass in GetActiveCivilDocument().SubassemblyCollection)
                {
                    Subassembly subCal = actTrans.GetObject(subassemblyIdFromClass, OpenMode.ForRead) as Subassembly;
                    if (subCal.AssemblyId == subassemblyId)
                    {
                        subassemblies.Add(subCal);
                    }
                }
            }
        }

        /// <summary>
        /// Returns distinct trimmed names in first-seen order. The names " A" and "A " both produce
        /// one entry, A.
        /// </summary>
        internal static List<string> GetTrimmedSubassemblyNames(List<ObjectId> ids)
        {
            List<string> retVal = new List<string>();

            using (Transaction adTransaction = StartTransaction2())
            {
                foreach (ObjectId subId in ids)
                {
                    Subassembly subassembly = adTransaction.GetObject(subId, OpenMode.ForRead) as Subassembly;

                    if (!retVal.Contains(subassembly.Name.Trim()))
                    {
                        retVal.Add(subassembly.Name.Trim());
                    }
                }

                adTransaction.Commit();
            }

            return retVal;
        }

        /// <summary>
        /// A null list counts as zero.
        /// </summary>
        internal static int CountIds(List<ObjectId> ids)
        {
            int retVal = 0;

            if (ids != null)
            {
                retVal = ids.Count;
            }

            return retVal;
        }

        /// <summary>
        /// Reads layer names under a document lock, filtered by the drawing's current layer filter.
        /// </summary>
        internal static List<string> GetLayerNames()
        {
            List<string> retVal = new List<string>();

            using (DocumentLock docLock = GetActiveDocument().LockDocument())
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    retVal = GetLayerNames(adTransaction, GetActiveDocument().Database.LayerFilters.Current);
                    
                    adTransaction.Commit();
                }
            }

            return retVal;
        }

        /// <summary>
        /// A layer is kept when it passes both the given filter and the filter named Corridor
        /// Mapper. A missing filter of either kind lets every layer through.
        /// </summary>
        private static List<string> GetLayerNames(Transaction adTransaction, LayerFilter filter)
        {
            List<string> retVal = new List<string>();

            LayerTableRecord cLRec = null;
            LayerTable curLayers = adTransaction.GetObject(GetActiveDocument().Database.LayerTableId, OpenMode.ForRead) as LayerTable;

            LayerFilter managerLayFiltCurrent = getCorridorMapperLayerFilter();

            foreach (ObjectId layId in curLayers)
            {
                cLRec = adTransaction.GetObject(layId, OpenMode.ForRead) as LayerTableRecord;

                if (filter == null || filter.Filter(cLRec) == true)
                {
                    if (managerLayFiltCurrent == null || managerLayFiltCurrent.Filter(cLRec) == true)
                    {
                        retVal.Add(cLRec.Name);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the nested filter named Corridor Mapper under the filter tree's root, or null.
        /// When several filters share that name, the last one found wins.
        /// </summary>
        private static LayerFilter getCorridorMapperLayerFilter()
        {
            LayerFilter managerLayFiltCurrent = null;

            //Careful here; to iterate over a LayerFilterCollection, you 
            //must use its Root property; it does not itself implement IEnumerable.
            LayerFilterTree adLayerFilterTree = GetActiveDocument().Database.LayerFilters;
            foreach (LayerFilter f in adLayerFilterTree.Root.NestedFilters)
            {
                if (f.Name == "Corridor Mapper")
                {
                    managerLayFiltCurrent = f;
                }
            }

            return managerLayFiltCurrent;
        }

        /// <summary>
        /// Renames the layer to the name of the subassembly, unless a layer with that name exists already.
        /// </summary>
        internal static void RenameLayerOfSubassembly(string layerName, ObjectId subId)
        {
            // Renames layerName to the trimmed name of the subassembly, under a document lock.
            // Throws when a layer with the new name already exists or the rename fails; the
            // transaction is then left uncommitted. When no layer has layerName, it commits
            // without changes.
            using (DocumentLock acadDocLock = GetActiveDocument().LockDocument())
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    try
                    {
                        string subAssemblyName = layerName;
                        using (Subassembly subassembly = adTransaction.GetObject(subId, OpenMode.ForRead) as Subassembly)
                        {
                            // The new layer name is the subassembly name with surrounding spaces
                            // trimmed.
                            subAssemblyName = subassembly.Name.Trim();
                        }

                        LayerTable currentLayers = (LayerTable)adTransaction.GetObject(GetActiveDocument().Database.LayerTableId, OpenMode.ForWrite);

                        LayerTableRecord cLayer = null;

                        if (!currentLayers.Has(subAssemblyName))
                        {
                            foreach (ObjectId layId in (SymbolTable)currentLayers)
                            {
                                cLayer = adTransaction.GetObject(layId, OpenMode.ForWrite) as LayerTableRecord;
                                if (cLayer.Name == layerName)
                                {
                                    try
                                    {
                                        cLayer.Name = subAssemblyName;
                                        // Only the first layer with the old name is renamed.
                                        break;
                                    }
                                    catch (System.Exception renameException)
                                    {
                                        // A known reason, layer 0 or a forbidden character,
                                        // replaces the library's message.
                                        string message = getLayerNameError(cLayer.Name);
                                        if (message == "")
                                        {
                                            message = renameException.Message;
                                        }

                                        throw new System.Exception(message);
                                    }
                                }
                            }
                        }
                        else
                        {
                            throw new System.Exception(MapperStatics.error_LayerExists);
                        }

                        adTransaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        // Errors are rethrown to the caller; the using blocks still dispose the
                        // transaction and release the lock.
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the name of every given subassembly to layerName in one transaction, under a
        /// document lock.
        /// </summary>
        internal static void SetSubassemblyNames(List<ObjectId> subIds, string layerName)
        {
            using (var ediDocLock = GetActiveDocument().LockDocument())
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    //Rename each subassembly
                    foreach (ObjectId subId in subIds)
                    {
                        (adTransaction.GetObject(subId, OpenMode.ForWrite) as Subassembly).Name = layerName;
                    }

                    adTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the message that explains why the layer name cannot be used, or an empty string.
        /// </summary>
        private static string getLayerNameError(string layerName)
        {
            // Layer 0 gets its own message. Otherwise any listed character gives the invalid-name
            // message, and otherwise the result is empty.
            string message = "";

            if (layerName == MapperStatics.layerZeroName)
            {
                message = MapperStatics.error_cannotRenameLayerZero;
            }
            else
            {
                foreach (char invalidChar in new char[] { '<', '>', '/', ',', '=', '`', '"', ':', '|', ';', '*', '?', '\\' })
                {
                    if (layerName.Contains(invalidChar))
                    {
                        message = MapperStatics.error_invalidLayerName;
                        break;
                    }
                }
            }

            return message;
        }

        internal static void WriteToEditor(string message)
        {
            GetActiveDocument().Editor.WriteMessage(message);
        }

        #region IExtensionApplication Members

        public void Initialize()
        {
        }

        public void Terminate()
        {
            // AutoCAD calls Terminate when the application unloads, and it runs SendPing.
            SendPing();
        }

        #endregion

        #region Analytics

        private void SendPing()
        {
        }

        #endregion
    }
}
