/*
 * Edits a collection of parts-list mappings, showing one PartsListVM per mapping in name order.
 * The add, remove and import commands keep PartsLists and the caller's mapping collection in step.
 * The constructor reads the current drawing inside a transaction to fill static lists of sorted
 * label style names and default style names, which every PartsListVM reads when it builds its
 * domains. Import builds a scratch pipe network with a sample pipe and structure, points it at
 * each parts list in turn to create or refresh that list's mapping, then aborts the transaction so
 * the drawing keeps none of it. Progress and ShowProgress report the import to the view.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using NTron = Autodesk.Civil.DatabaseServices.Network;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class PipeMappingVM : CivilViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// The caller's own collection, kept so the commands can add and remove mappings in it; it
        /// is assigned inside the constructor's transaction block.
        /// </summary>
        private readonly ICollection<PipeNetworkMapping> _Mappings;
        private PartsListVM _SelectedPartsList;

        #endregion

        #region Public Constructors

        public PipeMappingVM(ICollection<PipeNetworkMapping> mappings) :
            base( TELBEZO.CIM.LabelGenie.Commands.CivilAddIn, "Pipe Mapping", new Win32WinFormWrapper(MainWindow.Instance))
        {
            AddCommand = new AddInRelayCommand(AddExecute, AddCanExecute);
            RemoveCommand = new AddInRelayCommand(RemoveExecute, RemoveCanExecute);
            ImportCommand = new AddInRelayCommand(ImportExecute);

            // The transaction is disposed without a Commit, so it only serves to read style
            // objects.
            var database = Application.DocumentManager.CurrentDocument.Database;
            using (var trans = database.TransactionManager.StartTransaction())
            {
                using (var civilDocument = CivilDocument.GetCivilDocument(database))
                {
                    var pipeSettings = civilDocument.Settings.GetSettings<Autodesk.Civil.Settings.SettingsPipeNetwork>();
                    // Each style collection is expanded through GetAllLabelStyleNames and the
                    // results are merged into one sorted list.
                    PlanPipeStyleNames = (civilDocument.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles.SelectMany(s => StyleFormattingMethods.GetAllLabelStyleNames(trans, s))).OrderBy(s => s).ToList();
                    ProfilePipeStyleNames = (civilDocument.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles.SelectMany(s => StyleFormattingMethods.GetAllLabelStyleNames(trans, s))).OrderBy(s => s).ToList();
                    SectionPipeStyleNames = (civilDocument.Styles.LabelStyles.PipeLabelStyles.CrossSectionLabelStyles.SelectMany(s => StyleFormattingMethods.GetAllLabelStyleNames(trans, s))).OrderBy(s => s).ToList();
                    PlanStructureStyleNames = (civilDocument.Styles.LabelStyles.StructureLabelStyles.LabelStyles.SelectMany(s => StyleFormattingMethods.GetAllLabelStyleNames(trans, s))).OrderBy(s => s).ToList();
                    ProfileStructureStyleNames = (civilDocument.Styles.LabelStyles.StructureLabelStyles.LabelStyles.SelectMany(s => StyleFormattingMethods.GetAllLabelStyleNames(trans, s))).OrderBy(s => s).ToList();
                    SectionStructureStyleNames = (civilDocument.Styles.LabelStyles.StructureLabelStyles.LabelStyles.SelectMany(s => StyleFormattingMethods.GetAllLabelStyleNames(trans, s))).OrderBy(s => s).ToList();

                    // Each default style id from the pipe network settings is resolved to a full
                    // name through the open transaction.
                    DefaultPlanPipeStyleName = StyleFormattingMethods.GetFullName(trans, pipeSettings.Styles.PipePlanLabelStyleId.Value);
                    DefaultProfilePipeStyleName = StyleFormattingMethods.GetFullName(trans, pipeSettings.Styles.PipeProfileLabelStyleId.Value);
                    DefaultSectionPipeStyleName = StyleFormattingMethods.GetFullName(trans, pipeSettings.Styles.PipeSectionLabelStyleId.Value);
                    DefaultPlanStructureStyleName = StyleFormattingMethods.GetFullName(trans, pipeSettings.Styles.StructurePlanLabelStyleId.Value);
                    DefaultProfileStructureStyleName = StyleFormattingMethods.GetFullName(trans, pipeSettings.Styles.StructureProfileLabelStyleId.Value);
                    DefaultSectionStructureStyleName = StyleFormattingMethods.GetFullName(trans, pipeSettings.Styles.StructureSectionLabelStyleId.Value);

                    // One PartsListVM per mapping, then put into name order by passing the sorted
                    // list to Reset.
                    PartsLists = new ObservableCollection<PartsListVM>(mappings.Select(m => new PartsListVM(m)));
                    PartsLists.Reset(PartsLists.OrderBy(p => p.Name).ToList());

                    _Mappings = mappings;
                }
            }
            // Null when no mappings were passed in, which leaves RemoveCommand disabled.
            SelectedPartsList = PartsLists.FirstOrDefault();
        }

        #endregion Public Constructors

        #region Public Properties

        public ObservableCollection<PartsListVM> PartsLists { get; }

        public PartsListVM SelectedPartsList
        {
            get
            {
                return _SelectedPartsList;
            }
            set
            {
                _SelectedPartsList = value;
                RaisePropertyChanged(nameof(SelectedPartsList));
            }
        }

        /// <summary>
        /// These lists are static and shared by every instance; each new PipeMappingVM overwrites
        /// them with the current drawing's styles.
        /// </summary>
        public static List<string> PlanPipeStyleNames { get; private set; }

        public static List<string> ProfilePipeStyleNames { get; private set; }

        public static List<string> SectionPipeStyleNames { get; private set; }

        public static List<string> PlanStructureStyleNames { get; private set; }

        public static List<string> ProfileStructureStyleNames { get; private set; }

        public static List<string> SectionStructureStyleNames { get; private set; }

        public static string DefaultPlanPipeStyleName { get; private set; }

        public static string DefaultProfilePipeStyleName { get; private set; }

        public static string DefaultSectionPipeStyleName { get; private set; }

        public static string DefaultPlanStructureStyleName { get; private set; }

        public static string DefaultProfileStructureStyleName { get; private set; }

        public static string DefaultSectionStructureStyleName { get; private set; }

        public ICommand AddCommand { get; }

        /// <summary>
        /// Picks the first unused name of the form NewPartsListN, compared case-sensitively; with
        /// NewPartsList1 and NewPartsList2 present, i reaches 3. The new item is added, the list is
        /// re-sorted, and the mapping goes into the backing collection.
        /// </summary>
        private void AddExecute(object obj)
        {
            PipeNetworkMapping mapping = new PipeNetworkMapping();
            int i = 0;
            string name;
            do
            {
                i++;
                name = $"NewPartsList{i}";
            } while (PartsLists.Any(f => f.Name.Equals(name)));

            mapping.Name = name;
            PartsLists.Add(new PartsListVM(mapping));
            PartsLists.Reset(PartsLists.OrderBy(p => p.Name).ToList());
            _Mappings.Add(mapping);
        }
        /// <summary>
        /// The command parameter is cast to a string; the command is enabled only if no mapping
        /// already uses that name, ignoring case, so "pipes" is refused when "Pipes" exists.
        /// </summary>
        private bool AddCanExecute(object obj)
        {
            string name = (string)obj;
            return _Mappings.All(m => !m.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        public ICommand RemoveCommand { get; }

        /// <summary>
        /// After removal the selection stays at the same position or moves back to the new last
        /// item. Removing index 2 of 3 leaves 2 items, so Math.Min(2, 1) selects index 1.
        /// </summary>
        private void RemoveExecute(object obj)
        {
            var selected = SelectedPartsList;
            int index = PartsLists.IndexOf(selected);
            PartsLists.Remove(selected);
            _Mappings.Remove(selected.Mapping);

            if (PartsLists.Count > 0)
            {
                SelectedPartsList = PartsLists[Math.Min(index, PartsLists.Count - 1)];
            }
        }

        private bool RemoveCanExecute(object obj)
        {
            return SelectedPartsList != null;
        }

        public ICommand ImportCommand { get; }

        private void ImportExecute(object obj)
        {
            var database = Application.DocumentManager.CurrentDocument.Database;
            var civilDocument = CivilApplication.ActiveDocument;

            try
            {
                // Progress stays indeterminate until Reset gives it the parts list count.
                ShowProgress = true;
                Progress.IsIndeterminate = true;
                using (var trans = database.TransactionManager.StartTransaction())
                {
                    // Create network
                    string name = "LabelGenieTestNetwork".Replace("-", "");
                    // The network only hosts the sample parts, because the transaction is aborted
                    // before it ends.
                    ObjectId networkId = NTron.Create(civilDocument, ref name);

                    // This loop looks for the first parts list with pipe families; lists without
                    // any are skipped. The break after the abort stops it after that first usable
                    // list, and if none qualifies no mapping is touched.
                    foreach (ObjectId partsListId in civilDocument.Styles.PartsListSet)
                    {
                        using (var network = trans.Get<NTron>(networkId, OpenMode.ForWrite))
                        using (var sourcePartsList = trans.Get<Autodesk.Civil.DatabaseServices.Styles.PartsList>(partsListId, OpenMode.ForRead))
                        {
                            var domains = sourcePartsList.GetPartFamilyIdsByDomain(Autodesk.Civil.DatabaseServices.DomainType.Pipe);
                            if (domains == null || domains.Count <= 0)
                            {
                                continue;
                            }

                            // A parts list with pipes but no structures leaves the structure
                            // family null, so no temporary structure is created.
                            var structureDomains = sourcePartsList.GetPartFamilyIdsByDomain(Autodesk.Civil.DatabaseServices.DomainType.Structure);
                            // The sample parts come from the first family of each domain and that
                            // family's first size.
                            using (var pipeFamily = trans.Get<Autodesk.Civil.DatabaseServices.Styles.PartFamily>(sourcePartsList.GetPartFamilyIdsByDomain(Autodesk.Civil.DatabaseServices.DomainType.Pipe)[0], OpenMode.ForRead))
                            using (var structureFamily = structureDomains != null && structureDomains.Count > 0 ? trans.Get<Autodesk.Civil.DatabaseServices.Styles.PartFamily>(structureDomains[0], OpenMode.ForRead) : null)
                            {
                                network.PartsListId = partsListId;

                                // Temp pipe
                                ObjectId pipeId = ObjectId.Null;
                                Autodesk.Civil.DatabaseServices.Pipe pipe = null;
                                try
                                {
                                    // The sample pipe runs from the origin to (1,1,1). If adding
                                    // or opening it throws, the exception is swallowed and pipe
                                    // stays null.
                                    network.AddLinePipe(pipeFamily.Id, pipeFamily[0], new Autodesk.AutoCAD.Geometry.LineSegment3d(Autodesk.AutoCAD.Geometry.Point3d.Origin, Autodesk.AutoCAD.Geometry.Point3d.Origin + new Autodesk.AutoCAD.Geometry.Vector3d(1, 1, 1)), ref pipeId, false);
                                    pipe = trans.Get<Autodesk.Civil.DatabaseServices.Pipe>(pipeId, OpenMode.ForWrite);
                                }
                                catch { }

                                // Temp Structure
                                ObjectId structureId = ObjectId.Null;
                                Autodesk.Civil.DatabaseServices.Structure structure = null;
                                try
                                {
                                    if (structureFamily != null)
                                    {
                                        // The sample structure is placed at the origin; failures
                                        // are swallowed the same way, leaving structure null.
                                        network.AddStructure(structureFamily.Id, structureFamily[0], Autodesk.AutoCAD.Geometry.Point3d.Origin, 0, ref structureId, false);
                                        structure = trans.Get<Autodesk.Civil.DatabaseServices.Structure>(structureId, OpenMode.ForWrite);
                                    }
                                }
                                catch { }

                                // C# allows using on a null reference, so a missing sample part
                                // simply skips its disposal.
                                using (pipe)
                                using (structure)
                                {
                                    // update mappings
                                    Progress.Reset(civilDocument.Styles.PartsListSet.Count);
                                    // This inner loop visits every parts list, including the one
                                    // that supplied the sample parts.
                                    foreach (ObjectId catalogId in civilDocument.Styles.PartsListSet)
                                    {
                                        using (var partsList = trans.Get<Autodesk.Civil.DatabaseServices.Styles.PartsList>(catalogId, OpenMode.ForRead))
                                        {
                                            // Parts lists are matched to mappings by name,
                                            // ignoring case. An unmatched list gets a new mapping
                                            // appended to both collections; it stays unsorted
                                            // until the Reset after the try block.
                                            var mapping = PartsLists.FirstOrDefault(l => l.Name.Equals(partsList.Name, StringComparison.InvariantCultureIgnoreCase));
                                            if (mapping == null)
                                            {
                                                //not found, add new
                                                PipeNetworkMapping pNetworkMapping = new PipeNetworkMapping { Name = partsList.Name };
                                                mapping = new PartsListVM(pNetworkMapping);
                                                _Mappings.Add(pNetworkMapping);
                                                PartsLists.Add(mapping);
                                            }

                                            // The network is pointed at this parts list before its
                                            // families are read together with the sample parts.
                                            network.PartsListId = catalogId;
                                            mapping.UpdateFromCatalog(trans, partsList, pipe, structure);
                                        }
                                        Progress.Step();
                                    }

                                }

                                // Aborting discards the scratch network and sample parts so the
                                // drawing is left unchanged, while the updated mappings stay in
                                // memory.
                                trans.Abort();
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The finally block hides the progress display even when the import throws.
                ShowProgress = false;
            }

            // The list is re-sorted because new mappings were appended at the end, and the first
            // item is selected if nothing was selected yet.
            PartsLists.Reset(PartsLists.OrderBy(p => p.Name).ToList());
            if (SelectedPartsList == null)
            {
                SelectedPartsList = PartsLists.FirstOrDefault();
            }
        }


        /// <summary>
        /// Backing field for ShowProgress, which the view watches through the change notification.
        /// </summary>
        public bool _ShowProgress = false;
        public bool ShowProgress
        {
            get
            {
                return _ShowProgress;
            }
            set
            {
                _ShowProgress = value;
                RaisePropertyChanged(nameof(ShowProgress));
            }
        }
        /// <summary>
        /// Used only by the import, which resets it to the parts list count and steps it once per
        /// list.
        /// </summary>
        public ProgressNotifier Progress { get; } = new ProgressNotifier();

        #endregion Public Methods
    }
}
