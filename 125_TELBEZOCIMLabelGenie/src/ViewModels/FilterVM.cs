/*
 * Builds and edits the object selection that label filtering works on. ByFilterSelectionExecute
 * asks the data source provider for the matching IDs in every database reached through
 * DatabaseManager. It stores their handles in Settings.FilterSelectedObjects, then
 * FilterSelectedObjectExecute drops any manually selected handle that also appears in that list,
 * so no handle is in both. The include and exclude commands hide the windows and let the user pick
 * an object in the drawing. They then use reflection to read the value of the field named by the
 * command parameter, add it to that field's filter pattern, and rerun the filter. ClearFilters,
 * ExpandTo and Deselect likewise finish by recomputing or reconciling the two lists.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.FilterSettings;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.TransplantedInterfaces.ViewModels;
using TELBEZO.CIM.LabelGenie.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Wpf.Mvvm;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class FilterVM : FilterViewModel
    {
        /// <summary>
        /// Used by every command for filtered IDs, drawing selection prompts, filter criteria and
        /// the FilterFields flags.
        /// </summary>
        private readonly DataSourceProvider _provider;
        #region Properties

        /// <summary>
        /// Gets the data source provider
        /// </summary>
        public DataSourceProvider Provider { get { return _provider; } }

        /// <summary>
        /// Gets whether to include xref objects
        /// </summary>
        public bool IncludeXrefs { get; }

        /// <summary>
        /// Gets the database manager
        /// </summary>
        public new DatabaseManager DatabaseManager { get; }

        /// <summary>
        /// Gets whether the help button should be visible
        /// </summary>
        public bool ShowHelpButton { get; }

        /// <summary>
        /// Gets various settings as enablement/visibility helpers for the UI
        /// </summary>
        public EnabledHelper IsEnabled { get; }

        /// <summary>
        /// Gets the current filter settings
        /// </summary>
        public DrawingSettings DrawingSettings { get; }

        /// <summary>
        /// Gets the label settings
        /// </summary>
        public LabelSettings LabelSettings { get; }

        /// <summary>
        /// Gets or sets the property editor window
        /// </summary>
        public Window PropertyEditorWindow {get; set;}

        /// <summary>
        /// These are getter-only, so they can only be assigned during construction.
        /// </summary>
        public ICommand FilterSelectionCommand { get; }
        public ICommand ClearFiltersCommand { get; }
        public ICommand SelectInDrawingCommand { get; }
        public ICommand DeselectSelectedCommand { get; }
        public ICommand ViewSelectedCommand { get; }
        public ICommand IncludeFromDrawingCommand { get; }
        public ICommand ExcludeFromDrawingCommand { get; }
        public ICommand ExpandToIncludeCommand { get; }
        public ICommand ExpandToExcludeCommand { get; }


        #endregion
        #region Methods

        public override void ByFilterSelectionExecute(object parameter)
        {
            // Without a database manager the method returns early and the previous filter
            // selection stays in place.
            if (DatabaseManager == null) return;
            List<Handle> selectedObjects = new List<Handle>();
            int count = 0;
            // Collects handles from each database that each unlocked entry yields, including xrefs
            // when IncludeXrefs is set. Each transaction is only read from and is disposed without
            // a commit.
            DatabaseManager.ForEachUnlockedDatabase(
                (dbInfo) =>
                {
                    foreach (ReadDatabaseInfo readDbInfo in dbInfo.GetLockedOrUnlockedDatabases(IncludeXrefs))
                    {
                        using (var tr = readDbInfo.Database.TransactionManager.StartTransaction())
                        {

                            var objectsInFilter = _provider.GetFilteredIds(readDbInfo.Database, tr, Settings);

                            foreach (var filteredObject in objectsInFilter)
                            {
                                selectedObjects.Add(filteredObject.Handle);
                            }

                            count += objectsInFilter.Count();

                        }
                    }
                });

            // Replaces the previous filter list as a whole. The reconciliation that follows then
            // removes any overlapping manual picks.
            Settings.FilterSelectedObjects = selectedObjects;
            FilterSelectedObjectExecute();
        }

        private void ClearFiltersExecute(object parameter)
        {
            // Resets every listed criterion to an empty FilterProperty, then reruns the filter so
            // the selection reflects the cleared criteria.
            Settings.Layer = new FilterProperty();
            Settings.LayerDesc = new FilterProperty();
            Settings.RawDesc = new FilterProperty();
            Settings.FullDesc = new FilterProperty();
            Settings.PointGroup = new FilterProperty();
            Settings.ObjectName = new FilterProperty();
            Settings.ObjectDesc = new FilterProperty();
            Settings.ObjectStyle = new FilterProperty();
            Settings.HatchPattern = new FilterProperty();
            Settings.Site = new FilterProperty();
            Settings.Surface = new FilterProperty();
            Settings.PipeNetwork = new FilterProperty();
            Settings.PressureNetwork = new FilterProperty();
            ByFilterSelectionExecute(new object());
        }

        public override void OnSelectInDrawingExecute(object parameter)
        {
            var handles = _provider.GetManualObjectSelection(Settings.ManuallySelectedObjects); 
            // A null result leaves both lists unchanged and raises no notifications.
            if (handles == null) return;
            int count = handles.Count();
            // Drops picks that are already in the filter selection. For example, if 3 objects are
            // picked and 1 is already filtered, the user is told and 2 are kept.
            handles = handles.Where(x => !Settings.FilterSelectedObjects.Any(y => y == x)).ToList();
            if (handles.Count() != count)
            {
                MessageBox.Show("Cannot select object that is already in the Filter Selection", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            if (handles != null)
            {
                Settings.ManuallySelectedObjects = handles.ToList();
            }


            FilterSelectedObjectExecute();
        }

        private void DeselectSelectedExecute(object parameter)
        {
            Settings.ManuallySelectedObjects = new List<Handle>();
            FilterSelectedObjectExecute();
        }

        private void ViewSelectedExecute(object parameter)
        {
            // The report works on the current manual list. Only a true dialog result replaces that
            // list with the handles still in viewModel.SelectedObjects.
            SelectedObjectReportVM viewModel = new SelectedObjectReportVM(Settings.ManuallySelectedObjects);
            var result = Application.ShowModalWindow(new SelectedObjectReportWindow(viewModel));
            
            if (result == true)
            {
                List<Handle> ids = new List<Handle>();

                foreach (var handle in viewModel.SelectedObjects)
                {
                    ids.Add(handle.Handle);
                }

                Settings.ManuallySelectedObjects = ids;
            }

            // Runs whatever the dialog returned: it empties the editor's implied selection and
            // regenerates the drawing.
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.SetImpliedSelection(new ObjectId[0]);
            ed.Regen();
        }

        private void HidePropertyEditor()
        {
            // Both windows are hidden so the user can pick in the drawing.
            PropertyEditorWindow.Hide();
            OwnerWindow.Hide();
        }

        private void ShowPropertyEditor()
        {
            OwnerWindow.Show();
            // The owner is shown first because ShowDialog blocks until the property editor closes.
            PropertyEditorWindow.ShowDialog();
        }

        /// <summary>
        /// The parameter must name a property that exists both on Settings, as a FilterProperty,
        /// and on FilterCriteria, as a string. For a field whose Include is "A", picking an object
        /// with value "B" gives "A;B", unless MatchPatterns reports "B" as already matched.
        /// </summary>
        private void IncludeFromDrawingExecute(object parameter)
        {
            try
            {
                HidePropertyEditor();
                string field = parameter.ToString();
                FilterCriteria filters = GetFilters();
                // A cancelled pick returns here, but the finally block still reopens the windows.
                if (filters == null) return;

                FilterProperty property = Settings.GetType().GetProperty(field).GetValue(Settings) as FilterProperty;
                string toInclude = filters.GetType().GetProperty(field).GetValue(filters) as string;
                if (string.IsNullOrWhiteSpace(property.Include))
                {
                    property.Include = toInclude;
                }
                else if (!FilterProperty.MatchPatterns(property.Include, toInclude))
                {
                    property.Include = property.Include + ";" + toInclude;
                }
                ByFilterSelectionExecute(new object());
            }
            finally
            {
                // Runs on every exit, including the early return and exceptions, so the editor is
                // always shown again.
                ShowPropertyEditor();
            }

        }

        

        private FilterCriteria GetFilters()
        {
            // Reads criteria from the current document's database. The transaction is committed on
            // both the cancelled and the found path.
            Database database = Application.DocumentManager.CurrentDocument.Database;
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                
                ObjectId selectedObject = ObjectId.Null;
                // With xrefs included, the pick can reach objects nested inside references.
                if(IncludeXrefs)
                {
                    selectedObject = _provider.GetNestedSelection();
                }
                else
                {
                    selectedObject = _provider.GetSelection();
                }

                

                if (selectedObject.IsNull)
                {
                    tr.Commit();
                    return null;
                }

                FilterCriteria filters = _provider.GetFilterCriteria(database, tr, selectedObject);

                tr.Commit();
                return filters;
            }
        }

        /// <summary>
        /// The value must be a boxed FilterFields and is tested against the provider's flags. A
        /// zero flag value always passes, because HasFlag(0) is true.
        /// </summary>
        bool HasFilterValue(object value)
        {
            FilterFields field = (FilterFields)value;
            return _provider.FilterFields.HasFlag(field);
        }

        /// <summary>
        /// Mirrors IncludeFromDrawingExecute but adds the picked value to the field's Exclude
        /// pattern instead.
        /// </summary>
        private void ExcludeFromDrawingExecute(object parameter)
        {
            try
            {
                HidePropertyEditor();
                string field = parameter.ToString();
                FilterCriteria filters = GetFilters();
                if (filters == null) return;

                FilterProperty property = Settings.GetType().GetProperty(field).GetValue(Settings) as FilterProperty;
                string toInclude = filters.GetType().GetProperty(field).GetValue(filters) as string;
                if (string.IsNullOrWhiteSpace(property.Exclude))
                {
                    property.Exclude = toInclude;
                }
                else if (!FilterProperty.MatchPatterns(property.Exclude, toInclude))
                {
                    property.Exclude = property.Exclude + ";" + toInclude;
                }
                ByFilterSelectionExecute(new object());
            }
            finally
            {
                ShowPropertyEditor();
            }
        }

        /// <summary>
        /// Same flag test as HasFilterValue.
        /// </summary>
        bool HasFilterValue2(object value)
        {
            FilterFields field = (FilterFields)value;
            return _provider.FilterFields.HasFlag(field);
        }

        /// <summary>
        /// Keeps the two lists disjoint by removing manual handles that the filter already
        /// selected. For example, with manual {h1, h2} and filter {h2, h3}, manual becomes {h1} and
        /// a message is shown.
        /// </summary>
        private void FilterSelectedObjectExecute()
        {
            int count = Settings.ManuallySelectedObjects.Count();
            Settings.ManuallySelectedObjects = Settings.ManuallySelectedObjects.Where(x => !Settings.FilterSelectedObjects.Any(y => y == x)).ToList();
            if (count != Settings.ManuallySelectedObjects.Count())
            {
                MessageBox.Show("Filter selection includes objects that were previously added by 'Select in Drawing'. They have been removed from the Filter selection.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            // Notifies the UI about the manual list, the update flag and the filter list.
            RaisePropertyChanged("DrawingSettings.ManuallySelectedObjects");
            RaisePropertyChanged("Settings.HaveFiltersBeenUpdated");
            RaisePropertyChanged("Settings.FilterSelectedObjects");
        }

        /// <summary>
        /// Replaces the field's Include pattern with what FilterFieldEditor.ClearIfSelected returns
        /// for it, then recomputes the filter selection.
        /// </summary>
        public override void OnExpandToIncludeExecute(object parameter)
        {
            string field = parameter.ToString();
            FilterProperty property = Settings.GetType().GetProperty(field).GetValue(Settings) as FilterProperty;
            property.Include = TELBEZO.CIM.LabelGenie.Windows.FilterFieldEditor.ClearIfSelected(property.Include);
            ByFilterSelectionExecute(new object());
        }

        /// <summary>
        /// Same as OnExpandToIncludeExecute, but applied to the Exclude pattern.
        /// </summary>
        public override void OnExpandToExcludeExecute(object parameter)
        {
            string field = parameter.ToString();
            FilterProperty property = Settings.GetType().GetProperty(field).GetValue(Settings) as FilterProperty;
            property.Exclude = TELBEZO.CIM.LabelGenie.Windows.FilterFieldEditor.ClearIfSelected(property.Exclude);
            ByFilterSelectionExecute(new object());
        }

        public void Dispose()
        {
            // Disposes the DatabaseManager declared in this class, if there is one.
            DatabaseManager?.Dispose();
        }
        #endregion

        /// <summary>
        /// Lets the UI bind enablement by field name through the indexer, such as IsEnabled[name].
        /// </summary>
        public class EnabledHelper
        {
            private readonly DataSourceProvider _provider;

            public EnabledHelper(DataSourceProvider provider)
            {
                _provider = provider;
            }

            private DataSourceProvider Provider { get { return _provider; } }

            public bool this[string field]
            {
                get
                {
                    FilterFields value;
                    // A name that does not parse as FilterFields gives false; otherwise the result
                    // is whether the provider's flags include it.
                    return Enum.TryParse(field, out value) && Provider.FilterFields.HasFlag(value);
                }
            }
        }
    }
}
