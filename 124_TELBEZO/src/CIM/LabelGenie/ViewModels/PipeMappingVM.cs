/*
 * View model for a list of pipe network mappings: it wraps each mapping in a PartsListVM, shows
 * them in PartsLists and applies every add, remove and import to the caller's collection as well.
 * The constructor reads the Civil 3D pipe network settings and label style collections in a
 * transaction that is never committed, filling static lists of label style names and default
 * names. Import opens the current drawing, builds a temporary network with one throwaway pipe and
 * structure, and walks every parts list in the drawing. It then aborts the transaction so none of
 * these drawing objects remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.LayerManager.PlottableLayerSystem;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    class PipeMappingVM : ViewModelBase
    {
        /// <summary>
        /// The caller's collection, kept in step with PartsLists by every command so the caller
        /// sees the edits without copying back.
        /// </summary>
        readonly System.Collections.Generic.ICollection<PipeNetworkMapping> _Mappings;
        readonly ObservableCollection<PartsListVM> mPartsList;

        PartsListVM _SelectedPartsList;
        public PipeMappingVM(System.Collections.Generic.ICollection<PipeNetworkMapping> Mappings)
        {
            // Created first because Progress is exposed through a readonly field that Import
            // needs.
            _Progress = new ProgressNotifier();

            AddCommand = new RelayCommand(ExecuteAddCommand, CanExecuteAddCommand);
            RemoveCommand = new RelayCommand(ExecuteRemoveCommand, CanExecuteRemoveCommand);
            ImportCommand = new RelayCommand(ExecuteImportCommand);

            // Used only to read objects; it is disposed in the finally block without a commit.
            var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
            var trans = db.TransactionManager.StartTransaction();
            try
            {
                using (var doc = CivilDocument.GetCivilDocument(db))
                {
                    var settings = doc.Settings.GetSettings<SettingsPipeNetwork>();
                    // The six default names come from the drawing's pipe network settings, not
                    // from the style collections below.
                    SelectedPlanLabelStyle = settings.Styles.PipePlanLabel.Value;
                    SelectedProfileLabelStyle = settings.Styles.PipeProfileLabel.Value;
                    SelectedCrossSectionLabelStyle = settings.Styles.PipeSectionLabel.Value;

                    SelectedStructurePlanLabelStyle = settings.Styles.StructurePlanLabel.Value;
                    SelectedStructureProfileLabelStyle = settings.Styles.StructureProfileLabel.Value;
                    SelectedStructureCrossSectionLabelStyle = settings.Styles.StructureSectionLabel.Value;

                    // The plan and profile lists are both built from PlanProfileLabelStyles, so
                    // they hold the same names. The three structure lists below likewise share one
                    // source.
                    PlanLabelStyles = doc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles.Select(labelStyleId => { using (var labelStyle = trans.GetObject<LabelStyle>(labelStyleId, OpenMode.ForRead)) { return labelStyle.Name; } }).ToList();
                    ProfileLabelStyles = doc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles.Select(labelStyleId => { using (var labelStyle = trans.GetObject<LabelStyle>(labelStyleId, OpenMode.ForRead)) { return labelStyle.Name; } }).ToList();
                    CrossSectionLabelStyles = doc.Styles.LabelStyles.PipeLabelStyles.CrossSectionLabelStyles.Select(labelStyleId => { using (var labelStyle = trans.GetObject<LabelStyle>(labelStyleId, OpenMode.ForRead)) { return labelStyle.Name; } }).ToList();

                    StructurePlanLabelStyles = doc.Styles.LabelStyles.StructureLabelStyles.LabelStyles.Select(labelStyleId => { using (var labelStyle = trans.GetObject<LabelStyle>(labelStyleId, OpenMode.ForRead)) { return labelStyle.Name; } }).ToList();
                    StructureProfileLabelStyles = doc.Styles.LabelStyles.StructureLabelStyles.LabelStyles.Select(labelStyleId => { using (var labelStyle = trans.GetObject<LabelStyle>(labelStyleId, OpenMode.ForRead)) { return labelStyle.Name; } }).ToList();
                    StructureCrossSectionLabelStyles = doc.Styles.LabelStyles.StructureLabelStyles.LabelStyles.Select(labelStyleId => { using (var labelStyle = trans.GetObject<LabelStyle>(labelStyleId, OpenMode.ForRead)) { return labelStyle.Name; } }).ToList();

                    // Each mapping gets its own PartsListVM, in the order of the caller's
                    // collection.
                    mPartsList = new ObservableCollection<PartsListVM>(Mappings.Select(m => new PartsListVM(m)));
                    // SortLogical receives a snapshot of the same items ordered by Name.
                    PartsLists.SortLogical(PartsLists.OrderBy(p => p.Name).ToList());
                    _Mappings = Mappings;
                }
            }
            finally
            {
                trans?.Dispose();
            }
            // Runs after the transaction is disposed, and gives null when no mappings were passed
            // in.
            SelectedPartsList = PartsLists.FirstOrDefault();
        }


        public ObservableCollection<PartsListVM> PartsLists => mPartsList;

        public PartsListVM SelectedPartsList
        {
            get => _SelectedPartsList;
            set
            {
                _SelectedPartsList = value;
                RaisePropertyChanged(@"SelectedPartsList");
            }
        }

        /// <summary>
        /// These are static, so each new instance overwrites them for all instances.
        /// </summary>
        public static List<string> PlanLabelStyles { get; private set; }
        public static List<string> ProfileLabelStyles { get; private set; }
        public static List<string> CrossSectionLabelStyles { get; private set; }
        public static string SelectedPlanLabelStyle { get; private set; }
        public static string SelectedProfileLabelStyle { get; private set; }
        public static string SelectedCrossSectionLabelStyle { get; private set; }

        public static List<string> StructurePlanLabelStyles { get; private set; }
        public static List<string> StructureProfileLabelStyles { get; private set; }
        public static List<string> StructureCrossSectionLabelStyles { get; private set; }
        public static string SelectedStructurePlanLabelStyle { get; private set; }
        public static string SelectedStructureProfileLabelStyle { get; private set; }
        public static string SelectedStructureCrossSectionLabelStyle { get; private set; }


        #region AddCommand

        public ICommand AddCommand { get; }
        /// <summary>
        /// The counter starts at 1 and rises until no list has that exact name. With "Part list 1"
        /// and "Part list 2" present, it tries 1, then 2, and picks "Part list 3". The test is
        /// case-sensitive, so "part list 1" does not block 1.
        /// </summary>
        private void ExecuteAddCommand(object parameter)
        {
            var newMapping = new PipeNetworkMapping();
            int i = 0;
            var name = "";
            do
            {
                i++;
                name = $"Part list {i}";
            } while (PartsLists.Any(f => f.Name.Equals(name)));

            newMapping.Name = name;
            PartsLists.Add(new PartsListVM(newMapping));
            PartsLists.SortLogical(PartsLists.OrderBy(p => p.Name).ToList());
            _Mappings.Add(newMapping);
        }
        /// <summary>
        /// Returns true only when no mapping's name equals the parameter, ignoring case with the
        /// invariant culture. The parameter is cast to string.
        /// </summary>
        private bool CanExecuteAddCommand(object parameter)
        {
            var name = (string)parameter;
            return _Mappings.All(m => !m.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }
        #endregion AddCommand

        #region RemoveCommand
        public ICommand RemoveCommand { get; }
        /// <summary>
        /// The index is read before removal so the selection can move to the item that takes its
        /// place. With three lists and the third removed, Count becomes 2 and Math.Min(2, 1)
        /// selects index 1.
        /// </summary>
        private void ExecuteRemoveCommand(object parameter)
        {
            var selPartsList = this.SelectedPartsList;
            var idx = PartsLists.IndexOf(selPartsList);
            PartsLists.Remove(selPartsList);
            _Mappings.Remove(selPartsList.ToModel());
            // When the last list is removed, SelectedPartsList is left as it was.
            if (PartsLists.Count > 0)
            {
                SelectedPartsList = PartsLists[Math.Min(idx, PartsLists.Count - 1)];
            }
        }
        /// <summary>
        /// Removal needs a selection to act on.
        /// </summary>
        private bool CanExecuteRemoveCommand(object parameter)
        {
            return SelectedPartsList != null;
        }
        #endregion RemoveCommand

        #region ImportCommand
        public ICommand ImportCommand { get; }
        private void ExecuteImportCommand(object parameter)
        {
            var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
            var civilDoc = CivilApplication.ActiveDocument;
            try
            {
                // Reset in the finally block, so the indicator is hidden even when the import
                // throws.
                ShowProgress = true;
                Progress.IsIndeterminate = true;
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    // The network name is the current time as a string, with slashes removed.
                    var pipeNetworkName = System.DateTime.Now.ToString().Replace(@"/", @"");
                    var networkId = Network.Create(civilDoc, ref pipeNetworkName);
                    // The first parts list in the drawing supplies the families for the throwaway
                    // pipe and structure. First() throws if the drawing has no parts lists, and
                    // the [0] index below throws if that list has no pipe family; a list with no
                    // structure family gives no throwaway structure.
                    var firstPartsList = civilDoc.Styles.PartsListSet.First();
                    // The network's parts list is set to the first list here and changed on each
                    // loop pass below.
                    using (var network = trans.GetObject<Network>(networkId, OpenMode.ForWrite))
                    using (var partsListDefinition = trans.GetObject<PartsList>(firstPartsList, OpenMode.ForRead))
                    using (var pipePartFamily = trans.GetObject<PartFamily>(partsListDefinition.GetPartFamilyIdsByDomain(DomainType.Pipe)[0], OpenMode.ForRead))
                    using (var sturctPartFamily = partsListDefinition.GetPartFamilyIdsByDomain(DomainType.Structure).Count > 0 ? trans.GetObject<PartFamily>(partsListDefinition.GetPartFamilyIdsByDomain(DomainType.Structure)[0], OpenMode.ForRead) : null)
                    {
                        network.PartsListId = firstPartsList;
                        var prPipeId = ObjectId.Null;
                        // The throwaway pipe runs from the origin to (1,1,1) and uses entry 0 of
                        // the first pipe family.
                        network.AddLinePipe(pipePartFamily.Id, pipePartFamily[0], new LineSegment3d(Point3d.Origin, Point3d.Origin + new Vector3d(1, 1, 1)), ref prPipeId, false);

                        var prStructId = ObjectId.Null;
                        if (sturctPartFamily != null)
                            network.AddStructure(sturctPartFamily.Id, sturctPartFamily[0], Point3d.Origin, 0, ref prStructId, false);

                        using (var pipe = trans.GetObject<Pipe>(prPipeId, OpenMode.ForWrite))
                        using (var prStruct = prStructId.IsNull ? null : trans.GetObject<Structure>(prStructId, OpenMode.ForWrite))
                        {
                            // The maximum is one step per parts list, matching the single Step
                            // call at the end of each pass.
                            Progress.SetMaximum(civilDoc.Styles.PartsListSet.Count);
                            foreach (var partsListId in civilDoc.Styles.PartsListSet)
                            {
                                using (var partsList = trans.GetObject<PartsList>(partsListId, OpenMode.ForRead))
                                {
                                    // Lists are matched by name, ignoring case. A drawing list
                                    // with no match gets a new mapping, added to both collections
                                    // unsorted.
                                    var partListVM = PartsLists.FirstOrDefault(l => l.Name.Equals(partsList.Name, StringComparison.InvariantCultureIgnoreCase));
                                    if (partListVM == null)
                                    {
                                        var newMapping = new PipeNetworkMapping() { Name = partsList.Name };
                                        partListVM = new PartsListVM(newMapping);
                                        _Mappings.Add(newMapping);
                                        PartsLists.Add(partListVM);
                                    }
                                    // The network is switched to the list being read, so the pipe
                                    // and structure passed to AddPart belong to a network on that
                                    // list.
                                    network.PartsListId = partsListId;
                                    partListVM.AddPart(trans, partsList, pipe, prStruct);
                                }
                                Progress.Step();
                            }
                        }
                        // Rolls back the temporary network, pipe, structure and every other
                        // drawing change in this transaction. New mappings and VMs live only in
                        // memory and stay.
                        trans.Abort();
                    }
                }
            }
            finally
            {
                ShowProgress = false;
            }

            // Applies the name order again, since imported lists were appended at the end.
            PartsLists.SortLogical(PartsLists.OrderBy(p => p.Name).ToList());
            // An existing selection is kept; a selection is made only if there was none.
            if (SelectedPartsList == null)
            {
                SelectedPartsList = PartsLists.FirstOrDefault();
            }
        }


        /// <summary>
        /// Raises a change on every set, even when the value is the same.
        /// </summary>
        public bool ShowProgress
        {
            get => _ShowProgress;
            set
            {
                _ShowProgress = value;
                RaisePropertyChanged(nameof(ShowProgress));
            }
        }


        public ProgressNotifier Progress => _Progress;

        #endregion ImportCommand

        /// <summary>
        /// Assigning this field directly changes the value without raising the ShowProgress
        /// notification.
        /// </summary>
        public bool _ShowProgress = false;
        readonly ProgressNotifier _Progress;
    }
}
