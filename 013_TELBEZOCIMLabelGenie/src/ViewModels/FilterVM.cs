/*
 * View model behind the filter dialog. It works on a clone of the filter settings and runs the
 * provider's filter query over the databases supplied by a DatabaseManager, collecting the handles
 * of matching objects. Manually picked handles are kept apart from the filter results: any handle
 * found by the filter is removed from the manual list. Include and exclude patterns change either
 * by picking an object in the drawing, while the dialog windows are hidden, or through a text
 * editor. Each such change reruns the query. EnabledHelper lets the view ask, by field name,
 * whether the provider supports a filter field.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Wpf.Shared.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Window = System.Windows.Window;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    class FilterVM : C3D.Shared.ViewModels.Windows.FilterViewModel
    {
        public DataSourceProvider Provider { get; }
        public bool IncludeXrefs { get; }
        public DatabaseManager DatabaseManager { get; }
        public bool LimitedToSingle { get; }
        public EnabledHelper IsEnabled { get; }
        public DrawingSettings DrawingSettings { get; }
        public LabelSettings LabelSettings { get; }
        public Window Window { get; set; }

        public FilterVM(FilterSettings filterSettings,
            DrawingSettings drawingSettings,
            LabelSettings labelSettings, 
            DataSourceProvider provider, 
            bool includeXrefs, 
            bool limitedToSingle,
            bool showManualSelection = false,
            bool findOnlySurveyPoints = false) : base(Commands.CivilAddIn, filterSettings, provider.ObjectTypes, findOnlySurveyPoints)
        {
            // Edits made by this class go to a clone, held in Settings, rather than to the
            // FilterSettings object the caller passed in.
            Settings = filterSettings.Clone();
            Provider = provider;
            LimitedToSingle = limitedToSingle;
            LabelSettings = labelSettings;
            DrawingSettings = drawingSettings;
            IsEnabled = new EnabledHelper(Provider);
            // Xrefs are searched only when all three agree: the caller asks for them, the label
            // provider supports them and the drawing settings enable them.
            IncludeXrefs = includeXrefs && ProviderMapper.GetLabelProvider(LabelSettings.LabelName).SupportsXref && drawingSettings.IncludeXrefs;
            // When this is null, ByFilterSelectionExecute skips the query altogether; Dispose
            // releases it.
            DatabaseManager = drawingSettings.CreateDatabaseManager();

            ByFilterSelectionCommand = new AddInRelayCommand(ByFilterSelectionExecute);
            ClearAllFiltersCommand = new AddInRelayCommand(ClearAllFiltersExecute);
            SelectInDrawingCommand = new AddInRelayCommand(OnSelectInDrawingExecute);

            ClearManuallySelectedObjectsCommand = new AddInRelayCommand(ClearManuallySelectedObjectsExecute);
            ShowSelectedCommand = new AddInRelayCommand(OnShowSelectedExecute);

            AddToIncludeCommand = new AddInRelayCommand(AddToIncludeExecute, AddToIncludeCanExecute);
            AddToExcludeCommand = new AddInRelayCommand(AddToExcludeExecute, AddToExcludeCanExecute);

            ExpandToIncludeCommand = new AddInRelayCommand(OnExpandToIncludeExecute);
            ExpandToExcludeCommand = new AddInRelayCommand(OnExpandToExcludeExecute);
            // Running the query once fills FilterSelectedObjects for the opening state. It may
            // already remove overlapping manual picks, and it can show a message box during
            // construction.
            ByFilterSelectionExecute(new object());
            RaisePropertyChanged(nameof(IsEnabled));
        }

        public ICommand ByFilterSelectionCommand { get; }
        public override void ByFilterSelectionExecute(object obj)
        {
            if (DatabaseManager != null)
            {
                var selectedObjects = new List<Handle>();
                int count = 0;
                // Each read database, including xrefs when IncludeXrefs is set, gets its own
                // transaction, and the handles from all of them go into one list.
                DatabaseManager.Do(dbInfo =>
                {
                    foreach (var dbInfoDatabase in dbInfo.GetReadDatabases(IncludeXrefs))
                    {
                        using (var trans = dbInfoDatabase.Database.TransactionManager.StartTransaction())
                        {
                            var objectIds = Provider.GetFilteredIds(dbInfoDatabase.Database, trans, Settings);
                            foreach (ObjectId objectId in objectIds)
                            {
                                selectedObjects.Add(objectId.Handle); 
                            }
                            count += objectIds.Count();
                        }
                    }
                });

                // The new result replaces the previous filter list as a whole; the sync then drops
                // manual picks the filter now covers.
                Settings.FilterSelectedObjects = selectedObjects;
                SyncFilterAndManualObjectCollections();
            }
        }

        public ICommand ClearAllFiltersCommand { get; }

        private void ClearAllFiltersExecute(object obj)
        {
            // Every listed filter field is reset to a fresh FilterProperty before the query
            // reruns, so the filter list reflects the cleared criteria.
            Settings.Layer = new FilterSettings.FilterProperty();
            Settings.LayerDesc = new FilterSettings.FilterProperty();
            Settings.RawDesc = new FilterSettings.FilterProperty();
            Settings.FullDesc = new FilterSettings.FilterProperty();
            Settings.PointGroup = new FilterSettings.FilterProperty();
            Settings.ObjectName = new FilterSettings.FilterProperty();
            Settings.ObjectDesc = new FilterSettings.FilterProperty();
            Settings.ObjectStyle = new FilterSettings.FilterProperty();
            Settings.HatchPattern = new FilterSettings.FilterProperty();
            Settings.Site = new FilterSettings.FilterProperty();
            Settings.Surface = new FilterSettings.FilterProperty();
            Settings.PipeNetwork = new FilterSettings.FilterProperty();
            Settings.PressureNetwork = new FilterSettings.FilterProperty();

            ByFilterSelectionExecute(new object());
        }

        public ICommand SelectInDrawingCommand { get; }

        public override void OnSelectInDrawingExecute(object obj)
        {
            // The provider runs the interactive pick and is given the current manual list; a null
            // result means the pick was abandoned, and nothing changes.
            var selectedObjects = Provider.GetManualObjectSelection(Settings.ManuallySelectedObjects);
            if (selectedObjects == null) return;

            var beforeRemoval = selectedObjects.Count();
            // Picks already found by the filter are dropped with a notice; for example, picking
            // three objects, one of which the filter already holds, stores two.
            selectedObjects = selectedObjects
                .Where(x => !Settings.FilterSelectedObjects.Any(y => y == x))
                .ToList();
            if (selectedObjects.Count() != beforeRemoval)
            {
                MessageBox.Show("Some of the selected objects are already present in the filter collection.", "", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            if (selectedObjects != null)
            {
                // The list returned by the provider replaces ManuallySelectedObjects rather than
                // being appended to it.
                Settings.ManuallySelectedObjects = selectedObjects.ToList();
            }

            SyncFilterAndManualObjectCollections();
        }

        public ICommand ClearManuallySelectedObjectsCommand { get; }

        private void ClearManuallySelectedObjectsExecute(object obj)
        {
            Settings.ManuallySelectedObjects = new List<Handle>();
            SyncFilterAndManualObjectCollections();
        }

        public ICommand ShowSelectedCommand { get; }
        private void OnShowSelectedExecute(object obj)
        {
            // On OK, the manual list becomes exactly the handles left in the report's
            // SelectedObjects; on cancel it is left as it was.
            var vm = new SelectedObjectReportVM(Settings.ManuallySelectedObjects);
            var result = Application.ShowModalWindow(new SelectedObjectReportWindow(vm));
            if (result == true)
            {
                var selectedHandles = new List<Handle>();
                foreach (var selectedObject in vm.SelectedObjects)
                {
                    selectedHandles.Add(selectedObject.Handle);
                }

                Settings.ManuallySelectedObjects = selectedHandles;
            }

            // Whether the report was confirmed or not, the editor's implied selection is cleared
            // and the drawing regenerated.
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.SetImpliedSelection(new ObjectId[] { });
            ed.Regen();
        }

        /// <summary>
        /// Window must be assigned before any pick command runs. It is hidden together with its
        /// owner so the user can reach the drawing. ShowWindows reopens it through ShowDialog,
        /// which blocks until that window closes.
        /// </summary>
        void HideWindows()
        {
            Window.Hide();
            OwnerWindow.Hide();
        }

        void ShowWindows()
        {
            OwnerWindow.Show();
            Window.ShowDialog();
        }

        public ICommand AddToIncludeCommand { get; }

        private void AddToIncludeExecute(object obj)
        {
            try
            {
                // The finally block shows the windows again even when the pick is abandoned (the
                // early return) or an exception is thrown.
                HideWindows();
                // The command parameter's text names a property on both FilterSettings and
                // FilterCriteria, for example "Layer" reads Settings.Layer and criteria.Layer. If
                // either type lacks that name, GetProperty returns null and the next call throws.
                var propertyType = obj.ToString();
                var criteria = GetCriteria();
                if (criteria == null) return;
                var current = Settings.GetType().GetProperty(propertyType).GetValue(Settings) as FilterSettings.FilterProperty;
                var value = criteria.GetType().GetProperty(propertyType).GetValue(criteria) as string;
                // An empty Include takes the picked value. Otherwise the value is appended with ",
                // " only when MatchPatterns returns false for the existing list and the value; for
                // example, Include "A" plus a picked "B" gives "A, B".
                if (string.IsNullOrWhiteSpace(current.Include))
                {
                    current.Include = value;
                }
                else if (!FilterSettings.FilterProperty.MatchPatterns(current.Include, value))
                {
                    current.Include += ", " + value;
                }
                ByFilterSelectionExecute(new object());
            }
            finally
            {
                ShowWindows();
            }
        }

        private FilterCriteria GetCriteria()
        {
            // The pick reads from the current document inside a transaction that is committed on
            // both the cancelled path and the normal path.
            var document = Application.DocumentManager.CurrentDocument;
            var db = document.Database;
            using (var trans = db.TransactionManager.StartTransaction())
            {
                var selection = ObjectId.Null;
                // Nested selection is used when xrefs are included, so objects inside referenced
                // drawings can be picked.
                if (IncludeXrefs)
                {
                    selection = Provider.GetNestedSelection();
                }
                else
                {
                    selection = Provider.GetSelection();
                }

                if (selection.IsNull)
                {
                    trans.Commit();
                    return null;
                }

                var result = Provider.GetFilterCriteria(db, trans, selection);
                trans.Commit();
                return result;
            }
        }

        /// <summary>
        /// The parameter must be a FilterFields value or the cast throws. The execute side calls
        /// ToString on the same parameter, so the enum member's name doubles as the property name
        /// read by reflection.
        /// </summary>
        private bool AddToIncludeCanExecute(object obj)
        {
            var property = (FilterFields)obj;
            return Provider.FilterFields.HasFlag(property);
        }

        public ICommand AddToExcludeCommand { get; }

        /// <summary>
        /// Same flow as AddToIncludeExecute, but the picked value goes into Exclude.
        /// </summary>
        private void AddToExcludeExecute(object obj)
        {
            try
            {
                HideWindows();
                var propertyType = obj.ToString();
                var criteria = GetCriteria();
                if (criteria == null) return;
                var current = Settings.GetType().GetProperty(propertyType).GetValue(Settings) as FilterSettings.FilterProperty;
                var value = criteria.GetType().GetProperty(propertyType).GetValue(criteria) as string;
                if (string.IsNullOrWhiteSpace(current.Exclude))
                {
                    current.Exclude = value;
                }
                else if (!FilterSettings.FilterProperty.MatchPatterns(current.Exclude, value))
                {
                    current.Exclude += ", " + value;
                }
                ByFilterSelectionExecute(new object());
            }
            finally
            {
                ShowWindows();
            }
        }

        private bool AddToExcludeCanExecute(object obj)
        {
            var property = (FilterFields)obj;
            return Provider.FilterFields.HasFlag(property);
        }

        private void SyncFilterAndManualObjectCollections()
        {
            // Manual handles that also appear in the filter list are removed, with a notice when
            // any were, which keeps each handle in at most one collection. nameof yields only the
            // member names, so the change events are raised on this view model under
            // "FilterSelectedObjects" and "ManuallySelectedObjects".
            var beforeRemoval = Settings.ManuallySelectedObjects.Count();
            Settings.ManuallySelectedObjects = Settings.ManuallySelectedObjects.Where(x => !Settings.FilterSelectedObjects.Any(y => y == x)).ToList();
            if (beforeRemoval != Settings.ManuallySelectedObjects.Count())
            {
                MessageBox.Show("Objects picked up by the filter query have been removed from the manually selected collection", "", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            RaisePropertyChanged(nameof(Settings.FilterSelectedObjects));
            RaisePropertyChanged(nameof(Settings.ManuallySelectedObjects));
            RaisePropertyChanged(nameof(AllSelectedObjectsCount));
        }

        public ICommand ExpandToIncludeCommand { get; }
        /// <summary>
        /// Whatever FilterFieldEditor.Edit returns is written back as the Include pattern list, and
        /// the query is rerun.
        /// </summary>
        public override void OnExpandToIncludeExecute(object obj)
        {
            var propertyType = obj.ToString();
            var current = Settings.GetType().GetProperty(propertyType).GetValue(Settings) as FilterSettings.FilterProperty;
            current.Include = FilterFieldEditor.Edit(current.Include);
            ByFilterSelectionExecute(new object());
        }

        public ICommand ExpandToExcludeCommand { get; }
        public override void OnExpandToExcludeExecute(object obj)
        {
            var propertyType = obj.ToString();
            var current = Settings.GetType().GetProperty(propertyType).GetValue(Settings) as FilterSettings.FilterProperty;
            // Mirrors the include editor, writing the edited text to Exclude.
            current.Exclude = FilterFieldEditor.Edit(current.Exclude);
            ByFilterSelectionExecute(new object());
        }

        public void Dispose()
        {
            // Releases the DatabaseManager created in the constructor.
            DatabaseManager?.Dispose();
        }

        public class EnabledHelper
        {
            public EnabledHelper(DataSourceProvider provider)
            {
                this.Provider = provider;
            }

            DataSourceProvider Provider { get; }

            [Obfuscation(Exclude = true)]
            public bool this[string filterField]
            {
                get
                {
                    // Names that do not parse as FilterFields give false. HasFlag is true only
                    // when every bit of the parsed value is set in the provider's fields.
                    if (Enum.TryParse(filterField, out FilterFields field))
                        return Provider.FilterFields.HasFlag(field);
                    return false;
                }
            }
        }
    }
}
