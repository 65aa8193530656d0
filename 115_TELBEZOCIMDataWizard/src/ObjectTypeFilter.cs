/*
 * Holds one object type's filter settings and turns that type's drawing objects into layer-named
 * groups for display. RefreshFilteredObjects pulls objects through GetObjects, which drops objects
 * on locked, frozen, off or no-plot layers as the owner settings ask. It then keeps only objects
 * passing all nine include/exclude pairs in IsMatchingFilteredObject, and finally removes
 * duplicates according to the Unique settings. The survivors fill ObjectInfoGroups.
 * DisplayedObjectInfoGroups and DisplayedObjects are rebuilt from those groups on each read, using
 * the checked states and the order saved in SortedObjectInfoGroupNames. The string settings,
 * checked states and sort order are public read/write properties, while the runtime collections
 * are marked XmlIgnore.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.DataWizard;
using TELBEZO.CIM.DataWizard.Classes;
using TELBEZO.CIM.DataWizard.Classes.DataObjects;
using TELBEZO.CIM.DataWizard.Enums;
using TELBEZO.CIM.DataWizard.Properties;
using TELBEZO.CIM.DataWizard.ViewModel;
using TELBEZO.CIM.DataWizard.ViewModel.LayerSelection;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.CommonDialogs.ViewModel;

namespace TELBEZO.CIM.DataWizard
{
  [Serializable]
  public class ObjectTypeFilter : ViewModelObject
  {
    /// <summary>
    /// Owner whose ObjectTypeFilters Set_IsChecked cascades through; null when the parameterless
    /// constructor is used, which the null-conditional checks there allow for.
    /// </summary>
    internal DataWizardSettings _ownerSettings;
    private readonly string _defaultLayerFilter = String.Empty;
    /// <summary>
    /// Becomes true only after RefreshFilteredObjects runs while this filter is checked; an
    /// unchecked refresh sets it back to false.
    /// </summary>
    private bool _isInitialized = false;
    /// <summary>
    /// Also the key Type uses to find the ObjectType when _type has not been set.
    /// </summary>
    private string _name = "Lines";
    /// <summary>
    /// "Default" keeps group and insertion order; any other value is passed to GetProperty as the
    /// name of the property to sort by.
    /// </summary>
    private string _sortOption = "Default";
    private string _isolateLayerName = String.Empty;
    private string _isolateLayerDescription = String.Empty;
    private string _isolateRawDescription = String.Empty;
    private string _isolateFullDescription = String.Empty;
    private string _isolatePointGroupName = String.Empty;
    private string _isolateName = String.Empty;
    private string _isolateStyleName = String.Empty;
    private string _isolateHatchPatternName = String.Empty;
    private string _isolateSiteName = String.Empty;
    private string _excludeLayerName = String.Empty;
    private string _excludeLayerDescription = String.Empty;
    private string _excludeRawDescription = String.Empty;
    private string _excludeFullDescription = String.Empty;
    private string _excludePointGroupName = String.Empty;
    private string _excludeName = String.Empty;
    private string _excludeStyleName = String.Empty;
    private string _excludeHatchPatternName = String.Empty;
    private string _excludeSiteName = String.Empty;
    /// <summary>
    /// A blank Unique value turns off duplicate removal for that property; see GetUniqueTuples.
    /// </summary>
    private string _uniqueRawDescription = String.Empty;
    private string _uniqueFullDescription = String.Empty;
    private string _uniqueName = String.Empty;
    private string _uniqueStyleName = String.Empty;
    private string _uniqueHatchPatternName = String.Empty;
    /// <summary>
    /// Group name to checked state; refreshed by the CheckedObjectInfoGroups getter and read
    /// without that refresh by GetViewCheckedObjectInfoGroupState.
    /// </summary>
    private SerializableDictonary<string, bool> _checkedObjectInfoGroups;
    /// <summary>
    /// Preferred order of group names for DisplayedObjectInfoGroups; names missing here sort after
    /// all listed ones.
    /// </summary>
    private List<string> _sortedObjectInfoGroupNames = new List<string>();
    private ObjectDisplayStatus _displayStatus = ObjectDisplayStatus.Summary;

    private ObjectType _type;
    /// <summary>
    /// Readonly, so bindings keep the same collection instance; refreshes and sorts clear and
    /// refill it rather than replacing it.
    /// </summary>
    private readonly ObservableCollection<DBObjectInfoGroup> _objectInfoGroups = new ObservableCollection<DBObjectInfoGroup>();
    /// <summary>
    /// Created on first read, then cleared and refilled on every read of DisplayedObjectInfoGroups.
    /// </summary>
    private ObservableCollection<DBObjectInfoGroup> _displayedObjectInfoGroups;

    /// <summary>
    /// Leaves _ownerSettings and _type null, so Set_IsChecked cascades nowhere and Type must
    /// resolve the type from Name on first use.
    /// </summary>
    [Obsolete]
    public ObjectTypeFilter()
    {
    }

    /// <summary>
    /// Starts uninitialized; ObjectInfoGroups stays empty until RefreshFilteredObjects runs.
    /// </summary>
    public ObjectTypeFilter(DataWizardSettings ownerSettings)
    {
      _ownerSettings = ownerSettings;
      Set_IsInitialized(false);
    }

    /// <summary>
    /// Setting _type directly means Type never has to search ObjectTypeList for this filter; Name
    /// is copied from the type so the two agree.
    /// </summary>
    internal ObjectTypeFilter(DataWizardSettings ownerSettings, ObjectType objectType) : this(ownerSettings)
    {
      _type = objectType;
      this.Name = objectType.Name;
    }

    internal bool get_IsInitialized()
    {
      return _isInitialized;
    }

    private void Set_IsInitialized(bool value)
    {
      _isInitialized = value;
    }

    /// <summary>
    /// The display name of the selected <see cref="ObjectType"/>. This is not set by the user and is parked here for easy access to view.
    /// </summary>
    public string Name
    {
      get { return _name; }
      set { _name = value; }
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

    /// <summary>
    /// The layer name the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeLayerName
    {
      get { return _isolateLayerName; }
      set { _isolateLayerName = value; }
    }

    /// <summary>
    /// The layer description the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeLayerDescription
    {
      get { return _isolateLayerDescription; }
      set { _isolateLayerDescription = value; }
    }

    /// <summary>
    /// The Raw Description the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeRawDescription
    {
      get { return _isolateRawDescription; }
      set { _isolateRawDescription = value; }
    }

    /// <summary>
    /// The Full Description the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeFullDescription
    {
      get { return _isolateFullDescription; }
      set { _isolateFullDescription = value; }
    }

    /// <summary>
    /// The point group name the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludePointGroupName
    {
      get { return _isolatePointGroupName; }
      set { _isolatePointGroupName = value; }
    }

    /// <summary>
    /// The name the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeName
    {
      get { return _isolateName; }
      set { _isolateName = value; }
    }

    /// <summary>
    /// The style name the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeStyleName
    {
      get { return _isolateStyleName; }
      set { _isolateStyleName = value; }
    }

    /// <summary>
    /// The HatchPattern name the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeHatchPatternName
    {
      get { return _isolateHatchPatternName; }
      set { _isolateHatchPatternName = value; }
    }

    /// <summary>
    /// The Site name the filter will be focused on. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string IncludeSiteName
    {
      get { return _isolateSiteName; }
      set { _isolateSiteName = value; }
    }

    /// <summary>
    /// The layer name the filter will exclude. This is a string to allow comma, semicolon, or double bar ("||") delimited values, and wildcard ("*") usage.
    /// </summary>
    public string ExcludeLayerName
    {
      get { return _excludeLayerName; }
      set { _excludeLayerName = value; }
    }

    public string ExcludeLayerDescription
    {
      get { return _excludeLayerDescription; }
      set { _excludeLayerDescription = value; }
    }

    public string ExcludeRawDescription
    {
      get { return _excludeRawDescription; }
      set { _excludeRawDescription = value; }
    }

    public string ExcludeFullDescription
    {
      get { return _excludeFullDescription; }
      set { _excludeFullDescription = value; }
    }

    public string ExcludePointGroupName
    {
      get { return _excludePointGroupName; }
      set { _excludePointGroupName = value; }
    }

    public string ExcludeName
    {
      get { return _excludeName; }
      set { _excludeName = value; }
    }

    public string ExcludeStyleName
    {
      get { return _excludeStyleName; }
      set { _excludeStyleName = value; }
    }

    public string ExcludeHatchPatternName
    {
      get { return _excludeHatchPatternName; }
      set { _excludeHatchPatternName = value; }
    }

    public string ExcludeSiteName
    {
      get { return _excludeSiteName; }
      set { _excludeSiteName = value; }
    }

    public string UniqueRawDescription
    {
      get { return _uniqueRawDescription; }
      set { _uniqueRawDescription = value; }
    }

    public string UniqueFullDescription
    {
      get { return _uniqueFullDescription; }
      set { _uniqueFullDescription = value; }
    }

    public string UniqueName
    {
      get { return _uniqueName; }
      set { _uniqueName = value; }
    }

    public string UniqueStyleName
    {
      get { return _uniqueStyleName; }
      set { _uniqueStyleName = value; }
    }

    public string UniqueHatchPatternName
    {
      get { return _uniqueHatchPatternName; }
      set { _uniqueHatchPatternName = value; }
    }

    /// <summary>
    /// The checked state of each <see cref="DBObjectInfoGroup"/> contained within <see cref="ObjectInfoGroups"/>.
    /// A "Summary group" is named for the Descriptions it contains.
    /// <para>If there are differing Descriptions on a display field, the Summary group is named with the field name, e.g. "[Differing LayerName values]"</para>
    /// </summary>
    public TELBEZO.CIM.DataWizard.Classes.DataObjects.SerializableDictonary<string, bool> CheckedObjectInfoGroups
    {
      // Each read first copies the live checked states of the current groups into the dictionary,
      // with a null IsChecked stored as true. Entries for names no longer present in
      // ObjectInfoGroups are never removed here.
      get
      {
        if (_checkedObjectInfoGroups == null)
          _checkedObjectInfoGroups = new SerializableDictonary<string, bool>();

        if (ObjectInfoGroups != null)
        {
          foreach (var og in ObjectInfoGroups)
          {
            _checkedObjectInfoGroups[og.Name] = og.IsChecked ?? true;
          }
        }
        return _checkedObjectInfoGroups;
      }
      set
      {
        _checkedObjectInfoGroups = value;
      }
    }

    public IEnumerable<DBObjectInfo> AllObjects
    {
      get
      {
        // Flattens every group, checked or not, lazily, so each enumeration reads the groups'
        // current contents.
        return ObjectInfoGroups.SelectMany(oig => oig.Objects);
      }
    }

    /// <summary>
    /// An sorted set of displayed objects.
    /// </summary>
    public IEnumerable<DBObjectInfo> DisplayedObjects
    {
      get
      {
        // With no sort option the objects come out group by group, in displayed-group order and in
        // each group's own DisplayedObjects order.
        if (string.IsNullOrWhiteSpace(SortOption) || SortOption.Equals("Default"))
        {
          return DisplayedObjectInfoGroups.SelectMany(oig => oig.DisplayedObjects);
        }
        else
        {
          // Any other option sorts across group boundaries by the PropertyData that GetProperty
          // returns for that name, so objects from different groups interleave.
          return DisplayedObjectInfoGroups.SelectMany(oig => oig.DisplayedObjects).OrderBy(o => o.GetProperty(SortOption, PropertyDataType.Any));
        }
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
        // Each Supports property asks the resolved Type for its supported search options on every
        // read.
        return Type.GetSupportedSearchFilterOptions().Contains(Constants.Filtering_Name);
      }
    }

    /// <summary>
    /// Each Visibility wrapper uses Collapsed rather than Hidden, so unsupported filter fields take
    /// no layout space.
    /// </summary>
    public Visibility FilteringByNameVisibility
    {
      get
      {
        if (SupportsFilteringByName)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }

    public bool SupportsFilteringByRawDescription
    {
      get
      {
        return Type.GetSupportedSearchFilterOptions().Contains(Constants.Filtering_RawDescription);
      }
    }

    public Visibility FilteringByRawDescription
    {
      get
      {
        if (SupportsFilteringByRawDescription)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }

    public bool SupportsFilteringByFullDescription
    {
      get
      {
        return Type.GetSupportedSearchFilterOptions().Contains(Constants.Filtering_FullDescription);
      }
    }

    public Visibility FilteringByFullDescription
    {
      get
      {
        if (SupportsFilteringByFullDescription)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }
    public bool SupportsFilteringByPointGroupName
    {
      get
      {
        // The point group filter is gated by the folder-name option, the same key
        // IsMatchingFilteredObject reads the point group value from.
        return Type.GetSupportedSearchFilterOptions().Contains(Constants.Filtering_FolderName);
      }
    }

    public Visibility FilteringByPointGroupName
    {
      get
      {
        if (SupportsFilteringByPointGroupName)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }

    public bool SupportsFilteringByStyleName
    {
      get
      {
        return Type.GetSupportedSearchFilterOptions().Contains(Constants.Filtering_StyleName);
      }
    }

    public Visibility FilteringByStyleName
    {
      get
      {
        if (SupportsFilteringByStyleName)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }

    public bool SupportsFilteringByHatchPatternName
    {
      get
      {
        return Type.GetSupportedSearchFilterOptions().Contains(Constants.Filtering_HatchPatternName);
      }
    }

    public Visibility FilteringByHatchPatternName
    {
      get
      {
        if (SupportsFilteringByHatchPatternName)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }

    public bool SupportsFilteringBySiteName
    {
      get
      {
        return Type.GetSupportedSearchFilterOptions().Contains(Constants.Filtering_SiteName);
      }
    }

    public Visibility FilteringBySiteName
    {
      get
      {
        if (SupportsFilteringBySiteName)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }

    /// <summary>
    ///   <para>Gets or sets the display status of the <see cref="DBObjectInfoGroup"/> to determine how to stack the Groups.</para>
    /// </summary>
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

    /// <summary>
    /// Resolves lazily by exact, case-sensitive name match against DataWizard.ObjectTypeList and
    /// caches the result. A miss returns null and is retried on the next read. Once a type is
    /// cached, later changes to Name do not re-resolve it.
    /// </summary>
    internal ObjectType Type
    {
      get
      {
        if (_type == null)
        {
          _type = DataWizard.ObjectTypeList.FirstOrDefault(o => string.Equals(o.Name, this.Name));
        }

        return _type;
      }
    }

    /// <summary>
    /// Kept out of XML serialization; RefreshFilteredObjects rebuilds the groups.
    /// </summary>
    [XmlIgnore]
    public ObservableCollection<DBObjectInfoGroup> ObjectInfoGroups
    {
      get
      {
        return _objectInfoGroups;
      }
    }

    /// <summary>
    /// A protected collection containing displayed <see cref="DBObjectInfoGroup"/>. To be used internally by the <see cref="ObjectTypeFilter"/>'s members only.
    /// </summary>
    [XmlIgnore]
    public ObservableCollection<DBObjectInfoGroup> DisplayedObjectInfoGroups
    {
      // Rebuilding on every read keeps the result in step with current check states and
      // SortedObjectInfoGroupNames. It also resets the same collection instance that earlier
      // readers hold.
      get
      {
        if (_displayedObjectInfoGroups == null)
          _displayedObjectInfoGroups = new ObservableCollection<DBObjectInfoGroup>();

        _displayedObjectInfoGroups.Clear();
        // Only groups with IsChecked exactly true appear, so null counts as hidden here. OrderBy
        // is stable, so unlisted groups, which all get index Count, keep their ObjectInfoGroups
        // order at the end. Example: saved names [B, A] and checked groups A, B, C give B (0), A
        // (1), C (2).
        foreach (var oig in ObjectInfoGroups.Where(ig => ig.IsChecked == true).OrderBy(oig => GetSortedObjectInfoGroupNamesIndex(oig.Name)))
        {
          _displayedObjectInfoGroups.Add(oig);
        }
        return _displayedObjectInfoGroups;
      }
    }

    [XmlIgnore()]
    public int Count
    {
      get
      {
        // Unfiltered total of the type's objects, taken before layer, include/exclude and unique
        // filtering.
        return Type.Objects.Count;
      }
    }

    [XmlIgnore()]
    public int FilteredCount
    {
      get
      {
        // Counts the objects in all groups, including unchecked ones.
        return AllObjects.Count();
      }
    }

    [XmlIgnore()]
    public string DetailedCount
    {
      get
      {
        // FilteredCount and AllObjects.Count() count the same sequence, so the object figure
        // reduces to DisplayedObjects.Count(). Example: 10 grouped objects with 7 displayed gives
        // 10 + 7 - 10 = 7. Reading this property also rebuilds DisplayedObjectInfoGroups.
        return String.Format("Total {0} Groups, {1} Objects", DisplayedObjectInfoGroups.Count, FilteredCount + DisplayedObjects.Count() - AllObjects.Count());
      }
    }

    [XmlIgnore()]
    public bool DisplayAllObjects
    {
      get
      {
        return DisplayStatus == ObjectDisplayStatus.Objects;
      }
    }

    [XmlIgnore()]
    public bool DisplaySummary
    {
      get
      {
        return DisplayStatus == ObjectDisplayStatus.Summary;
      }
    }

    [XmlIgnore()]
    public bool DisplayAllObjectsAndSummary
    {
      get
      {
        return DisplayStatus == ObjectDisplayStatus.ObjectsAndSummary;
      }
    }

    /// <summary>
    /// MemberwiseClone is shallow, so the clone shares the group collections, the checked-state
    /// dictionary, the sorted-name list and the owner settings with this instance.
    /// </summary>
    internal ObjectTypeFilter ViewableClone()
    {
      return MemberwiseClone() as ObjectTypeFilter;
    }

    private IEnumerable<DBObjectInfo> GetObjects(DataWizardSettings settings)
    {
      // Builds a lazy query that the caller evaluates, except where the ToList below forces
      // evaluation.
      IEnumerable<DBObjectInfo> objects = this.Type.Objects;

      if (settings.ExcludeLockedLayers)
        objects = objects.Where(o => !o.Layer.Locked);
      if (settings.ExcludeFrozenLayers)
      {
        objects = objects.Where(o => !o.Layer.Frozen);
        // Per-viewport freezing needs an open transaction. The ToList runs the whole query so far
        // while the transaction is open; a deferred Where would call IsLayerFrozenInViewport after
        // the transaction had been disposed.
        using (var transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.TransactionManager.StartOpenCloseTransaction())
        {
          objects = objects.Where(o => !settings.SourceSettings.IsLayerFrozenInViewport(o.Layer.LayerId, transaction, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database)).ToList();
          transaction.Commit();
        }
      }
      if (settings.ExcludeOffLayers)
        objects = objects.Where(o => !o.Layer.Off);
      if (settings.ExcludeNoPlotLayers)
        objects = objects.Where(o => !o.Layer.NoPlot);
      // Include/exclude matching runs after layer-state filtering and before duplicate removal, so
      // only objects that pass every filter compete for uniqueness.
      objects = objects.Where(  o => IsMatchingFilteredObject(o));

      return GetUniqueObjects(objects);
    }

    /// <summary>
    /// Reads the field rather than the property, so stored states are not overwritten by current
    /// group states first. A missing dictionary or a missing name defaults to checked.
    /// </summary>
    internal bool GetViewCheckedObjectInfoGroupState(string objectInfoGroupName)
    {
      bool isChecked = true;
      if (_checkedObjectInfoGroups?.TryGetValue(objectInfoGroupName, out isChecked) == true)
      {
        return isChecked;
      }
      return true;
    }

    /// <summary>
    /// Separates the filtered <see cref="DBObjectInfo"/>s into unique and duplicate <see cref="DBObjectInfo"/>s 
    /// and returns the unique <see cref="DBObjectInfo"/>s.
    /// </summary>
    /// <param name="objects"></param>
    /// <returns></returns>
    private IEnumerable<DBObjectInfo> GetUniqueObjects(IEnumerable<DBObjectInfo> objects)
    {

      // Each of the five Unique settings is evaluated independently over the same filtered
      // objects; blank settings contribute two empty lists.
      var uniqueTuplesByRawDescription = GetUniqueTuples(objects, UniqueRawDescription, Constants.Layout_RawDescription);
      var uniqueTuplesByFullDescription = GetUniqueTuples(objects, UniqueFullDescription, Constants.Layout_FullDescription);
      var uniqueTuplesByName = GetUniqueTuples(objects, UniqueName, Constants.Filtering_Name);
      var uniqueTuplesByHatchPatternName = GetUniqueTuples(objects, UniqueHatchPatternName, Constants.Filtering_HatchPatternName);
      var uniqueTuplesByStyleName = GetUniqueTuples(objects, UniqueStyleName, Constants.Filtering_StyleName);
      var uniqueObjects = uniqueTuplesByRawDescription.SelectMany(tuple => tuple.Item1)
        .Concat(uniqueTuplesByFullDescription.SelectMany(tuple => tuple.Item1))
        .Concat(uniqueTuplesByName.SelectMany(tuple => tuple.Item1))
        .Concat(uniqueTuplesByHatchPatternName.SelectMany(tuple => tuple.Item1))
        .Concat(uniqueTuplesByStyleName.SelectMany(tuple => tuple.Item1))
        .Distinct();
      var duplicateObjects = uniqueTuplesByRawDescription.SelectMany(tuple => tuple.Item2)
        .Concat(uniqueTuplesByFullDescription.SelectMany(tuple => tuple.Item2))
        .Concat(uniqueTuplesByName.SelectMany(tuple => tuple.Item2))
        .Concat(uniqueTuplesByHatchPatternName.SelectMany(tuple => tuple.Item2))
        .Concat(uniqueTuplesByStyleName.SelectMany(tuple => tuple.Item2))
        .Distinct();
      // An object kept as the representative for any value survives, even if it is a duplicate
      // under another value or property.
      duplicateObjects = duplicateObjects.Except(uniqueObjects);

      // Except keeps the input order but collapses repeated references to one. With every Unique
      // setting blank, the result is just the distinct input.
      return objects.Except(duplicateObjects);
    }

    /// <summary>
    /// Returns the (kept, duplicates) lists for one property. Objects are bucketed by each value
    /// that StringExtensions.Get extracts from the property's display value using the Unique
    /// pattern, and each bucket keeps one object.
    /// </summary>
    private Tuple<List<DBObjectInfo>, List<DBObjectInfo>> GetUniqueTuples(IEnumerable<DBObjectInfo> objects,
      string unique, string propertyName)
    {
      if (string.IsNullOrWhiteSpace(unique))
      {
        return new Tuple<List<DBObjectInfo>, List<DBObjectInfo>>(new List<DBObjectInfo>(), new List<DBObjectInfo>());
      }

      Dictionary<string, List<Tuple<DBObjectInfo, int>>> distinctValueToObjects = new Dictionary<string, List<Tuple<DBObjectInfo, int>>>();
      foreach (DBObjectInfo o in objects)
      {
        // Objects without the property are skipped, so this property never marks them as
        // duplicates.
        PropertyData rawDescription = o.GetProperty(propertyName, PropertyDataType.Property);
        if (rawDescription != null)
        {
          var uniques = StringExtensions.Get(rawDescription.GetDisplayValue(), unique, false);
          foreach (string u in uniques)
          {
            List<Tuple<DBObjectInfo, int>> duplicates;
            if (!distinctValueToObjects.TryGetValue(u, out duplicates))
            {
              distinctValueToObjects[u] = duplicates = new List<Tuple<DBObjectInfo, int>>();
            }
            // Each entry records how many values its object yielded; that count decides which
            // object a bucket keeps.
            duplicates.Add(new Tuple<DBObjectInfo, int>(o, uniques.Count()));
          }
        }
      }

      List<DBObjectInfo> duplicateObjects = new List<DBObjectInfo>();
      List<DBObjectInfo> uniqueObjects = new List<DBObjectInfo>();
      foreach (var duplicates in distinctValueToObjects.Values)
      {
        // The object that yielded the fewest values wins the bucket, and because OrderBy is
        // stable, ties go to the earlier object in the input. Example: bucket X holds A (2 values)
        // then B (1 value), so B is kept and A is a duplicate for X, though A may still be kept
        // for its other value.
        var orderedDuplicates = duplicates.OrderBy(t => t.Item2);
        duplicateObjects.AddRange(orderedDuplicates.Skip(1).Select(t => t.Item1));
        uniqueObjects.AddRange(orderedDuplicates.Take(1).Select(t => t.Item1));
      }

      // The same object can appear in both lists when it wins one bucket and loses another;
      // GetUniqueObjects keeps such an object.
      return new Tuple<List<DBObjectInfo>, List<DBObjectInfo>>(uniqueObjects.Distinct().ToList(),
        duplicateObjects.Distinct().ToList());
    }

    /// <summary>
    /// Rebuilds the <see cref="DBObjectInfoGroup"/>s from the filtered <see cref="DBObjectInfo"/>s.
    /// </summary>
    /// <param name="settings"></param>
    /// <param name="reloadObjectType">Not used.</param>
    internal void RefreshFilteredObjects(DataWizardSettings settings, bool reloadObjectType)
    {
      // Groups are cleared even when the filter is unchecked, so an unchecked filter ends up with
      // no groups.
      ObjectInfoGroups.Clear();

      if (IsChecked == true)
      {
        // ToList runs the filter query once before any group is created.
        foreach (var filteredObject in GetObjects(settings).ToList())
        {
          DBObjectInfoGroup objectInfoGroup = null;
          // Outside Objects mode, objects whose LayerName equals an existing group's displayed
          // name join that group. In Objects mode the lookup is skipped and every object gets its
          // own group.
          if (this.DisplayStatus != ObjectDisplayStatus.Objects)
          {
            objectInfoGroup = this.ObjectInfoGroups.FirstOrDefault(g => g.GetDisplayedName().Equals(filteredObject.LayerName));
          }
          if (objectInfoGroup == null)
          {
            // Default additional data keyed by handle, type name and object name, used when the
            // settings hold no matching stored entry.
            ObjectAdditionalData targetData = new ObjectAdditionalData()
            {
              Handle = filteredObject.ObjectId.Handle,
              ObjectTypeName = Name,
              ObjectName = filteredObject.Name,
            };
            foreach (var d in settings.ObjectAddtionalData)
            {
              // Outside Objects mode, stored data is matched by type name and case-insensitive
              // object name only, and the first object that creates the group decides which entry
              // is used. Objects mode also requires the handle, tying the entry to one object.
              if (this.DisplayStatus != ObjectDisplayStatus.Objects)
              {
                if (d.ObjectTypeName.Equals(targetData.ObjectTypeName) && d.ObjectName.Equals(targetData.ObjectName, StringComparison.InvariantCultureIgnoreCase))
                {
                  // The first match wins, and its ShallowCopy is used instead of the stored entry
                  // itself.
                  targetData = d.ShallowCopy();
                  break;
                }
              }
              else
              {
                if (d.Handle.Equals(targetData.Handle) && d.ObjectTypeName.Equals(targetData.ObjectTypeName) && d.ObjectName.Equals(targetData.ObjectName, StringComparison.InvariantCultureIgnoreCase))
                {
                  targetData = d.ShallowCopy();
                  break;
                }
              }
            }
            // The group is named by the object's LayerName, the value later objects are compared
            // against through GetDisplayedName.
            objectInfoGroup = new DBObjectInfoGroup(filteredObject.LayerName,
              filteredObject.LayerName, targetData, this);
            ObjectInfoGroups.Add(objectInfoGroup);
          }
          objectInfoGroup.Objects.Add(filteredObject);
          filteredObject.InfoGroup = objectInfoGroup; // Zipper the DBObjectInfo to its DBObjectInfoGroup @ parent ObjectType.
        }

        Set_IsInitialized(true);
      }
      else
      {
        Set_IsInitialized(false);
      }

      // Raises a notification with a null property name after the rebuild, so bound counts and
      // collections are read again.
      this.RaisePropertyChanged(null);
    }

    internal void SortDisplayedObjects()
    {
      if (!string.Equals(this.SortOption, "Default"))
      {
        // Clearing the saved order gives every group the same index in DisplayedObjectInfoGroups,
        // whose stable OrderBy then follows the new ObjectInfoGroups order.
        this.SortedObjectInfoGroupNames = new List<string>();
        // ToList snapshots the sorted order before the collection is cleared; a lazy query over
        // the cleared collection would yield nothing.
        List<DBObjectInfoGroup> objectInfoGroups = ObjectInfoGroups.OrderBy(o => o.GetProperty(this.SortOption, PropertyDataType.Any)).ToList();
        this.ObjectInfoGroups.Clear();
        foreach (DBObjectInfoGroup oig in objectInfoGroups)
        {
          this.ObjectInfoGroups.Add(oig);
          // Each group's own objects are sorted by the same option.
          oig.SortObjects(this.SortOption);
        }

        this.RaisePropertyChanged(null);
      }
    }

    /// <summary>
    /// An object passes only if all nine include/exclude pairs accept it. Layer name and
    /// description come straight from the layer, and the other seven values come from GetProperty.
    /// </summary>
    internal bool IsMatchingFilteredObject(DBObjectInfo objectInfo)
    {
      return(IsMatchingFilter(objectInfo.Layer.Name, IncludeLayerName, ExcludeLayerName) &&
             IsMatchingFilter(objectInfo.Layer.LayerDescription, IncludeLayerDescription, ExcludeLayerDescription) &&
             IsMatchingFilter(objectInfo.GetProperty(Constants.Layout_RawDescription, PropertyDataType.Property), IncludeRawDescription, ExcludeRawDescription) &&
             IsMatchingFilter(objectInfo.GetProperty(Constants.Layout_FullDescription, PropertyDataType.Property), IncludeFullDescription, ExcludeFullDescription) &&
             IsMatchingFilter(objectInfo.GetProperty(Constants.Filtering_FolderName, PropertyDataType.Property), IncludePointGroupName, ExcludePointGroupName) &&
             IsMatchingFilter(objectInfo.GetProperty(Constants.Filtering_Name, PropertyDataType.Property), IncludeName, ExcludeName) &&
             IsMatchingFilter(objectInfo.GetProperty(Constants.Filtering_StyleName, PropertyDataType.Property), IncludeStyleName, ExcludeStyleName) &&
             IsMatchingFilter(objectInfo.GetProperty(Constants.Filtering_HatchPatternName, PropertyDataType.Property), IncludeHatchPatternName, ExcludeHatchPatternName) &&
             IsMatchingFilter(objectInfo.GetProperty(Constants.Filtering_SiteName, PropertyDataType.Property), IncludeSiteName, ExcludeSiteName)
             );
    }

    private bool IsMatchingFilter(PropertyData propertyData, string include, string exclude)
    {
      // A null PropertyData, meaning the object has no such property, passes every filter, so
      // type-specific filters do not hide objects that lack that property.
      return (propertyData == null || IsMatchingFilter(propertyData.GetDisplayValue(), include, exclude));
    }

    private bool IsMatchingFilter(string propertyValue, string include, string exclude)
    {
      // The value must be accepted by both the include setting and the exclude setting.
      return IsMatchingFilter(propertyValue, include, false) &&
             IsMatchingFilter(propertyValue, exclude, true);
    }

    /// <summary>
    /// A blank filter, or a value equal to the Constants.DifferingDescription marker, always
    /// passes. Otherwise, when StringExtensions.IsSubstringOf reports a match, an include filter
    /// passes and an exclude filter rejects; without a match it is the reverse. An exclude value of
    /// "Default" excludes nothing.
    /// </summary>
    private bool IsMatchingFilter(string propertyValue, string filterValue, bool isExcludeFilter)
    {
      return (propertyValue.Equals(Constants.DifferingDescription) || String.IsNullOrWhiteSpace(filterValue))
        ? true
        : isExcludeFilter == (filterValue.Equals("Default") 
          || !StringExtensions.IsSubstringOf(propertyValue, filterValue, false));
    }

    /// <summary>
    /// Saves the group order from the last DisplayedObjectInfoGroups build so later rebuilds keep
    /// it, reading the field so the collection is not rebuilt and re-sorted first. Does nothing if
    /// that collection was never built. Groups that were unchecked are left out of the list, so
    /// they sort last when shown again.
    /// </summary>
    internal void SortByDisplayedValues()
    {
      if (_displayedObjectInfoGroups != null)
      {
        this.SortedObjectInfoGroupNames = new List<string>();
        foreach (var og in _displayedObjectInfoGroups)
        {
          this.SortedObjectInfoGroupNames.Add(og.Name);
        }
      }
    }

    /// <summary>
    /// Unknown names get Count, which places them after every saved name.
    /// </summary>
    private int GetSortedObjectInfoGroupNamesIndex(string name)
    {
      return (!this.SortedObjectInfoGroupNames.Contains(name))
        ? this.SortedObjectInfoGroupNames.Count
        : this.SortedObjectInfoGroupNames.IndexOf(name);
    }

    /// <summary>
    /// Only an actual change is stored, and it is then assigned to every selected filter of the
    /// owner settings. Because of the change check, a filter that already holds the value,
    /// including this one when it is selected, is left unchanged here.
    /// </summary>
    protected override void Set_IsChecked(bool? value)
    {
      if (_IsChecked != value)
      {
        _IsChecked = value;
        if (_ownerSettings?.ObjectTypeFilters != null)
        {
          foreach (var type in _ownerSettings?.ObjectTypeFilters)
          {
            if (type.IsSelected)
            {
              type.IsChecked = value;
            }
          }
        }
      }
    }

    /// <summary>
    /// True only when Name equals Constants.RealElements, Lines, Points or Surfaces.
    /// </summary>
    [XmlIgnore()]
    internal bool DisplayObjectLayoutSummaryOrDetails
    {
      get
      {
        var name = this.Name;
        if (name == Constants.RealElements || name == Constants.Lines || name == Constants.Points || name == Constants.Surfaces)
        {
          return true;
        }

        return false;
      }
    }
  }
}
