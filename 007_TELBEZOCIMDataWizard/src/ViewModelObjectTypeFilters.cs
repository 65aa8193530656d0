/*
 * Lets a WPF dialog edit the include, exclude and unique pattern strings of an ObjectTypeFilter
 * for one kind of drawing object. Before any command runs, the caller picks a provider with
 * GetDataSourceProvider, assigns the filter through ObjectTypeFilter and supplies point groups and
 * sites with SetListItems. Each command has the user pick an object through the provider, reads
 * its FilterCriteria inside a database transaction, and appends one value to the matching pattern
 * property by reflection. CommitChangesTo then copies the edited fields onto a target filter.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.DataWizard
{
    internal class ViewModelObjectTypeFilters : CivilViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Binds the three commands to their handlers. Each handler expects a command parameter
        /// that names a FilterCriteria property, such as "Layer".
        /// </summary>
        public ViewModelObjectTypeFilters() : base
        (
          Commands.CivilAddIn,
          "Object Type Filters",
          new Win32WinFormWrapper(MainWindow.Instance)
        )
        {
            AddToIncludeCommand = new AddInRelayCommand(AddToIncludeExecute);
            AddToExcludeCommand = new AddInRelayCommand(AddToExcludeExecute);
            AddToWeedCommand = new AddInRelayCommand(AddToWeedExecute);
        }

        #endregion


        #region Private Fields

        /// <summary>
        /// The filter the dialog edits. The handlers and CommitChangesTo dereference it, so
        /// ObjectTypeFilter must be set before a command runs or changes are committed.
        /// </summary>
        private ObjectTypeFilter _TempObjectTypeFilter;
        /// <summary>
        /// Starts empty, so PointGroups and Sites return empty collections until SetListItems
        /// supplies names.
        /// </summary>
        private List<string> _PointGroups = new List<string>();
        private List<string> _Sites = new List<string>();

        #endregion


        #region Private Properties

        /// <summary>
        /// Set by GetDataSourceProvider. GetCriteria calls it directly, so it must hold a provider
        /// before any command handler runs.
        /// </summary>
        private DataSourceProvider _Provider { get; set; }

        #endregion


        #region Internal Properties

        internal bool FindOnlySurveyPoints { get; set; }

        #endregion


        #region Internal Methods

        /// <summary>
        /// Both lists are sorted with the default string comparer before they are stored. The null
        /// property name, by the INotifyPropertyChanged convention, asks bindings to refresh every
        /// property, so PointGroups and Sites are read again.
        /// </summary>
        internal void SetListItems(List<string> pointGroups, List<string> sites)
        {
            _PointGroups = pointGroups.OrderBy(s => s).ToList();
            _Sites = sites.OrderBy(s => s).ToList();
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Copies field by field: the nine Exclude and nine Include properties, five Unique
        /// properties and DisplayStatus. A property added to ObjectTypeFilter is not carried over
        /// unless it is also listed here.
        /// </summary>
        internal void CommitChangesTo(ObjectTypeFilter targetObjectTypeFilter)
        {
            targetObjectTypeFilter.ExcludeFullDesc = _TempObjectTypeFilter.ExcludeFullDesc;
            targetObjectTypeFilter.ExcludeHatchPattern = _TempObjectTypeFilter.ExcludeHatchPattern;
            targetObjectTypeFilter.ExcludeLayer = _TempObjectTypeFilter.ExcludeLayer;
            targetObjectTypeFilter.ExcludeLayerDesc = _TempObjectTypeFilter.ExcludeLayerDesc;
            targetObjectTypeFilter.ExcludeObjectName = _TempObjectTypeFilter.ExcludeObjectName;
            targetObjectTypeFilter.ExcludeObjectStyle = _TempObjectTypeFilter.ExcludeObjectStyle;
            targetObjectTypeFilter.ExcludePointGroup = _TempObjectTypeFilter.ExcludePointGroup;
            targetObjectTypeFilter.ExcludeRawDesc = _TempObjectTypeFilter.ExcludeRawDesc;
            targetObjectTypeFilter.ExcludeSite = _TempObjectTypeFilter.ExcludeSite;

            targetObjectTypeFilter.IncludeFullDesc = _TempObjectTypeFilter.IncludeFullDesc;
            targetObjectTypeFilter.IncludeHatchPattern = _TempObjectTypeFilter.IncludeHatchPattern;
            targetObjectTypeFilter.IncludeLayer = _TempObjectTypeFilter.IncludeLayer;
            targetObjectTypeFilter.IncludeLayerDesc = _TempObjectTypeFilter.IncludeLayerDesc;
            targetObjectTypeFilter.IncludeObjectName = _TempObjectTypeFilter.IncludeObjectName;
            targetObjectTypeFilter.IncludeObjectStyle = _TempObjectTypeFilter.IncludeObjectStyle;
            targetObjectTypeFilter.IncludePointGroup = _TempObjectTypeFilter.IncludePointGroup;
            targetObjectTypeFilter.IncludeRawDesc = _TempObjectTypeFilter.IncludeRawDesc;
            targetObjectTypeFilter.IncludeSite = _TempObjectTypeFilter.IncludeSite;

            targetObjectTypeFilter.UniqueRawDesc = _TempObjectTypeFilter.UniqueRawDesc;
            targetObjectTypeFilter.UniqueFullDesc = _TempObjectTypeFilter.UniqueFullDesc;
            targetObjectTypeFilter.UniqueObjectName = _TempObjectTypeFilter.UniqueObjectName;
            targetObjectTypeFilter.UniqueObjectStyle = _TempObjectTypeFilter.UniqueObjectStyle;
            targetObjectTypeFilter.UniqueHatchPattern = _TempObjectTypeFilter.UniqueHatchPattern;

            targetObjectTypeFilter.DisplayStatus = _TempObjectTypeFilter.DisplayStatus;
        }

        /// <summary>
        /// Chooses a provider by exact Type.Equals comparison, so a subclass of a listed type does
        /// not match. For example, only typeof(Polyline) itself selects
        /// PolylineAndPolyline2dProvider.
        /// </summary>
        internal void GetDataSourceProvider(Type filterObjectType, bool findOnlySurveyPoints)
        {
            if (filterObjectType.Equals(typeof(Alignment)))
            {
                _Provider = new AlignmentProvider();
            }
            else if (filterObjectType.Equals(typeof(BlockReference)))
            {
                _Provider = new BlockProvider();
            }
            else if (filterObjectType.Equals(typeof(CogoPoint)) && !findOnlySurveyPoints)
            {
                _Provider = new CogoPointProvider();
            }
            else if (filterObjectType.Equals(typeof(CogoPoint)) && findOnlySurveyPoints)
            {
                _Provider = new SurveyPointProvider();
            }
            else if (filterObjectType.Equals(typeof(FeatureLine)))
            {
                _Provider = new FeatureLineProvider();
            }
            else if (filterObjectType.Equals(typeof(Hatch)))
            {
                _Provider = new HatchProvider();
            }
            else if (filterObjectType.Equals(typeof(Line)))
            {
                _Provider = new LineProvider();
            }
            else if (filterObjectType.Equals(typeof(MLeader)))
            {
                _Provider = new MultileaderProvider();
            }
            else if (filterObjectType.Equals(typeof(Parcel)))
            {
                _Provider = new ParcelProvider();
            }
            else if (filterObjectType.Equals(typeof(ParcelSegment)))
            {
                _Provider = new ParcelSegmentProvider();
            }
            else if (filterObjectType.Equals(typeof(Polyline3d)))
            {
                _Provider = new Polyline3dProvider();
            }
            else if (filterObjectType.Equals(typeof(Polyline)))
            {
                _Provider = new PolylineAndPolyline2dProvider();
            }
            else if (filterObjectType.Equals(typeof(Solid3d)))
            {
                _Provider = new Solid3dProvider();
            }
            else if (filterObjectType.Equals(typeof(SurveyFigure)))
            {
                _Provider = new SurveyFigureProvider();
            }
            else if (filterObjectType.Equals(typeof(Structure)))
            {
                _Provider = new StructureProvider();
            }
            else
            {
                // An unlisted type clears any provider chosen by an earlier call.
                _Provider = null;
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Returns null when the provider's selection yields ObjectId.Null, and the command
        /// handlers treat that as a cancel.
        /// </summary>
        private FilterCriteria GetCriteria()
        {
            FilterCriteria returnValue;

            // Opened on DataWizard's document database so the provider can open the selected
            // object while it builds the criteria.
            using (Transaction transaction = DataWizard.Document.Database.TransactionManager.StartTransaction())
            {
                ObjectId dataObjectId = ObjectId.Null;

                dataObjectId = _Provider.GetSelection();

                if (dataObjectId.IsNull)
                {
                    // Commits even on the cancel path, so the transaction is ended before the
                    // early return leaves the using block.
                    transaction.Commit();

                    return null;
                }

                returnValue = _Provider.GetFilterCriteria(DataWizard.Document.Database, transaction, dataObjectId);

                transaction.Commit();
            }
            return returnValue;
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// The setter stores the reference without copying it and raises a change with a null name,
        /// so every binding re-reads from the new filter.
        /// </summary>
        public ObjectTypeFilter ObjectTypeFilter
        {
            get
            {
                return _TempObjectTypeFilter;
            }
            set
            {
                _TempObjectTypeFilter = value;
                RaisePropertyChanged(null);
            }
        }

        /// <summary>
        /// Builds a new collection on each read, so changes made to the returned collection never
        /// reach _PointGroups. Updates reach the view only through SetListItems.
        /// </summary>
        public ObservableCollection<string> PointGroups
        {
            get
            {
                return new ObservableCollection<string>(_PointGroups);
            }
        }

        public ObservableCollection<string> Sites
        {
            get
            {
                return new ObservableCollection<string>(_Sites);
            }
        }

        #endregion


        #region Commands

        public ICommand AddToIncludeCommand { get; }
        public ICommand AddToExcludeCommand { get; }
        public ICommand AddToWeedCommand { get; }
        #endregion


        #region Command Handlers

        /// <summary>
        /// Worked example: the parameter "Layer" reads FilterCriteria.Layer and targets
        /// IncludeLayer. If IncludeLayer is blank, the picked value, for instance "B", replaces it.
        /// If it holds "A" and MatchPatterns returns false, the result is "A, B". If MatchPatterns
        /// returns true, the text stays as it was. The parameter must name a property on both
        /// types, because GetProperty returns null otherwise and the following call throws.
        /// </summary>
        public virtual void AddToIncludeExecute(object obj)
        {
            string excludeCommandParameterName = obj.ToString();
            string includeCommandParameterName = "Include" + excludeCommandParameterName;
            FilterCriteria filterCriteria = GetCriteria();

            if (filterCriteria == null)
            {
                return;
            }

            // The "as string" casts give null for a property whose value is not a string.
            string targetFilterText = _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).GetValue(_TempObjectTypeFilter) as string;
            string sourceCriteriaPattern = filterCriteria.GetType().GetProperty(excludeCommandParameterName).GetValue(filterCriteria) as string;

            if (string.IsNullOrWhiteSpace(targetFilterText))
            {
                _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).SetValue(_TempObjectTypeFilter, sourceCriteriaPattern);
            }
            else if (!FilterSettings.FilterProperty.MatchPatterns(targetFilterText, sourceCriteriaPattern))
            {
                _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).SetValue(_TempObjectTypeFilter, targetFilterText + ", " + sourceCriteriaPattern);
            }
            // Raised on the filter for the target property name so its bound field refreshes. This
            // also happens when nothing was appended.
            _TempObjectTypeFilter.RaisePropertyChanged(includeCommandParameterName);
        }
        /// <summary>
        /// Follows the same steps as AddToIncludeExecute with the "Exclude" prefix. The local named
        /// includeCommandParameterName holds the Exclude property name here. For example, "Site"
        /// targets ExcludeSite and reads FilterCriteria.Site.
        /// </summary>
        public virtual void AddToExcludeExecute(object obj)
        {
            string excludeCommandParameterName = obj.ToString();
            string includeCommandParameterName = "Exclude" + excludeCommandParameterName;
            FilterCriteria filterCriteria = GetCriteria();

            if (filterCriteria == null)
            {
                return;
            }

            string targetFilterText = _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).GetValue(_TempObjectTypeFilter) as string;
            string sourceCriteriaPattern = filterCriteria.GetType().GetProperty(excludeCommandParameterName).GetValue(filterCriteria) as string;

            // A blank or whitespace-only target is replaced outright by the picked value, with no
            // separator added.
            if (string.IsNullOrWhiteSpace(targetFilterText))
            {
                _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).SetValue(_TempObjectTypeFilter, sourceCriteriaPattern);
            }
            else if (!FilterSettings.FilterProperty.MatchPatterns(targetFilterText, sourceCriteriaPattern))
            {
                _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).SetValue(_TempObjectTypeFilter, targetFilterText + ", " + sourceCriteriaPattern);
            }
            // The notification names the Exclude property that was written, whether or not its
            // text changed.
            _TempObjectTypeFilter.RaisePropertyChanged(includeCommandParameterName);
        }
        /// <summary>
        /// Follows the same steps with the "Unique" prefix. CommitChangesTo carries over only
        /// UniqueRawDesc, UniqueFullDesc, UniqueObjectName, UniqueObjectStyle and
        /// UniqueHatchPattern, so only those parameters have an effect that reaches the target
        /// filter.
        /// </summary>
        public virtual void AddToWeedExecute(object obj)
        {
            string excludeCommandParameterName = obj.ToString();
            string includeCommandParameterName = "Unique" + excludeCommandParameterName;
            // A null result means the pick was cancelled, and the filter is left untouched.
            FilterCriteria filterCriteria = GetCriteria();

            if (filterCriteria == null)
            {
                return;
            }

            string targetFilterText = _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).GetValue(_TempObjectTypeFilter) as string;
            string sourceCriteriaPattern = filterCriteria.GetType().GetProperty(excludeCommandParameterName).GetValue(filterCriteria) as string;

            if (string.IsNullOrWhiteSpace(targetFilterText))
            {
                _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).SetValue(_TempObjectTypeFilter, sourceCriteriaPattern);
            }
            else if (!FilterSettings.FilterProperty.MatchPatterns(targetFilterText, sourceCriteriaPattern))
            {
                // Appends with a comma and a space, the same separator the other two handlers use.
                _TempObjectTypeFilter.GetType().GetProperty(includeCommandParameterName).SetValue(_TempObjectTypeFilter, targetFilterText + ", " + sourceCriteriaPattern);
            }
            _TempObjectTypeFilter.RaisePropertyChanged(includeCommandParameterName);
        }
        #endregion
    }
}
