/*
 * Backs a filter dialog whose include and exclude patterns live in FilterSettings properties
 * addressed by name. The add commands read the selected entity's FilterCriteria through the data
 * source and append the value of the same-named property to a pattern list. The edit commands hand
 * a pattern list to FilterFieldEditor and store what it returns. EnabledHelper and the CanExecute
 * checks enable a field only when the data source's FilterFields flags include it. Dispose
 * releases the xref database manager created in the constructor.
 */
using System;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Commands.LayerPlus;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class FilterVM : ViewModelBase, IDisposable
    {
        #region Fields

        private readonly FilterSettings _settings;
        private readonly DataSourceProvider _dataSource;
        private readonly bool _includeXrefs;
        private readonly DatabaseManager _xrefDatabaseManager;
        private readonly bool _includeProxies;
        private readonly EnabledHelper _enabledHelper;
        private readonly DrawingSettings _drawingSettings;
        private readonly LabelSettings _labelSettings;
        private readonly ICommand _addToInCommand;
        private readonly ICommand _addToExCommand;
        private readonly ICommand _editInCommand;
        private readonly ICommand _editExCommand;

        #endregion

        #region Constructors

        public FilterVM(FilterSettings settings, DrawingSettings drawingSettings, LabelSettings labelSettings, DataSourceProvider dataSource, bool includeXrefs, bool includeProxies)
        {
            // Edits made by the commands go to the object returned by Clone, not to the settings
            // passed in.
            _settings = settings.Clone();
            _dataSource = dataSource;
            _includeProxies = includeProxies;
            _labelSettings = labelSettings;
            _drawingSettings = drawingSettings;
            _enabledHelper = new EnabledHelper(DataSource);
            // Xrefs are included only when the caller asks, the label's provider allows xrefs in
            // criteria and the drawing settings enable them; any false condition turns it off.
            _includeXrefs = includeXrefs && ProviderMapper.GetProvider(LabelSettings.LabelName).LabelAllowsXrefsInCriteria() && drawingSettings.IncludeXrefs;
            // This view model owns the manager and disposes it in Dispose.
            _xrefDatabaseManager = drawingSettings.CreateDatabaseManager();

            _addToInCommand = new RelayCommand(AddToInclude, CanAddToInclude);
            _addToExCommand = new RelayCommand(AddToExclude, CanAddToExclude);
            _editInCommand = new RelayCommand(EditInclude);
            _editExCommand = new RelayCommand(EditExclude);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when nothing is selected; otherwise the data source builds criteria for the
        /// selected object inside a transaction on the current document's database, which is
        /// disposed on both exits.
        /// </summary>
        private FilterCriteria GetSelectedEntityFilterCriteria()
        {
            FilterCriteria result;
            var database = Application.DocumentManager.CurrentDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var objectId = DataSource.GetSelection();

                if (objectId.IsNull)
                {
                    return null;
                }

                result = DataSource.GetFilterCriteria(database, transaction, objectId);
            }
            return result;
        }

        #endregion

        #region Properties

        public FilterSettings Settings
        {
            get { return _settings; }
        }

        public DataSourceProvider DataSource
        {
            get { return _dataSource; }
        }

        public bool IncludeXrefs
        {
            get { return _includeXrefs; }
        }

        public DatabaseManager XrefDatabaseManager
        {
            get { return _xrefDatabaseManager; }
        }

        public bool IncludeProxies
        {
            get { return _includeProxies; }
        }

        public EnabledHelper Enabled
        {
            get { return _enabledHelper; }
        }

        public DrawingSettings DrawingSettings
        {
            get { return _drawingSettings; }
        }

        public LabelSettings LabelSettings
        {
            get { return _labelSettings; }
        }

        #endregion

        #region Commands

        public ICommand AddToIncludeCommand
        {
            get { return _addToInCommand; }
        }

        private void AddToInclude(object param)
        {
            // The command parameter must be a FilterFields value whose name matches a
            // FilterProperty on FilterSettings and a string property on FilterCriteria, because
            // CanAddToInclude casts the same parameter to FilterFields.
            var propertyName = param.ToString();

            var criteria = GetSelectedEntityFilterCriteria();

            if (criteria == null)
            {
                return;
            }

            var fp = Settings.GetType().GetProperty(propertyName).GetValue(Settings) as FilterSettings.FilterProperty;
            var vl = criteria.GetType().GetProperty(propertyName).GetValue(criteria) as string;

            // An empty list takes the value as is; otherwise the value is appended after a comma
            // only when MatchPatterns returns false, so a value the list already matches is not
            // added twice. Example: Include "L1", value "L2", no match gives "L1,L2".
            if (string.IsNullOrWhiteSpace(fp.Include))
            {
                fp.Include = vl;
                return;
            }
            if (FilterSettings.FilterProperty.MatchPatterns(fp.Include, vl) == false)
            {
                fp.Include = fp.Include + "," + vl;
            }
        }

        private bool CanAddToInclude(object param)
        {
            // The cast throws if the parameter is not a FilterFields value.
            var fe = (FilterFields)param;
            // With a flags enum, HasFlag is true only when every bit of fe is set; a zero value
            // always passes.
            return DataSource.FilterFields.HasFlag(fe);
        }

        public ICommand AddToExcludeCommand
        {
            get { return _addToExCommand; }
        }

        private void AddToExclude(object param)
        {
            // Same steps as AddToInclude, applied to the Exclude list of the named property.
            var propertyName = param.ToString();

            var criteria = GetSelectedEntityFilterCriteria();

            if (criteria == null)
            {
                return;
            }

            var fp = Settings.GetType().GetProperty(propertyName).GetValue(Settings) as FilterSettings.FilterProperty;
            var vl = criteria.GetType().GetProperty(propertyName).GetValue(criteria) as string;

            // Example: Exclude "" and value "X" gives "X"; Exclude "X" and value "Y" without a
            // match gives "X,Y".
            if (string.IsNullOrWhiteSpace(fp.Exclude))
            {
                fp.Exclude = vl;
                return;
            }
            if (FilterSettings.FilterProperty.MatchPatterns(fp.Exclude, vl) == false)
            {
                fp.Exclude = fp.Exclude + "," + vl;
            }
        }

        private bool CanAddToExclude(object param)
        {
            var fe = (FilterFields)param;
            return DataSource.FilterFields.HasFlag(fe);
        }

        public ICommand EditIncludeCommand
        {
            get { return _editInCommand; }
        }

        private void EditInclude(object param)
        {
            var propertyName = param.ToString();

            // The parameter's text names the FilterProperty, as in the add commands.
            var fp = Settings.GetType().GetProperty(propertyName).GetValue(Settings) as FilterSettings.FilterProperty;

            // Whatever string the editor returns replaces the include list.
            fp.Include = FilterFieldEditor.EditInternal(fp.Include);
        }

        public ICommand EditExcludeCommand
        {
            get { return _editExCommand; }
        }

        private void EditExclude(object param)
        {
            var propertyName = param.ToString();

            var fp = Settings.GetType().GetProperty(propertyName).GetValue(Settings) as FilterSettings.FilterProperty;

            // Whatever string the editor returns replaces the exclude list.
            fp.Exclude = FilterFieldEditor.EditInternal(fp.Exclude);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Gives bindings an indexer keyed by field name, such as Enabled[SomeField], to enable
        /// controls per field.
        /// </summary>
        public class EnabledHelper
        {
            #region Fields

            private readonly DataSourceProvider _dataSource;

            #endregion

            #region Constructors

            public EnabledHelper(DataSourceProvider dataSource)
            {
                _dataSource = dataSource;
            }

            #endregion

            #region Methods

            private DataSourceProvider GetDataSource()
            {
                return _dataSource;
            }

            #endregion

            #region Properties

            public bool this[string fieldName]
            {
                get
                {
                    FilterFields ff;
                    // Names that do not parse give false; Enum.TryParse also accepts numeric text
                    // and comma-separated names, and a combined value is true only when all its
                    // flags are set.
                    return Enum.TryParse(fieldName, out ff) && GetDataSource().FilterFields.HasFlag(ff);
                }
            }

            #endregion
        }

        #endregion

        #region Implementations

        public void Dispose()
        {
            XrefDatabaseManager?.Dispose();
        }

        #endregion
    }
}
