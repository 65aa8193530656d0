/*
 * Backs a WPF filter window that builds a set of drawing object handles from two sources: handles
 * picked by hand in the drawing and handles matched by the include and exclude patterns held in
 * FilterSettings. Commands edit those patterns, either through a detail dialog or by picking one
 * object and adding its value, and most of them then rerun the filter through the data source
 * provider inside a database transaction. After each selection change, ResetSelectionCounts drops
 * any hand-picked handle that the filter already matched and raises change notifications so the
 * bound view refreshes. GetProvider maps a set of target object types to a provider class, and
 * EnabledHelper lets the view ask which filter fields that provider supports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.Windows;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.C3D.Shared.ViewModels.Windows
{
    public partial class FilterViewModel : CivilViewModelBase
    {
        private CivilAddIn _civilAddIn;
        private Window _ownerWindow;
        private FilterSettings _settings;
        private List<Type> _filterObjectTypes;

        /// <summary>
        /// Every drawing access goes through this provider: manual picking, single-object picking,
        /// reading criteria from an object and running the filter.
        /// </summary>
        private readonly DataSourceProvider _provider;
        /// <summary>
        /// Exposed to the view as an indexer keyed by filter field name, so bindings can enable a
        /// field only when the provider supports it.
        /// </summary>
        private readonly EnabledHelper _isEnabled;
        /// <summary>
        /// Read by GetProvider to choose between the CogoPoint and survey point providers when
        /// CogoPoint is the only target type.
        /// </summary>
        private bool _useSurveyPoints;
        /// <summary>
        /// Passed, together with AllObjectsInExtent, to the constructor of the feature line, survey
        /// figure and polyline provider.
        /// </summary>
        private bool _addToSelection;
        private bool _allObjectsInExtent;
        /// <summary>
        /// The setter raises a change notification so a bound list picks up a replaced collection.
        /// </summary>
        private ObservableCollection<string> _allSites;


        private readonly ICommand _selectInDrawingCommand;
        private readonly ICommand _clearManuallySelectedObjectsCommand;
        private readonly ICommand _byFilterSelectionCommand;
        private readonly ICommand _clearAllFiltersCommand;
        private ICommand _expandToIncludeCommand;
        private ICommand _expandToExcludeCommand;
        private readonly ICommand _addToIncludeCommand;
        private readonly ICommand _addToExcludeCommand;

        public CivilAddIn CivilAddIn { get => _civilAddIn; set => _civilAddIn = value; }
        public Window OwnerWindow { get => _ownerWindow; set => _ownerWindow = value; }
        public FilterSettings Settings { get => _settings; set => _settings = value; }
        /// <summary>
        /// ConvertSelectionType keeps only hand-picked objects whose runtime class derives from one
        /// of these types.
        /// </summary>
        public List<Type> FilterObjectTypes { get => _filterObjectTypes; set => _filterObjectTypes = value; }
        internal DataSourceProvider Provider => _provider;
        public EnabledHelper IsEnabled => _isEnabled;
        internal bool UseSurveyPoints
        {
            get => _useSurveyPoints;
            set => _useSurveyPoints = value;
        }
        internal bool AddToSelection 
        { 
            get => _addToSelection; 
            set => _addToSelection = value; 
        }
        internal bool AllObjectsInExtent 
        { 
            get => _allObjectsInExtent; 
            set => _allObjectsInExtent = value; 
        }
        public ObservableCollection<string> AllSites
        {
            get => _allSites;
            set
            {
                _allSites = value;
                RaisePropertyChanged(nameof(AllSites));
            }
        }

        /// <summary>
        /// Sum of both handle lists. After ResetSelectionCounts has run, no handle is in both, so
        /// none is counted twice: 3 manual and 5 filtered give 8.
        /// </summary>
        public int AllSelectedObjectsCount => Settings.ManuallySelectedObjects.Count() +  Settings.FilterSelectedObjects.Count();

        public ICommand SelectInDrawingCommand => _selectInDrawingCommand;
        public ICommand ClearManuallySelectedObjectsCommand => _clearManuallySelectedObjectsCommand;
        public ICommand ByFilterSelectionCommand => _byFilterSelectionCommand;
        public ICommand ClearAllFiltersCommand => _clearAllFiltersCommand;
        public ICommand ExpandToIncludeCommand
        {
            get => _expandToIncludeCommand;
            private set => _expandToIncludeCommand = value;
        }
        public ICommand ExpandToExcludeCommand
        {
            get => _expandToExcludeCommand;
            private set => _expandToExcludeCommand = value;
        }
        public ICommand AddToIncludeCommand => _addToIncludeCommand;
        public ICommand AddToExcludeCommand => _addToExcludeCommand;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnExpandToIncludeExecute(object obj)
        {
            // The command parameter names a FilterSettings property of type FilterProperty, read
            // by reflection; a name with no such property makes GetProperty return null and the
            // next call throws.
            var propName = obj.ToString();
            var prop = Settings.GetType().GetProperty(propName).GetValue(Settings) as FilterSettings.FilterProperty;
            // The dialog edits the current Include text, and the result is written back only when
            // ShowDialog returns true, so cancelling leaves the pattern as it was.
            if (FilterDetailWindow.ShowDialog(new FilterDetailViewModel(CivilAddIn, prop.Include),
                                                                              out var includeResults))
            {
                prop.Include = includeResults;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnExpandToExcludeExecute(object obj)
        {
            // Same flow as the include command, but it edits and writes back the Exclude text.
            var propName = obj.ToString();
            var prop = Settings.GetType().GetProperty(propName).GetValue(Settings) as FilterSettings.FilterProperty;
            if (FilterDetailWindow.ShowDialog(new FilterDetailViewModel(CivilAddIn, prop.Exclude),
                                                                              out var excludeResults))
            {
                prop.Exclude = excludeResults;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ByFilterSelectionExecute( object obj )
        {
            // Only handles are kept, so the list stays usable after the transaction that produced
            // the ids has ended.
            var handles = new List<Handle>();
            var db = Common.GetDatabase();
            using ( var trans = db.TransactionManager.StartTransaction() )
            {
                // The provider decides which objects match the patterns in Settings; this loop
                // just records the handle of each id it yields.
                foreach ( var id in Provider.GetFilteredIds( db, trans, Settings ) )
                    handles.Add( id.Handle );

                trans.Commit();
            }

            // The filter list is replaced as a whole, then ResetSelectionCounts removes from the
            // manual list any handle the filter now covers.
            Settings.FilterSelectedObjects = handles;
            ResetSelectionCounts();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConvertSelectionType()
        {
            // Resolves hand-picked handles to ObjectIds, skips handles the database no longer
            // resolves, keeps ids whose class derives from any FilterObjectTypes entry, and writes
            // their handles back. With handles A, B and C, B unresolved, and types Line and Arc,
            // where A is a Line and C a Circle, only A remains.
            var handles = new List<Handle>();
            var ids = new List<ObjectId>();
            using ( var trans = Common.GetDatabase().TransactionManager.StartTransaction() )
            {
                var db = Common.GetDatabase();
                foreach (var handle in Settings.ManuallySelectedObjects)
                {
                    ObjectId id = default;

                    if (db.TryGetObjectId(handle, out id))
                        ids.Add( id );
                }
                var results = new List<ObjectId>();
                // An id whose class derives from more than one listed type is added once per type
                // it matches.
                foreach (var type in FilterObjectTypes )
                {
                    var rxClass = RXObject.GetClass(type);
                    results.AddRange(ids.Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList());
                }
                foreach (var id in results)
                {
                    using (var ent = trans.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity)
                        handles.Add(ent.Handle);
                }
                trans.Commit();
            }
            Settings.ManuallySelectedObjects = handles;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnSelectInDrawingExecute( object obj )
        {
            // The current manual handles are passed in, and the provider returns the manual list
            // to use from now on.
            var selHandles = Provider.GetManualObjectSelection( Settings.ManuallySelectedObjects );

            // Strip out any objects that are already in the filter selection
            int preFilterCount = selHandles.Count();
            // Filter matches take precedence: picking 4 objects of which 1 is already filtered
            // leaves 3, the counts differ and the message is shown.
            selHandles = selHandles.Where( h => !Settings.FilterSelectedObjects.Any( x => x == h ) ).ToList();
            if ( selHandles.Count() != preFilterCount )
            {
                MessageBox.Show("The selection set has been filtered to remove incompatible objects.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            // The manual list is replaced only when the provider returned a list.
            if ( selHandles != null )
                Settings.ManuallySelectedObjects = selHandles;

            ResetSelectionCounts();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ClearManuallySelectedObjectsExecute( object obj )
        {
            // Only the hand-picked group is emptied; filter matches stay as they are until the
            // filter is rerun.
            Settings.ManuallySelectedObjects = new List<Handle>();

            ResetSelectionCounts();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ClearAllFiltersExecute( object obj )
        {
            // Each of the twelve filter properties listed below is replaced with a fresh
            // FilterProperty, clearing both its include and exclude patterns.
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
            Settings.PipeNetwork = new FilterSettings.FilterProperty();
            Settings.PressureNetwork = new FilterSettings.FilterProperty();

            // Reruns the filter so the filter group matches the now empty patterns; the argument
            // is not read by that method.
            ByFilterSelectionExecute( new object() );
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AddToIncludeExecute( object obj )
        {
            var propName = obj.ToString();
            // Prompts for one object; when nothing is picked the criteria is null and the command
            // ends without changing any pattern.
            var criteria = GetSingleObjectCriteria();
            if ( criteria == null )
                return;

            // The same property name is looked up on FilterSettings and on FilterCriteria, so each
            // command parameter must name a FilterProperty on the first and a string property on
            // the second.
            var prop = Settings.GetType().GetProperty( propName ).GetValue( Settings ) as FilterSettings.FilterProperty;
            var newCriteria = criteria.GetType().GetProperty( propName ).GetValue( criteria ) as string;
            //
            //  If the selected object doesn't match any of the current filter properties, add it to the include list
            //
            if ( string.IsNullOrWhiteSpace( prop.Include ) )
                prop.Include = newCriteria;
            else
            {
                // A new value is appended after a comma and line break only when the existing
                // patterns do not already match it; with Include "A" and an unmatched new value
                // "B", Include becomes "A,\nB".
                if ( !FilterSettings.FilterProperty.MatchPatterns( prop.Include, newCriteria ) )
                    prop.Include = prop.Include + ",\n" + newCriteria;
            }

            // Reruns the filter so the filter group reflects the widened include patterns.
            ByFilterSelectionExecute( new object() );
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private FilterCriteria GetSingleObjectCriteria()
        {
            // The transaction is started before picking so GetFilterCriteria can read the chosen
            // object through it; it is committed on both the empty and the found path.
            var db = Common.GetDatabase();
            using ( var t = db.TransactionManager.StartTransaction() )
            {
                var id = Provider.GetSelection();
                if ( id.IsNull )
                {
                    t.Commit();
                    return null;
                }

                var retVal = Provider.GetFilterCriteria( db, t, id );
                t.Commit();
                return retVal;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AddToExcludeExecute( object obj )
        {
            var propName = obj.ToString();
            var criteria = GetSingleObjectCriteria();
            if ( criteria == null )
                return;

            var prop = Settings.GetType().GetProperty( propName ).GetValue( Settings ) as FilterSettings.FilterProperty;
            var newCriteria = criteria.GetType().GetProperty(propName).GetValue(criteria) as string;
            //
            //  If the selected object doesn't match any of the current filter properties, add it to the exclude list
            //
            if ( string.IsNullOrWhiteSpace( prop.Exclude ) )
                prop.Exclude = newCriteria;
            else
            {
                if ( ! FilterSettings.FilterProperty.MatchPatterns( prop.Exclude, newCriteria ) )
                    prop.Exclude = prop.Exclude + ",\n" + newCriteria;
            }

            ByFilterSelectionExecute( new object() );
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetSelectionCounts()
        {
            // Removes from the manual list every handle also in the filter list. Manual A, B, C
            // with filter B, D leaves manual A, C, shows the message, and the total count becomes
            // 4.
            int preCount = Settings.ManuallySelectedObjects.Count();

            Settings.ManuallySelectedObjects = Settings.ManuallySelectedObjects
                                                       .Where( h => !Settings.FilterSelectedObjects.Any( x => x == h ) )
                                                       .ToList();

            if ( preCount != Settings.ManuallySelectedObjects.Count() )
            {
                MessageBox.Show( "Some objects are both Manually Selected and Filtered.  Only showing in Filter group.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk );
            }

            // These notifications make the view re-read the lists, the enabled flags and the total
            // count after any selection change.
            RaisePropertyChanged( nameof( Settings ) );
            RaisePropertyChanged( nameof( IsEnabled ) );
            RaisePropertyChanged( nameof( AllSelectedObjectsCount ) );
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataSourceProvider GetProvider( List<Type> types )
        {
            // The provider is chosen first by how many target types there are, then by which types
            // are present; the first matching check returns.
            if ( types.Count == 1 )
            {
                if ( types.Contains( typeof( Alignment ) ) )
                    return new AlignmentProvider();

                if ( types.Contains( typeof( Arc ) ) )
                    return new ArcProvider();

                if ( types.Contains( typeof( Assembly ) ) )
                    return new AssemblyProvider();

                if ( types.Contains( typeof( BlockReference ) ) )
                    return new BlockProvider();

                // With CogoPoint as the only type, UseSurveyPoints decides which of the two point
                // providers is built.
                if ( types.Contains( typeof( CogoPoint ) ) && !UseSurveyPoints )
                    return new CogoPointProvider();

                if ( types.Contains( typeof( CogoPoint ) ) && UseSurveyPoints )
                    return new SurveyPointProvider();

                if ( types.Contains( typeof( FeatureLine ) ) )
                    return new FeatureLineProvider();

                if ( types.Contains( typeof( Hatch ) ) )
                    return new HatchProvider();

                if ( types.Contains( typeof( Line ) ) )
                    return new LineProvider();

                if ( types.Contains( typeof( Parcel ) ) )
                    return new ParcelProvider();

                if ( types.Contains( typeof( ParcelSegment ) ) )
                    return new ParcelSegmentProvider();

                if ( types.Contains( typeof( Polyline3d ) ) )
                    return new Polyline3dProvider();

                if ( types.Contains( typeof( Polyline ) ) )
                    return new PolylineProvider();

                if ( types.Contains( typeof( ProfileView ) ) )
                    return new ProfileViewProvider();

                if ( types.Contains( typeof( SectionView ) ) )
                    return new SectionViewProvider();

                if ( types.Contains( typeof( Solid3d ) ) )
                    return new Solid3dProvider();

                if ( types.Contains( typeof( SurveyFigure ) ) )
                    return new SurveyFigureProvider();

                if ( types.Contains( typeof( TinSurface ) ) )
                    return new TINSurfaceProvider();
            }
            else if ( types.Count == 2 )
            {
                if ( types.Contains( typeof( Line ) ) && types.Contains( typeof( Arc ) ) )
                    return new LineAndArcProvider();

                if ( types.Contains( typeof( Pipe ) ) && types.Contains( typeof( Structure ) ) )
                    return new PipeNetworkProvider();

                if ( types.Contains( typeof( Polyline ) ) && types.Contains( typeof( Polyline2d ) ) )
                    return new PolylineAndPolyline2dProvider();

                if ( types.Contains( typeof( TinSurface ) ) && types.Contains( typeof( GridSurface ) ) )
                    return new SurfaceProvider();
            }
            else if ( types.Count == 3 )
            {
                // Passes the AddToSelection and AllObjectsInExtent flags and an empty string to
                // this provider's constructor.
                if ( types.Contains( typeof( FeatureLine ) ) && types.Contains( typeof( SurveyFigure ) ) && types.Contains( typeof( Polyline ) ) )
                    return new FeatureLineSurveyFigureAndPolylineProvider( AddToSelection,
                                                                           AllObjectsInExtent,
                                                                           "" );
            }
            else if ( types.Count == 4 )
            {
                if ( types.Contains( typeof( FeatureLine ) ) && types.Contains( typeof( Polyline ) ) && types.Contains( typeof( Line ) ) && types.Contains( typeof( Arc ) ) )
                    return new FeatureLinePolylineLineAndArcProvider();
            }

            // Any type set not matched above, including an empty list or a known type paired with
            // an unlisted one, yields null.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ObservableCollection<string> GetAllSites()
        {
            // Returns an empty collection when the document has no sites; otherwise site names in
            // the order GetSiteIds gives their ids.
            ObservableCollection<string> objCollection = new ObservableCollection<string>();

            using (Transaction trans = Common.GetDocument().TransactionManager.StartTransaction())
            {
                var collection = CivilDocument.GetCivilDocument(Common.GetDatabase()).GetSiteIds();
                if (collection != null)
                {
                    foreach (ObjectId id in collection)
                    {
                        // Each site is opened for read only, because only its name is copied out.
                        Site site = trans.GetObject(id, OpenMode.ForRead) as Site;
                        objCollection.Add(site.Name);
                    }
                }
                trans.Commit();
            }

            return objCollection;
        }

        /// <summary>
        /// Answers enabled-state queries for the view from the provider's FilterFields flags.
        /// </summary>
        public class EnabledHelper
        {
            private readonly DataSourceProvider _provider;

            internal EnabledHelper( DataSourceProvider provider )
            {
                _provider = provider;
            }

            private DataSourceProvider Provider => _provider;

            public bool this[ string filterField ]
            {
                get
                {
                    // True only when the string parses as a FilterFields value and every bit of
                    // that value is set in the provider's flags; an unknown name gives false.
                    return Enum.TryParse<FilterFields>( filterField, out var field ) && Provider.FilterFields.HasFlag( field );
                }
            }
        }
    }
}
