/*
 * Runs the filter panel for one data source provider and edits the shared FilterSettings through
 * commands. Some commands count the objects that match the current settings across the managed
 * databases. Others manage the manual selection, or add or edit include and exclude patterns for
 * one filter field. The field commands get the field as their parameter. Its name is resolved by
 * reflection against FilterSettings and FilterCriteria. After a pattern changes, the count is run
 * again so FilterSelectedObjectsCount stays current. Dispose releases the DatabaseManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Helpers;
using TELBEZO.CIM.LabelGenie.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class FilterVM : CivilViewModelBase, IDisposable
    {
        #region Properties

        public FilterSettings Settings { get; set; }

        public DataSourceProvider Provider { get; }
        public bool IncludeXrefs { get; }
        public DatabaseManager DatabaseManager { get; }
        public bool SupportsXrefs { get; }

        /// <summary>
        /// Lets bindings test a field by its name. The result is true only if the name parses as a
        /// FilterFields value and the provider's flags contain it, so an unknown name gives false.
        /// </summary>
        public class EnabledHelper
        {
            public EnabledHelper(DataSourceProvider prov)
            {
                Provider = prov;
            }

            public bool this[string str] => Enum.TryParse(str, out FilterFields field) && Provider.FilterFields.HasFlag(field);
            private DataSourceProvider Provider { get; }
        }

        public EnabledHelper IsEnabled { get; }

        public DrawingSettings DrawingSettings { get; }
        public LabelSettings LabelSettings { get; }

        public bool ShowManualSelection { get; set; }

        public int FilterSelectedObjectsCount { get; set; }

        #endregion Properties

        #region Commands

        public ICommand ByFilterSelectionCommand { get; }
        void ExecuteByFilterSelectionCommand(object param)
        {
            // The match count is summed over every database that info.ReadDatabases returns, with
            // xrefs included only when IncludeXrefs is set.
            _ = DatabaseManager.ExecuteAllDatabases(info =>
            {
                int count = 0;
                foreach (var db in info.ReadDatabases(IncludeXrefs))
                {
                    // The transaction is only read from and is never committed, so disposing it
                    // ends it without changes.
                    using (var t = db.Current.TransactionManager.StartTransaction())
                    {
                        var withinFilter = Provider.GetObjectIds(db.Current, t, Settings);
                        count += withinFilter.Count();
                    }
                }
                // The auto-property does not raise a notification itself, so the change is raised
                // by hand after the total is stored.
                FilterSelectedObjectsCount = count;
                RaisePropertyChanged("FilterSelectedObjectsCount");
            });
        }

        public ICommand SelectInDrawingCommand { get; }
        void ExecuteSelectInDrawingCommand(object param)
        {
            var ids = Provider.GetManualObjectSelection(Settings.ManuallySelectedObjects);

            // A default result keeps the current manual selection unchanged.
            if (ids == default) return;

            Settings.ManuallySelectedObjects = ids;
        }

        bool CanExecuteShowSelectedCommand(object param)
        {
            // The command is enabled only while at least one handle is selected.
            return Settings.ManuallySelectedObjects.Count() > 0;
        }

        public ICommand ShowSelectedCommand { get; }
        void ExecuteShowSelectedCommand(object param)
        {
            var vm = new SelectedObjectReportVM(Settings.ManuallySelectedObjects);
            var windowResult = Application.ShowModalWindow(new SelectedObjectReportWindow(vm));
            // The selection is replaced only when the dialog returns true, keeping the handles of
            // the objects still selected in the report. Cancel or close leaves the selection as it
            // was.
            if (windowResult == true)
            {
                var selectedObjects = new List<Handle>();
                foreach (var obj in vm.SelectedObjects)
                    selectedObjects.Add(obj.Handle);
                Settings.ManuallySelectedObjects = selectedObjects;
            }

            // Clear selection
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // The drawing's implied selection is cleared and regenerated whatever the dialog
            // result was.
            ed.SetImpliedSelection(new ObjectId[0]);
            ed.Regen();
        }

        public ICommand AddToIncludeCommand { get; }
        void ExecuteAddToIncludeCommand(object param)
        {
            // The parameter's string form must be the exact name of a property on both
            // FilterSettings and FilterCriteria. The property on FilterSettings must be a
            // FilterProperty, and the one on FilterCriteria must be a string.
            var fieldName = param.ToString();

            var selectedFilter = GetSelectedFilterProperties();
            if (selectedFilter == null) return;

            var property = Settings.GetType().GetProperty(fieldName).GetValue(Settings) as FilterSettings.FilterProperty;
            var newPattern = selectedFilter.GetType().GetProperty(fieldName).GetValue(selectedFilter) as string;

            // A blank Include takes the new pattern as it is. Otherwise the new pattern is
            // appended after a space, unless MatchPatterns matches the existing value against it.
            // For example, Include "A" plus a non-matching "B" becomes "A B".
            if (String.IsNullOrWhiteSpace(property.Include))
            {
                property.Include = newPattern;
            }
            else
            {
                if (!FilterSettings.FilterProperty.MatchPatterns(property.Include, newPattern))
                {
                    property.Include += " " + newPattern;
                }
            }

            // The match count is recomputed for the changed settings.
            ExecuteByFilterSelectionCommand(new object());
        }

        /// <summary>
        /// Returns null when the provider's pick gives a null id. Otherwise it reads the criteria
        /// from the current document's database, and the transaction is committed on both paths.
        /// </summary>
        FilterCriteria GetSelectedFilterProperties()
        {
            FilterCriteria retVal;

            var db = Application.DocumentManager.CurrentDocument.Database;
            using (var transaction = db.TransactionManager.StartTransaction())
            {
                var selectedId = Provider.GetSelection();
                if (selectedId.IsNull)
                {
                    transaction.Commit();
                    return null;
                }
                retVal = Provider.GetFilterCriteria(db, transaction, selectedId);
                transaction.Commit();
            }

            return retVal;
        }

        bool CanExecuteAddToIncludeCommand(object param)
        {
            // CanExecute casts the parameter to FilterFields while Execute uses its ToString. So
            // the parameter is a FilterFields value whose name matches the property name.
            var fieldName = (TELBEZO.CIM.LabelGenie.Enums.FilterFields)param;
            return Provider.FilterFields.HasFlag(fieldName);
        }

        public ICommand AddToExcludeCommand { get; }
        void ExecuteAddToExcludeCommand(object param)
        {
            var fieldName = param.ToString();

            var selectedFilter = GetSelectedFilterProperties();
            if (selectedFilter == null) return;

            var property = Settings.GetType().GetProperty(fieldName).GetValue(Settings) as FilterSettings.FilterProperty;
            var newPattern = selectedFilter.GetType().GetProperty(fieldName).GetValue(selectedFilter) as string;

            if (String.IsNullOrWhiteSpace(property.Exclude))
            {
                property.Exclude = newPattern;
            }
            else
            {
                if (!FilterSettings.FilterProperty.MatchPatterns(property.Exclude, newPattern))
                {
                    property.Exclude += " " + newPattern;
                }
            }

            ExecuteByFilterSelectionCommand(new object());
        }

        bool CanExecuteAddToExcludeCommand(object param)
        {
            var fieldName = (TELBEZO.CIM.LabelGenie.Enums.FilterFields)param;
            return Provider.FilterFields.HasFlag(fieldName);
        }

        public ICommand EditIncludeCommand { get; }
        void ExecuteEditIncludeCommand(object param)
        {
            var fieldName = param.ToString();

            var property = Settings.GetType().GetProperty(fieldName).GetValue(Settings) as FilterSettings.FilterProperty;
            // The current Include value is handed to the editor, and the result replaces it whole.
            property.Include = FilterFieldEditor.BuildEditedPattern(property.Include);

            ExecuteByFilterSelectionCommand(new object());
        }

        public ICommand EditExcludeCommand { get; }
        void ExecuteEditExcludeCommand(object param)
        {
            var fieldName = param.ToString();

            var property = Settings.GetType().GetProperty(fieldName).GetValue(Settings) as FilterSettings.FilterProperty;
            // Works the same way as the Include edit, but on Exclude.
            property.Exclude = FilterFieldEditor.BuildEditedPattern(property.Exclude);

            ExecuteByFilterSelectionCommand(new object());
        }
        #endregion Commands

        public void Dispose()
        {
            DatabaseManager?.Dispose();
        }
    }
}
