/*
 * Backs the object-type filter page of the data wizard. UpdateFilterCriteria first picks a
 * data-source provider for the chosen object type. The AddToFilter methods then use that provider
 * to read criteria from one selected drawing object and append a value to a named pattern property
 * of the held ObjectTypeFilter. UpdateViewAndModel refreshes the sorted point-group and site lists
 * shown for picking. UpdateTo copies the edited settings onto another filter object, which is how
 * the result leaves this view model.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.Annotations;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.DataWizard {
    class ViewModelObjectTypeFilters : CivilViewModelBase {
        /// <summary>
        /// The filter being edited; the AddToFilter methods and UpdateTo read and write it, so it
        /// must be assigned before either runs.
        /// </summary>
        private ObjectTypeFilter _ObjectTypeFilter;
        public ObjectTypeFilter ObjectTypeFilter {
            get => _ObjectTypeFilter;
            set {
                _ObjectTypeFilter = value;
                RaisePropertyChanged();
            }
        }

        List<string> _PointGroups;
        /// <summary>
        /// Each read builds a new collection from the sorted backing list, so a binding re-reading
        /// after the change notification sees the latest list rather than a shared, edited
        /// instance.
        /// </summary>
        public ObservableCollection<string> PointGroups {
            get {
                return new ObservableCollection<string>(_PointGroups);
            }
        }

        List<string> _Sites;
        public ObservableCollection<string> Sites {
            get {
                return new ObservableCollection<string>(_Sites);
            }
        }

        /// <summary>
        /// Chosen by UpdateFilterCriteria and used by GetCriteriaFromSelection, so
        /// UpdateFilterCriteria has to run before any AddToFilter call.
        /// </summary>
        DataSourceProvider Provider { get; set; }
        internal bool IsPoint { get; set; }

        readonly ICommand _AddToIncludeCommand = null;
        readonly ICommand _AddToExcludeCommand = null;
        readonly ICommand _AddToWeedCommand = null;
        public ICommand AddToIncludeCommand => _AddToIncludeCommand;
        public ICommand AddToExcludeCommand => _AddToExcludeCommand;
        public ICommand AddToWeedCommand => _AddToWeedCommand;

        /// <summary>
        /// Both lists are sorted with the default string ordering before they are stored, so the
        /// view shows them in order; for example "Zeta", "Alpha" becomes "Alpha", "Zeta".
        /// </summary>
        internal void UpdateViewAndModel(List<string> PointGroups, List<string> Sites) {
            _PointGroups = PointGroups.OrderBy(s => s).ToList();
            _Sites = Sites.OrderBy(s => s).ToList();

            // The change notification goes out for PointGroups and Sites by name.
            RaisePropertyChanged(nameof(PointGroups));
            RaisePropertyChanged(nameof(Sites));
        }

        /// <summary>
        /// Copies the include, exclude and unique settings and DisplayStatus one by one onto the
        /// given filter; properties of the target that are not listed here keep their own values.
        /// </summary>
        internal void UpdateTo(ObjectTypeFilter objectTypeFilter) {
            objectTypeFilter.ExcludeFullDesc = _ObjectTypeFilter.ExcludeFullDesc;
            objectTypeFilter.ExcludeHatchPattern = _ObjectTypeFilter.ExcludeHatchPattern;
            objectTypeFilter.ExcludeLayer = _ObjectTypeFilter.ExcludeLayer;
            objectTypeFilter.ExcludeLayerDesc = _ObjectTypeFilter.ExcludeLayerDesc;
            objectTypeFilter.ExcludeObjectName = _ObjectTypeFilter.ExcludeObjectName;
            objectTypeFilter.ExcludeObjectStyle = _ObjectTypeFilter.ExcludeObjectStyle;
            objectTypeFilter.ExcludePointGroup = _ObjectTypeFilter.ExcludePointGroup;
            objectTypeFilter.ExcludeRawDesc = _ObjectTypeFilter.ExcludeRawDesc;
            objectTypeFilter.ExcludeSite = _ObjectTypeFilter.ExcludeSite;
            objectTypeFilter.IncludeFullDesc = _ObjectTypeFilter.IncludeFullDesc;
            objectTypeFilter.IncludeHatchPattern = _ObjectTypeFilter.IncludeHatchPattern;
            objectTypeFilter.IncludeLayer = _ObjectTypeFilter.IncludeLayer;
            objectTypeFilter.IncludeLayerDesc = _ObjectTypeFilter.IncludeLayerDesc;
            objectTypeFilter.IncludeObjectName = _ObjectTypeFilter.IncludeObjectName;
            objectTypeFilter.IncludeObjectStyle = _ObjectTypeFilter.IncludeObjectStyle;
            objectTypeFilter.IncludePointGroup = _ObjectTypeFilter.IncludePointGroup;
            objectTypeFilter.IncludeRawDesc = _ObjectTypeFilter.IncludeRawDesc;
            objectTypeFilter.IncludeSite = _ObjectTypeFilter.IncludeSite;
            objectTypeFilter.UniqueRawDesc = _ObjectTypeFilter.UniqueRawDesc;
            objectTypeFilter.UniqueFullDesc = _ObjectTypeFilter.UniqueFullDesc;
            objectTypeFilter.UniqueObjectName = _ObjectTypeFilter.UniqueObjectName;
            objectTypeFilter.UniqueObjectStyle = _ObjectTypeFilter.UniqueObjectStyle;
            objectTypeFilter.UniqueHatchPattern = _ObjectTypeFilter.UniqueHatchPattern;
            objectTypeFilter.DisplayStatus = _ObjectTypeFilter.DisplayStatus;
        }

        /// <summary>
        /// Asks the provider for one selected object and, inside a transaction on the wizard
        /// document's database, turns it into FilterCriteria; a null ObjectId means nothing was
        /// picked and yields null.
        /// </summary>
        private FilterCriteria GetCriteriaFromSelection() {
            using (Transaction Tx = DataWizard.Document.Database.TransactionManager.StartTransaction()) {
                ObjectId selectedObject = ObjectId.Null;

                selectedObject = Provider.GetSelection();

                // The transaction is committed on both paths so it closes normally before the
                // using block disposes it.
                if (selectedObject.IsNull) {
                    Tx.Commit();
                    return null;
                } else {
                    FilterCriteria result = Provider.GetFilterCriteria(DataWizard.Document.Database, Tx, selectedObject);

                    Tx.Commit();

                    return result;
                }
            }
        }

        /// <summary>
        /// Types are compared with Equals, so only the exact type matches, not a subclass.
        /// CogoPoint gets one of two providers depending on isSurveyPoint, Polyline maps to the
        /// provider for Polyline and Polyline2d, and an unlisted type sets Provider to null.
        /// </summary>
        internal void UpdateFilterCriteria(Type objectType, bool isSurveyPoint) {
            if (objectType.Equals(typeof(Alignment)))
                Provider = new AlignmentProvider();
            else if (objectType.Equals(typeof(BlockReference)))
                Provider = new BlockProvider();
            else if (objectType.Equals(typeof(CogoPoint)) && !isSurveyPoint)
                Provider = new CogoPointProvider();
            else if (objectType.Equals(typeof(CogoPoint)) && isSurveyPoint)
                Provider = new SurveyPointProvider();
            else if (objectType.Equals(typeof(FeatureLine)))
                Provider = new FeatureLineProvider();
            else if (objectType.Equals(typeof(Hatch)))
                Provider = new HatchProvider();
            else if (objectType.Equals(typeof(Line)))
                Provider = new LineProvider();
            else if (objectType.Equals(typeof(MLeader)))
                Provider = new MultileaderProvider();
            else if (objectType.Equals(typeof(Parcel)))
                Provider = new ParcelProvider();
            else if (objectType.Equals(typeof(ParcelSegment)))
                Provider = new ParcelSegmentProvider();
            else if (objectType.Equals(typeof(Polyline3d)))
                Provider = new Polyline3dProvider();
            else if (objectType.Equals(typeof(Polyline)))
                Provider = new PolylineAndPolyline2dProvider();
            else if (objectType.Equals(typeof(Solid3d)))
                Provider = new Solid3dProvider();
            else if (objectType.Equals(typeof(SurveyFigure)))
                Provider = new SurveyFigureProvider();
            else if (objectType.Equals(typeof(Structure)))
                Provider = new StructureProvider();
            else
                Provider = null;
        }

        /// <summary>
        /// The parameter names a FilterCriteria property, and the target is the ObjectTypeFilter
        /// property of the same name with a leading underscore: a parameter of "Layer" reads
        /// filterCriteria.Layer and writes ObjectTypeFilter._Layer. Both are read and written by
        /// reflection, so a name that does not exist on either type has no matching property to
        /// use.
        /// </summary>
        public virtual void AddToFilterRaw(object param) {
            string src = param.ToString();
            string dest = "_" + src;

            FilterCriteria filterCriteria = GetCriteriaFromSelection();
            if (filterCriteria == null)
                return;

            string destVal = ObjectTypeFilter.GetType().GetProperty(dest).GetValue(ObjectTypeFilter) as string;
            string srcVal = filterCriteria.GetType().GetProperty(src).GetValue(filterCriteria) as string;
            // An empty or whitespace target takes the new value alone. Otherwise the value is
            // appended after a semicolon, for example "A" and "B" give "A;B", but only when
            // MatchPatterns returns false. When it returns true the target is left unchanged.
            if (string.IsNullOrWhiteSpace(destVal))
                ObjectTypeFilter.GetType().GetProperty(dest).SetValue(ObjectTypeFilter, srcVal);
            else if (!FilterSettings.FilterProperty.MatchPatterns(destVal, srcVal))
                ObjectTypeFilter.GetType().GetProperty(dest).SetValue(ObjectTypeFilter, destVal + ";" + srcVal);

            // Notification is raised under the underscored name even when the value did not
            // change, so bound views re-read it after every pick.
            ObjectTypeFilter.RaisePropertyChanged(dest);
        }

        /// <summary>
        /// Same merge steps as AddToFilterRaw, applied to whichever property the parameter names.
        /// </summary>
        public virtual void AddToFilterFull(object param) {
            string src = param.ToString();
            string dest = "_" + src;

            FilterCriteria filterCriteria = GetCriteriaFromSelection();
            if (filterCriteria == null)
                return;

            string destVal = ObjectTypeFilter.GetType().GetProperty(dest).GetValue(ObjectTypeFilter) as string;
            string srcVal = filterCriteria.GetType().GetProperty(src).GetValue(filterCriteria) as string;
            if (string.IsNullOrWhiteSpace(destVal))
                ObjectTypeFilter.GetType().GetProperty(dest).SetValue(ObjectTypeFilter, srcVal);
            else if (!FilterSettings.FilterProperty.MatchPatterns(destVal, srcVal))
                ObjectTypeFilter.GetType().GetProperty(dest).SetValue(ObjectTypeFilter, destVal + ";" + srcVal);

            ObjectTypeFilter.RaisePropertyChanged(dest);
        }

        /// <summary>
        /// Same merge steps again; the parameter alone decides which criteria value and which
        /// underscored filter property are used.
        /// </summary>
        public virtual void AddToFilterName(object param) {
            string src = param.ToString();
            string dest = "_" + src;

            FilterCriteria filterCriteria = GetCriteriaFromSelection();
            if (filterCriteria == null)
                return;

            string destVal = ObjectTypeFilter.GetType().GetProperty(dest).GetValue(ObjectTypeFilter) as string;
            string srcVal = filterCriteria.GetType().GetProperty(src).GetValue(filterCriteria) as string;
            if (string.IsNullOrWhiteSpace(destVal))
                ObjectTypeFilter.GetType().GetProperty(dest).SetValue(ObjectTypeFilter, srcVal);
            else if (!FilterSettings.FilterProperty.MatchPatterns(destVal, srcVal))
                ObjectTypeFilter.GetType().GetProperty(dest).SetValue(ObjectTypeFilter, destVal + ";" + srcVal);

            ObjectTypeFilter.RaisePropertyChanged(dest);
        }
    }
}
