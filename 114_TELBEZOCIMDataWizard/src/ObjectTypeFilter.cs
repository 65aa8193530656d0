/*
 * Holds one object type's filter settings for the wizard: include, exclude and "unique" text
 * criteria, a sort option, a display mode and per-group check states, all kept in public
 * properties that XML can serialize. FilterObjects calls GetObjects, which drops objects on
 * excluded layer states, applies ObjectMeetsCriteria and then removes near-duplicates through
 * GetDistinctSimilarObjects. The surviving objects are bucketed into DBObjectInfoGroup instances
 * keyed by asset-and-site name. Display properties rebuild the checked, ordered group list on
 * every read, using SortedObjectInfoGroupNames for the order. Changing IsChecked on one filter is
 * copied to every selected filter of the owner settings.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TELBEZO.CIM.DataWizard.Enums;
using TELBEZO.CIM.DataWizard.Classes.DataObjects;
using TELBEZO.Util.WPF;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.CIM.DataWizard
{
	[Serializable]
	public partial class ObjectTypeFilter : ViewModelObject
	{
		#region - Fields -

		#region - Backing Fields -

		/// <summary>
		/// Used only by Set_IsChecked to reach sibling filters; it stays null after the
		/// parameterless constructor, so check changes are not propagated then.
		/// </summary>
		DataWizardSettings _ownerSettings = null;
		bool _isFiltered = false;
		/// <summary>
		/// Name is the key that ObjectType uses to look up its type, and it is also tested by
		/// RequiresSpecialProcessing, where "Surfaces" counts as special.
		/// </summary>
		string _name = "Surfaces";
		/// <summary>
		/// "Normal" means no sorting, both in DisplayedObjects and in SortFilterObjects.
		/// </summary>
		string _sortOption = "Normal";
		/// <summary>
		/// Include and exclude strings are tested with ContainsAny in FilterConditions, and a blank
		/// string disables that condition.
		/// </summary>
		string _includeLayerName = string.Empty;
		string _includeLayerDescription = string.Empty;
		string _includeRawDescription = string.Empty;
		string _includeFullDescription = string.Empty;
		string _includePointGroupName = string.Empty;
		string _includeName = string.Empty;
		string _includeStyleName = string.Empty;
		string _includeHatchPatternName = string.Empty;
		string _includeSiteName = string.Empty;
		string _excludeLayerName = string.Empty;
		string _excludeLayerDescription = string.Empty;
		string _excludeRawDescription = string.Empty;
		string _excludeFullDescription = string.Empty;
		string _excludePointGroupName = string.Empty;
		string _excludeName = string.Empty;
		string _excludeStyleName = string.Empty;
		string _excludeHatchPatternName = string.Empty;
		string _excludeSiteName = string.Empty;
		/// <summary>
		/// Unique strings feed CreateDistinct, and a blank string makes that criterion remove
		/// nothing.
		/// </summary>
		string _uniqueRawDescription = string.Empty;
		string _uniqueFullDescription = string.Empty;
		string _uniqueName = string.Empty;
		string _uniqueStyleName = string.Empty;
		string _uniqueHatchPatternName = string.Empty;
		/// <summary>
		/// Created lazily, and the getter overwrites it from the live groups on every read.
		/// </summary>
		SerializableDictonary<string, bool> _checkedObjectInfoGroups = null;
		/// <summary>
		/// Gives the group display order: GetSortOrder ranks listed names by their index and ranks
		/// unlisted names after all of them.
		/// </summary>
		List<string> _sortedObjectInfoGroupNames = new List<string>();
		ObjectDisplayStatus _displayStatus = ObjectDisplayStatus.Summary;
		ObjectType _objectType = null;
		readonly ObservableCollection<DBObjectInfoGroup> _objectInfoGroups = new ObservableCollection<DBObjectInfoGroup>();
		/// <summary>
		/// One instance is reused, and it is cleared and refilled each time
		/// DisplayedObjectInfoGroups is read.
		/// </summary>
		ObservableCollection<DBObjectInfoGroup> _displayedObjectInfoGroups = null;

		#endregion - Backing Fields -

		#endregion - Fields -

		#region - Constructors -

		#pragma warning disable 0618
		/// <summary>
		/// Leaves _ownerSettings and _objectType null, so ObjectType must later be resolved from
		/// Name.
		/// </summary>
		[Obsolete]
		public ObjectTypeFilter()
		{
		}
		#pragma warning restore 0618

		public ObjectTypeFilter(DataWizardSettings ownerSettings)
		{
			_ownerSettings = ownerSettings;
			IsFiltered = false;
		}

		/// <summary>
		/// Storing the type directly means the ObjectType getter skips its lookup, and Name is
		/// copied so that a later lookup by name finds the same type.
		/// </summary>
		internal ObjectTypeFilter(DataWizardSettings ownerSettings, ObjectType objectType)
			: this(ownerSettings)
		{
			_objectType = objectType;
			Name = objectType.Name;
		}

		#endregion - Constructors -

		#region - Public Members -

		#region - Properties -

		public string Name
		{
			get 
			{ 
				return _name; 
			}
			set 
			{ 
				_name = value; 
			}
		}

		public string SortOption
		{
			get 
			{ 
				return _sortOption; 
			}
			set 
			{ 
				_sortOption = value; 
			}
		}

		public string IncludeLayerName
		{
			get 
			{ 
				return _includeLayerName; 
			}
			set 
			{ 
				_includeLayerName = value; 
			}
		}

		public string IncludeLayerDescription
		{
			get 
			{ 
				return _includeLayerDescription; 
			}
			set 
			{
				_includeLayerDescription = value; 
			}
		}

		public string IncludeRawDescription
		{
			get 
			{ 
				return _includeRawDescription; 
			}
			set 
			{
				_includeRawDescription = value; 
			}
		}

		public string IncludeFullDescription
		{
			get 
			{ 
				return _includeFullDescription; 
			}
			set 
			{ 
				_includeFullDescription = value; 
			}
		}

		public string IncludePointGroupName
		{
			get 
			{ 
				return _includePointGroupName; 
			}
			set 
			{ 
				_includePointGroupName = value; 
			}
		}

		public string IncludeName
		{
			get 
			{ 
				return _includeName; 
			}
			set 
			{ 
				_includeName = value; 
			}
		}

		public string IncludeStyleName
		{
			get 
			{ 
				return _includeStyleName; 
			}
			set 
			{ 
				_includeStyleName = value; 
			}
		}

		public string IncludeHatchPatternName
		{
			get 
			{ 
				return _includeHatchPatternName; 
			}
			set 
			{ 
				_includeHatchPatternName = value; 
			}
		}

		public string IncludeSiteName
		{
			get 
			{ 
				return _includeSiteName; 
			}
			set 
			{ 
				_includeSiteName = value; 
			}
		}

		public string ExcludeLayerName
		{
			get 
			{ 
				return _excludeLayerName; 
			}
			set 
			{ 
				_excludeLayerName = value; 
			}
		}

		public string ExcludeLayerDescription
		{
			get 
			{ 
				return _excludeLayerDescription; 
			}
			set 
			{ 
				_excludeLayerDescription = value; 
			}
		}

		public string ExcludeRawDescription
		{
			get 
			{ 
				return _excludeRawDescription; 
			}
			set 
			{ 
				_excludeRawDescription = value; 
			}
		}

		public string ExcludeFullDescription
		{
			get 
			{ 
				return _excludeFullDescription; 
			}
			set 
			{ 
				_excludeFullDescription = value; 
			}
		}

		public string ExcludePointGroupName
		{
			get 
			{ 
				return _excludePointGroupName; 
			}
			set 
			{ 
				_excludePointGroupName = value; 
			}
		}

		public string ExcludeName
		{
			get 
			{ 
				return _excludeName; 
			}
			set 
			{ 
				_excludeName = value; 
			}
		}

		public string ExcludeStyleName
		{
			get 
			{ 
				return _excludeStyleName; 
			}
			set 
			{ 
				_excludeStyleName = value; 
			}
		}

		public string ExcludeHatchPatternName
		{
			get 
			{ 
				return _excludeHatchPatternName; 
			}
			set 
			{ 
				_excludeHatchPatternName = value; 
			}
		}

		public string ExcludeSiteName
		{
			get 
			{ 
				return _excludeSiteName; 
			}
			set 
			{ 
				_excludeSiteName = value; 
			}
		}

		public string UniqueRawDescription
		{
			get 
			{ 
				return _uniqueRawDescription; 
			}
			set 
			{ 
				_uniqueRawDescription = value; 
			}
		}

		public string UniqueFullDescription
		{
			get 
			{ 
				return _uniqueFullDescription; 
			}
			set 
			{ 
				_uniqueFullDescription = value; 
			}
		}

		public string UniqueName
		{
			get 
			{ 
				return _uniqueName; 
			}
			set 
			{ 
				_uniqueName = value; 
			}
		}

		public string UniqueStyleName
		{
			get 
			{ 
				return _uniqueStyleName; 
			}
			set 
			{ 
				_uniqueStyleName = value; 
			}
		}

		public string UniqueHatchPatternName
		{
			get 
			{ 
				return _uniqueHatchPatternName; 
			}
			set 
			{ 
				_uniqueHatchPatternName = value; 
			}
		}

		public SerializableDictonary<string, bool> CheckedObjectInfoGroups
		{
			// Each read copies the current IsChecked of every live group into the dictionary, with
			// null counted as checked. Entries for groups that no longer exist stay in the
			// dictionary.
			get 
			{
				if (_checkedObjectInfoGroups == null)
					_checkedObjectInfoGroups = new SerializableDictonary<string, bool>();

				if (ObjectInfoGroups != null)
				{
					foreach (DBObjectInfoGroup inGrp in ObjectInfoGroups)
						_checkedObjectInfoGroups[inGrp.Name] = inGrp.IsChecked ?? true;
				}

				return _checkedObjectInfoGroups; 
			}
			set 
			{
				_checkedObjectInfoGroups = value; 
			}
		}

		/// <summary>
		/// Objects of every group, whether or not the group is checked.
		/// </summary>
		public IEnumerable<DBObjectInfo> AllObjects
		{
			get
			{
				return ObjectInfoGroups
					.SelectMany(oig => oig.Objects);
			}
		}

		public IEnumerable<DBObjectInfo> DisplayedObjects
		{
			get
			{
				// A blank or "Normal" option keeps group order and then the object order inside
				// each group. Any other option flattens the checked groups and sorts all their
				// objects together by the property that SortOption names.
				if (string.IsNullOrWhiteSpace(SortOption) || SortOption.Equals("Normal"))
				{
					return DisplayedObjectInfoGroups
						.SelectMany(oig => oig.DisplayedObjects);
				}

				return DisplayedObjectInfoGroups
					.SelectMany(oig => oig.DisplayedObjects)
					.OrderBy(o => o.GetPropertyData(SortOption, PropertyDataType.Any));
			}
		}

		public List<string> SortedObjectInfoGroupNames
		{
			get 
			{ 
				return _sortedObjectInfoGroupNames; 
			}
			set 
			{ 
				_sortedObjectInfoGroupNames = value; 
			}
		}

		public bool SupportsFilteringByName
		{
			get
			{
				// ObjectType must resolve to a non-null type here, and its supported-property list
				// decides which filter fields apply.
				return ObjectType.SupportedAdditionalFilterableProperties.Contains("Name");
			}
		}

		public System.Windows.Visibility FilteringByNameVisibility
		{
			get
			{
				// Collapsed when the property is not supported, so the matching filter field is
				// hidden; the visibility properties below follow the same pattern.
				if(!SupportsFilteringByName)
					return System.Windows.Visibility.Collapsed;
				return System.Windows.Visibility.Visible;
			}
		}

		public bool SupportsFilteringByRawDescription
		{
			get
			{
				return ObjectType.SupportedAdditionalFilterableProperties.Contains("Raw Description");
			}
		}

		public System.Windows.Visibility FilteringByRawDescription
		{
			get
			{
				if (!SupportsFilteringByRawDescription)
					return System.Windows.Visibility.Collapsed;
				return System.Windows.Visibility.Visible;
			}
		}

		public bool SupportsFilteringByFullDescription
		{
			get
			{
				return ObjectType.SupportedAdditionalFilterableProperties.Contains("Full Description");
			}
		}

		public System.Windows.Visibility FilteringByFullDescription
		{
			get
			{
				if (!SupportsFilteringByFullDescription)
					return System.Windows.Visibility.Collapsed;
				return System.Windows.Visibility.Visible;
			}
		}

		public bool SupportsFilteringByPointGroupName
		{
			get
			{
				return ObjectType.SupportedAdditionalFilterableProperties.Contains("Point Group");
			}
		}

		public System.Windows.Visibility FilteringByPointGroupName
		{
			get
			{
				if (!SupportsFilteringByPointGroupName)
					return System.Windows.Visibility.Collapsed;
				return System.Windows.Visibility.Visible;
			}
		}

		public bool SupportsFilteringByStyleName
		{
			get
			{
				return ObjectType.SupportedAdditionalFilterableProperties.Contains("Style Name");
			}
		}

		public System.Windows.Visibility FilteringByStyleName
		{
			get
			{
				if (!SupportsFilteringByStyleName)
					return System.Windows.Visibility.Collapsed;
				return System.Windows.Visibility.Visible;
			}
		}

		public bool SupportsFilteringByHatchPatternName
		{
			get
			{
				return ObjectType.SupportedAdditionalFilterableProperties.Contains("Hatch Name");
			}
		}

		public System.Windows.Visibility FilteringByHatchPatternName
		{
			get
			{
				if (!SupportsFilteringByHatchPatternName)
					return System.Windows.Visibility.Collapsed;
				return System.Windows.Visibility.Visible;
			}
		}

		public bool SupportsFilteringBySiteName
		{
			get
			{
				return ObjectType.SupportedAdditionalFilterableProperties.Contains("Site");
			}
		}

		public System.Windows.Visibility FilteringBySiteName
		{
			get
			{
				if (!SupportsFilteringBySiteName)
					return System.Windows.Visibility.Collapsed;
				return System.Windows.Visibility.Visible;
			}
		}

		public ObjectDisplayStatus DisplayStatus
		{
			get 
			{ 
				return _displayStatus; 
			}
			set 
			{ 
				_displayStatus = value; 
			}
		}


		#region - Non Serialized -

		internal ObjectType ObjectType
		{
			get
			{
				// Lookup is an exact, case-sensitive match on Name. A match is cached, while a
				// miss leaves the field null and is retried on the next read.
				if (_objectType == null)
				{
					_objectType =
						DataWizard.ObjectTypes.FirstOrDefault(
							ot => string.Equals(ot.Name, Name));
				}

				return _objectType;
			}
		}

		[XmlIgnore]
		public ObservableCollection<DBObjectInfoGroup> ObjectInfoGroups
		{
			get { return _objectInfoGroups; }
		}

		[XmlIgnore]
		public ObservableCollection<DBObjectInfoGroup> DisplayedObjectInfoGroups
		{
			// Only groups whose IsChecked is exactly true are included, so null counts as
			// unchecked. With sorted names ["B","A"] and checked groups A, B, C, GetSortOrder
			// gives B=0, A=1, C=2; OrderBy is stable, so unlisted groups keep their relative
			// order.
			get
			{
				if (_displayedObjectInfoGroups == null)
					_displayedObjectInfoGroups = new ObservableCollection<DBObjectInfoGroup>();
				_displayedObjectInfoGroups.Clear();
				foreach (DBObjectInfoGroup inGrp in 
					ObjectInfoGroups.Where(ig => ig.IsChecked == true).OrderBy(ig=>GetSortOrder(ig.Name)))
				{
					_displayedObjectInfoGroups.Add(inGrp);
				}
				

				return _displayedObjectInfoGroups;
			}
		}

		[XmlIgnore]
		public int Count
		{
			get 
			{ 
				// Counts every object of the type before any layer or text filtering.
				return ObjectType.Objects.Count; 
			}
		}

		[XmlIgnore]
		public int FilteredCount
		{
			get 
			{
				// Counts the objects that passed GetObjects, across all groups.
				return AllObjects.Count(); 
			}
		}

		[XmlIgnore]
		public string DetailedCount
		{
			get
			{
				// FilteredCount equals AllObjects.Count(), so the object figure reduces to
				// DisplayedObjects.Count(). For example, 10 filtered objects with 7 in checked
				// groups gives 10 + 7 - 10 = 7. Each read rebuilds DisplayedObjectInfoGroups
				// twice.
				return string.Format(
					"{0} Group(s); {1} Object(s)",
					DisplayedObjectInfoGroups.Count,
					FilteredCount + DisplayedObjects.Count() - AllObjects.Count());
			}
		}

		[XmlIgnore]
		public bool DisplayAllObjects
		{
			get { return DisplayStatus == ObjectDisplayStatus.Objects; }
		}

		[XmlIgnore]
		public bool DisplaySummary
		{
			get { return DisplayStatus == ObjectDisplayStatus.Summary; }
		}

		[XmlIgnore]
		public bool DisplayAllObjectsAndSummary
		{
			get { return DisplayStatus == ObjectDisplayStatus.ObjectsAndSummary; }
		}

		#endregion - Non Serialized -

		#endregion - Properties -

		#region - Methods -

		internal ObjectTypeFilter Copy()
		{
			// MemberwiseClone is shallow, so the copy shares the group collection, the check
			// dictionary, the sorted-name list and the owner settings with the original.
			// FilterObjects on either one therefore clears groups for both.
			ObjectTypeFilter objectTypeFilter = (ObjectTypeFilter)MemberwiseClone();
			return objectTypeFilter;
		}

		private IEnumerable<DBObjectInfo> GetObjects(DataWizardSettings settings)
		{
			// Layer-state exclusions run first and the text criteria run last, so
			// ObjectMeetsCriteria only sees objects on layers that are still eligible.
			IEnumerable<DBObjectInfo> objects = ObjectType.Objects;

			if (settings.ExcludeLockedLayers)
				objects = objects.Where(o => !o.Layer.Locked);

			if (settings.ExcludeFrozenLayers)
			{
				objects = objects.Where(o => !o.Layer.Frozen);

				using (OpenCloseTransaction transaction =
					Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.TransactionManager.StartOpenCloseTransaction())
				{
					// ToList forces the viewport-frozen test to run while the transaction is open.
					// A deferred query would otherwise use the transaction after it was disposed.
					objects =
						objects
						.Where(o => !settings.SourceSettings.IsViewportFrozenInViewport(
							o.Layer.ObjectId,
							transaction,
							Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database))
						.ToList();

					transaction.Commit();
				}
			}

			// The remaining Where clauses stay deferred and run when FilterObjects enumerates the
			// result.
			if (settings.ExcludeOffLayers)
				objects = objects.Where(o => !o.Layer.Off);

			if (settings.ExcludeNoPlotLayers)
				objects = objects.Where(o => o.Layer.IsPlottable);

			objects = objects.Where(o => ObjectMeetsCriteria(o));

			return GetDistinctSimilarObjects(objects);

		}

		private IEnumerable<DBObjectInfo> GetDistinctSimilarObjects(IEnumerable<DBObjectInfo> objects)
		{
			// Create distinct versions of objects and assign each distinct objects strings matching distinct object as List<DBObjectInfo>
			// Item1 = List<DBObjectInfo> of objects matching filter description 
			// Item2 = List<DBObjectInfo> of similar objects
			List<Tuple<List<DBObjectInfo>, List<DBObjectInfo>>> distinct =
				new List <Tuple<List<DBObjectInfo>, List<DBObjectInfo>>>{
					CreateDistinct(objects, UniqueRawDescription, "Raw Description"),
					CreateDistinct(objects, UniqueFullDescription, "Full Description"),
					CreateDistinct(objects, UniqueName, "Object Name"),
					CreateDistinct(objects, UniqueHatchPatternName, "Hatch Pattern"),
					CreateDistinct(objects, UniqueStyleName, "Style")};

			IEnumerable<DBObjectInfo> exactMatches = distinct.SelectMany(t => t.Item1).Distinct();

			IEnumerable<DBObjectInfo> similar = distinct.SelectMany(t => t.Item2).Distinct();
			similar = similar.Except(exactMatches);

			return objects.Except(similar);
		}

		private Tuple<List<DBObjectInfo>, List<DBObjectInfo>> CreateDistinct(IEnumerable<DBObjectInfo> objects, string values, string propName)
		{
			// A blank criterion returns two empty lists, so it neither rescues nor removes any
			// object.
			if (string.IsNullOrWhiteSpace(values))
				return new Tuple<List<DBObjectInfo>, List<DBObjectInfo>>(new List<DBObjectInfo>(), new List<DBObjectInfo>());

			Dictionary<string, List<Tuple<DBObjectInfo, int>>> closestDescriptionMatches =
				new Dictionary<string, List<Tuple<DBObjectInfo, int>>>();

			// Objects without the named property are skipped. Each string returned by Contained
			// records the object together with how many strings that object matched.
			foreach (DBObjectInfo o in objects)
			{
				PropertyData prop = o.GetPropertyData(propName, PropertyDataType.Property);

				if (prop != null)
				{
					IEnumerable<string> similarStrings = prop.GetString().Contained(values, false);
					foreach(string str in similarStrings)
					{
						List<Tuple<DBObjectInfo, int>> thisList;
						if (!closestDescriptionMatches.TryGetValue(str, out thisList))
						{
							closestDescriptionMatches[str] = thisList = new List<Tuple<DBObjectInfo, int>>();
						}

						thisList.Add(new Tuple<DBObjectInfo, int>(o, similarStrings.Count()));
					}
				}
			}

			List<DBObjectInfo> notExactMatch = new List<DBObjectInfo>();
			List<DBObjectInfo> exactMatch = new List<DBObjectInfo>();
			// For each string, the object with the fewest matched strings counts as the exact
			// match, with ties going to the object seen first because OrderBy is stable. Example:
			// A matches {X} and B matches {X,Y}. Under X, A is exact and B is not; under Y, B is
			// exact. B then appears in both lists and survives GetDistinctSimilarObjects.
			foreach (List<Tuple<DBObjectInfo, int>> tpls in closestDescriptionMatches.Values)
			{
				var ordered = tpls.OrderBy(tpl => tpl.Item2);

				notExactMatch.AddRange(ordered.Skip(1).Select(tpl => tpl.Item1));
				exactMatch.AddRange(ordered.Take(1).Select(tpl => tpl.Item1));
			}
			return new Tuple<List<DBObjectInfo>, List<DBObjectInfo>>(exactMatch.Distinct().ToList(),notExactMatch.Distinct().ToList());
		}

		internal bool IsObjectSelected(string filteredObjectInfoGroupName)
		{
			bool result = true;
			// Reads the field and not the property, so there is no refresh from the live groups.
			// An unknown name or a null dictionary yields true.
			return _checkedObjectInfoGroups?.TryGetValue(filteredObjectInfoGroupName, out result) == true 
				? result : true;
		}

		internal void FilterObjects(DataWizardSettings settings, bool includeXDataKeys)
		{
			// Clearing first means an unchecked filter ends with no groups and IsFiltered false.
			_objectInfoGroups.Clear();

			if (IsChecked == true)
			{
				foreach (DBObjectInfo filteredObject in GetObjects(settings))
				{
					// Groups are found by a linear search on GetKey against the object's
					// asset-and-site name. The first object of each key creates the group, with
					// that name used for both of the group's name arguments.
					DBObjectInfoGroup inGrp = 
						ObjectInfoGroups.FirstOrDefault(g => g.GetKey().Equals(filteredObject.GetAssetAndSiteName()));

					if (inGrp == null)
					{
						ObjectAdditionalData ogad = new ObjectAdditionalData()
						{
							ObjectTypeName = Name,
							ObjectName = filteredObject.Name
						};

						// Stored additional data replaces the default one only when the type name
						// matches case-sensitively and the object name matches ignoring case; the
						// first such entry wins.
						foreach (ObjectAdditionalData ad in settings.ObjectAddtionalData)
						{
							if (ad.ObjectTypeName.Equals(ogad.ObjectTypeName) && ad.ObjectName.Equals(ogad.ObjectName, StringComparison.InvariantCultureIgnoreCase))
							{
								ogad = ad;
								break;
							}
						}

						inGrp = new DBObjectInfoGroup(
							filteredObject.GetAssetAndSiteName(), 
							filteredObject.GetAssetAndSiteName(), 
							ogad, 
							this);
						ObjectInfoGroups.Add(inGrp);
					}

					inGrp.Objects.Add(filteredObject);
					filteredObject.InfoGroup = inGrp;
				}

				IsFiltered = true;
			}
			else
			{
				IsFiltered = false;
			}

			RaisePropertyChanged(null);
		}

		/// <summary>
		/// Sorts the current displayed object info groups
		/// </summary>
		internal void SortFilterObjects()
		{
			if (string.Equals(SortOption, "Normal") == false)
			{
				// Resetting the name list gives every group the same GetSortOrder value, so
				// DisplayedObjectInfoGroups then follows the newly sorted ObjectInfoGroups order.
				// A null SortOption also reaches this branch, unlike in DisplayedObjects.
				SortedObjectInfoGroupNames = new List<string>();
				// ToList materializes the order before Clear, because the query reads
				// ObjectInfoGroups and clearing first would leave it nothing to sort.
				List<DBObjectInfoGroup> orderedObjInfGroups = 
					ObjectInfoGroups.OrderBy(oig => oig.GetProperty(SortOption, PropertyDataType.Any)).ToList();

				ObjectInfoGroups.Clear();
				foreach (DBObjectInfoGroup objInfGrp in orderedObjInfGroups)
				{
					ObjectInfoGroups.Add(objInfGrp);
					objInfGrp.SetSortExpression(SortOption);
				}
				
				RaisePropertyChanged(null);
			}
		}
		
		/// <summary>
		/// Filter objects by filter settings
		/// </summary>
		/// <param name="filteredObject"></param>
		/// <returns></returns>
		internal bool ObjectMeetsCriteria(DBObjectInfo filteredObject)
		{
			// Every property pair must pass, evaluation stops at the first failure, and a property
			// the object lacks (null PropertyData) passes.
			return FilterConditions(filteredObject.Layer.Name, IncludeLayerName, ExcludeLayerName) &&
				FilterConditions(filteredObject.Layer.Description, IncludeLayerDescription, ExcludeLayerDescription) &&
				FilterConditions(filteredObject.GetPropertyData("Raw Description", PropertyDataType.Property), IncludeRawDescription, ExcludeRawDescription) &&
				FilterConditions(filteredObject.GetPropertyData("Full Description", PropertyDataType.Property), IncludeFullDescription, ExcludeFullDescription) &&
				FilterConditions(filteredObject.GetPropertyData("Point Group", PropertyDataType.Property), IncludePointGroupName, ExcludePointGroupName) &&
				FilterConditions(filteredObject.GetPropertyData("Object Name", PropertyDataType.Property), IncludeName, ExcludeName) &&
				FilterConditions(filteredObject.GetPropertyData("Style", PropertyDataType.Property), IncludeStyleName, ExcludeStyleName) &&
				FilterConditions(filteredObject.GetPropertyData("Hatch Pattern", PropertyDataType.Property), IncludeHatchPatternName, ExcludeHatchPatternName) &&
				FilterConditions(filteredObject.GetPropertyData("Site Name", PropertyDataType.Property), IncludeSiteName, ExcludeSiteName);

		}

		private bool FilterConditions(PropertyData prop, string include, string exclude)
		{
			return prop == null ||
				FilterConditions(prop.GetString(), include, exclude);
		}

		private bool FilterConditions(string propertyValue, string include, string exclude)
		{
			// The include condition must hold and the exclude condition must also pass.
			return FilterConditions(propertyValue, include, false) &&
				FilterConditions(propertyValue, exclude, true);
		}

		private bool FilterConditions(string propertyValue, string condition, bool isNot)
		{
			// A value equal to EmptyStringSpecialCase, or a blank condition, always passes.
			if (!(propertyValue.Equals(StringExtensions.EmptyStringSpecialCase) || string.IsNullOrWhiteSpace(condition)))
			{
				// For an include, it passes when ContainsAny finds a match in the condition. For
				// an exclude, it passes when ContainsAny finds none, or when the condition is
				// "Normal", which disables that exclude.
				return isNot == (condition.Equals("Normal") || !propertyValue.ContainsAny(condition, false));
			}
			return true;
		}

		internal void CreateSelectedObjecInfoGroupNames()
		{
			// Reads the field so the display list is not rebuilt, and snapshots the current
			// display order for GetSortOrder. It does nothing if the display list has never been
			// read.
			if (_displayedObjectInfoGroups != null)
			{
				SortedObjectInfoGroupNames = new List<string>();

				foreach(DBObjectInfoGroup inGrp in _displayedObjectInfoGroups)
				{
					SortedObjectInfoGroupNames.Add(inGrp.Name);
				}
			}
		}

		private int GetSortOrder(string objectInfoGroupName)
		{
			// With names ["B","A"], "A" returns 1 and an unknown "C" returns 2, the count, placing
			// it after every listed name.
			if (SortedObjectInfoGroupNames.Contains(objectInfoGroupName))
			{
				return SortedObjectInfoGroupNames.IndexOf(objectInfoGroupName);
			}
			return SortedObjectInfoGroupNames.Count;
		}

		#endregion -  Methods -
		#region - Overriden Members -

		protected override void Set_IsChecked(bool? value)
		{
			// _IsChecked is set before the loop, so when this filter is itself selected it already
			// holds the value by the time the loop reaches it.
			if(_IsChecked != value)
			{
				_IsChecked = value;

				// make other object type filters match if this object type filter is part of the the selection
				if (_ownerSettings?.ObjectTypeFilters != null)
				{
					foreach (ObjectTypeFilter otFilter in _ownerSettings?.ObjectTypeFilters)
					{
						if (otFilter.IsSelected)
							otFilter.IsChecked = value;
					}
				}
			}
		}

		#endregion - Overriden Members -

		#endregion - Public Members -
		#region - Internal Members -
		#region - Properties -

		/// <summary>
		/// Set only by FilterObjects: true after filtering a checked filter, false otherwise and at
		/// construction.
		/// </summary>
		internal bool IsFiltered
		{
			get
			{
				return _isFiltered;
			}
			private set
			{
				_isFiltered = value;
			}
		}

		internal bool RequiresSpecialProcessing
		{
			get
			{
				// The switch is an exact, case-sensitive match on four type names.
				switch (Name)
				{
					case "Point Table":
					case "Surfaces":
					case "Site Grading Model":
					case "Grading Groups":
						return true;
				}
				return false;
			}
		}

		#endregion - Properties -

		#endregion - Internal Members -
	}
}
