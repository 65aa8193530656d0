/*
 * Groups AutoCAD object infos that share a description code and exposes their combined property
 * values for data-grid binding. Every property getter calls GetPropertyData, which walks the
 * checked objects in sort order (DisplayedObjects), adds up numeric values and reduces text to one
 * shared value or "<Varies>". Check state moves both ways: setting the group's IsChecked pushes
 * the value down to every child and, through OwnerFilter, across to the other selected groups,
 * while ChildCheckedChanged pulls child changes back up. ApplySort stores a property name that
 * Sort uses to order the displayed objects, then raises a change notice so bound views read the
 * list again.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.DataWizard.Classes;
using TELBEZO.CIM.DataWizard.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// A group of AutoCAD objects having the same description code
    /// This class is analogous to the "DataWizardList" class in the D.W. app.
    /// </summary>
    public class DBObjectInfoGroup : ViewModelObject, IDataGridDisplayObject
    {
        /// <summary>
        /// Describes how to sort contained DBObjectInfos
        /// </summary>
        
        private string _SortOption = null;
        
        /// <summary>
        /// The DataWizardList object's Name property is the description code.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Only needed for blocks, which have the same description code but may have different block names.
        /// </summary>
        internal string Key { get; private set; }

        /// <summary>
        /// Collection of objects from the same description group
        /// </summary>
        public ObservableCollection<DBObjectInfo> Objects { get; } = new ObservableCollection<DBObjectInfo>();

        /// <summary>
        /// May be null, in which case the group starts checked; this[int] reads column headers
        /// through it, so that indexer needs a filter.
        /// </summary>
        internal ObjectTypeFilter OwnerFilter { get; }

        /// <summary>
        /// Points back at this same group, as set in the constructor.
        /// </summary>
        public DBObjectInfoGroup AdditionalPropertyIndexer { get; }

        internal DBObjectInfoGroup(string name, string key, ObjectAdditionalData additionalData, ObjectTypeFilter ownerFilter = null)
        {
            OwnerFilter = ownerFilter;
            Name = name;
            Key = key;
            AdditionalData = additionalData;

            // The starting check state comes from the filter's stored state for this name; without
            // a filter the group starts checked.
            IsChecked = OwnerFilter?.GetCheckedStatus(Name) ?? true;

            AdditionalPropertyIndexer = this;
        }

        public IEnumerable<DBObjectInfo> DisplayedObjects
        {
            get
            {
                // Recomputed on every read, so Count and each property getter filter and sort
                // again each time.
                return Sort(Objects.Where(oi => oi.IsChecked == true));
            }
        }

        /// <summary>
        /// Any description or other property can be determined from its corresponding DBObjectInfo.  For UI binding simplicity,
        /// we will explicitly get some common properties here.
        /// </summary>
        public string LayerName { get { return GetStringPropertyValue("Layer"); } }
        public string LayerDescription { get { return GetStringPropertyValue("Layer Description"); } }
        public string RawDescription { get { return GetStringPropertyValue("Raw Description"); } }
        public string FullDescription { get { return GetStringPropertyValue("Full Description"); } }
        public string StyleName { get { return GetStringPropertyValue("Style Name"); } }
        public string StyleDescription { get { return GetStringPropertyValue("Style Description"); } }
        public double? Area { get { return GetDoublePropertyValue("Area"); } }
        public string LinetypeName { get { return GetStringPropertyValue("Linetype"); } }
        public double? Length2D { get { return GetDoublePropertyValue("2D Length"); } }
        public double? Length3D { get { return GetDoublePropertyValue("3D Length"); } }
        public string HatchPatternName { get { return GetCleanedPropertyValue("Hatch Pattern"); } }
        public string Material { get { return GetStringPropertyValue("Material"); } }
        public double? Volume { get { return GetDoublePropertyValue("Volume"); } }
        public double? Northing { get { return GetDoublePropertyValue("Northing"); } }
        public double? Elevation { get { return GetDoublePropertyValue("Elevation"); } }
        public double? Easting { get { return GetDoublePropertyValue("Easting"); } }
        public int? ParcelNumber
        {
            get
            {
                double? value = GetDoublePropertyValue("Parcel Number");
                // A null sum stays null; otherwise the value is truncated toward zero, for example
                // 12.9 becomes 12.
                return value == null ? (int?)null : (int)(value ?? 0d);
            }
        }
        public string SiteName { get { return GetStringPropertyValue("Site Name"); } }

        public double? Perimeter { get { return GetDoublePropertyValue("Perimeter"); } }
        public double? RotationAngle { get { return GetDoublePropertyValue("Rotation Angle"); } }
        public string ObjectName { get { return GetStringPropertyValue("Object Name"); } }

        /// <summary>
        /// Support arbitrary properties using property name
        /// </summary>
        public string this[string propertyName] { get { return GetCleanedPropertyValue(propertyName, PropertyDataType.Additional); } }
        /// <summary>
        /// Support arbitrary properties using column number
        /// </summary>
        public string this[int index] { get { return GetCleanedPropertyValue(OwnerFilter.OwnerSettings.GetAdditionalColumnHeaders()[index], PropertyDataType.Additional); } }

        /// <summary>
        /// Gathers every non-Property entry from all objects, checked or not, and uses
        /// List.Contains so entries that compare equal appear only once.
        /// </summary>
        internal List<PropertyData> AdditionalProperties
        {
            get
            {
                var list = new List<PropertyData>();
                foreach (DBObjectInfo dboi in Objects)
                {
                    foreach (PropertyData pd in dboi.Properties.Where(p => p.Type != PropertyDataType.Property))
                    {
                        if (!list.Contains(pd))
                            list.Add(pd);
                    }
                }
                return list;
            }
        }

        internal DBObjectInfo GetObjectInfoForGraphicExtraction(Database database)
        {
            // Order of preference is an object from the current drawing, then a nested one, then
            // the first object; the group must not be empty, since First throws on an empty
            // sequence.
            DBObjectInfo oi = null;
            // Prefer the host drawing, if possible
            oi = Objects.FirstOrDefault(o => o.DatabaseInfo.Name.Equals("<Current Drawing>") && o.DatabaseInfo.IsCurrentDocument);
            if (oi == null)
                oi = Objects.FirstOrDefault(o => o.IsNested);
            if (oi == null)
                oi = Objects.First();
            return oi;
        }

        public int Count
        {
            get
            {
                return DisplayedObjects.Count();
            }
        }

        public int DetailedCount
        {
            get
            {
                // Currently the same figure as Count.
                return Count;
            }
        }

        public ObjectAdditionalData AdditionalData { get; set; }

        internal double? GetDoublePropertyValue(string propertyName,
            PropertyDataType type = PropertyDataType.Property)
        {
            var pd = GetPropertyData(propertyName, type);
            // Text values give null here even when a string is present.
            return !pd.IsNumeric ? (double?)null : pd.DoubleValue;
        }

        internal string GetStringPropertyValue(string propertyName,
            PropertyDataType type = PropertyDataType.Property)
        {
            return GetPropertyData(propertyName, type).StringValue;
        }

        internal string GetCleanedPropertyValue(string propertyName,
            PropertyDataType type = PropertyDataType.Property)
        {
            var pd = GetPropertyData(propertyName, type);
            if (!pd.IsNumeric)
                return pd.StringValue;
            // FormatAsDouble gives two decimals, so 3.456 becomes "3.46"; otherwise the value is
            // truncated, so it becomes "3".
            return pd.FormatAsDouble ? pd.DoubleValue.ToString("F2") : ((int)pd.DoubleValue).ToString();
        }

        internal PropertyData GetPropertyData(string propertyName,
            PropertyDataType type = PropertyDataType.Property)
        {
            // Set after the first child has been handled, so later text values get compared with
            // the value already kept.
            bool first = false;
            bool isNumeric = false;
            bool formatAsDouble = false;
            double totalValue = 0;

            // Takes one snapshot so the special cases and the loop see the same filtered, sorted
            // set.
            var objs = DisplayedObjects.ToList();

            if ("Count".Equals(propertyName))
                return new PropertyData(propertyName, objs.Count, PropertyDataType.Property);
            // Both names are answered without reading the children; Custom Description needs
            // AdditionalData to be set.
            if ("Custom Description".Equals(propertyName))
                return new PropertyData(propertyName, AdditionalData.CustomDescription, PropertyDataType.Property);

            string value = string.Empty;
            foreach (DBObjectInfo oi in objs)
            {
                var child = oi.GetPropertyData(propertyName, type);
                // Children that lack the property add nothing and don't affect "<Varies>".
                if (child == null)
                    continue; // Skip
                // Numeric values are summed, and the result is shown with decimals if any child
                // asks for it; lengths of 1.5 and 2.25 give 3.75.
                if (child.IsNumeric)
                {
                    totalValue += child.DoubleValue;
                    isNumeric = true;
                    formatAsDouble |= child.FormatAsDouble;
                }
                else if ("Object".Equals(propertyName) && !child.StringValue.Equals(oi.GroupingKey))
                {
                    // For "Object", a child whose text differs from its grouping key is shown by
                    // that key, and no comparison is made on this pass.
                    value = oi.GroupingKey;
                }
                else if (!first)
                {
                    value = child.StringValue;
                }
                else if (string.Compare(value, child.StringValue, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    value = "<Varies>";
                    // No need to keep going
                    break;
                }
                first = true;
            }
            // If any child was numeric, the sum is returned and any text collected is dropped; an
            // integer result is truncated, so 7.9 becomes 7.
            if (isNumeric)
            {
                if (formatAsDouble)
                    return new PropertyData(propertyName, totalValue, PropertyDataType.Property);
                return new PropertyData(propertyName, (int)totalValue, PropertyDataType.Property);
            }
            // Empty string when nothing is displayed or no child has the property.
            return new PropertyData(propertyName, value, PropertyDataType.Property);
        }

        protected override void Set_IsChecked(bool? value)
        {
            // The equality guard stops the loop below when the change reaches this group again as
            // one of the selected groups.
            if (_IsChecked != value)
            {
                _IsChecked = value;

                // Set all child objects to match me.
                foreach (var oi in Objects)
                {
                    oi.IsChecked = value;
                }

                // If the filter is assigned this group of objects, let' tell the filter knows to reassess his own checked state
                if (OwnerFilter != null)
                {
                    // A null property name tells WPF bindings that every property of the filter
                    // may have changed.
                    OwnerFilter.RaisePropertyChanged(null);

                    // Spreads the change to all selected groups, so checking one row of a
                    // multi-selection checks all of them.
                    foreach (var igroup in OwnerFilter.ObjectInfoGroups)
                    {
                        if (igroup.IsSelected)
                            igroup.IsChecked = value;
                    }
                }
            }
        }

        /// <summary>
        /// Instructs the group to sort children objects by the specified property
        /// </summary>
        /// <param name="sortOption"></param>
        internal void ApplySort(string sortOption)
        {
            _SortOption = sortOption;
            // The sort itself is lazy; the notice makes bound views read DisplayedObjects again in
            // the new order.
            RaisePropertyChanged("DisplayedObjects");
            return;
        }

        /// <summary>
        /// Sorts given DBObjects by the current sort
        /// </summary>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        private IEnumerable<DBObjectInfo> Sort(IEnumerable<DBObjectInfo> enumerable)
        {
            // A blank option or "<None>" keeps the collection's own order.
            if (string.IsNullOrWhiteSpace(_SortOption) || _SortOption.Equals("<None>", StringComparison.InvariantCultureIgnoreCase))
            {
                return enumerable;
            }

            // Each object's sort key is its PropertyData looked up with PropertyDataType.Any;
            // OrderBy is stable, so equal keys keep their earlier order.
            return enumerable.OrderBy(o => o.GetPropertyData(_SortOption, PropertyDataType.Any));
        }
        /// <summary>
        /// Writes _IsChecked directly rather than through Set_IsChecked, so sibling objects are not
        /// overwritten; checking one child of an unchecked group checks the group and leaves the
        /// other children unchecked.
        /// </summary>
        internal void ChildCheckedChanged(bool? value)
        {
            // If setting child to true and I'm not checkd, set me checked;
            if (value == true && IsChecked != true)
            {
                _IsChecked = true;
            }
            // If setting child to false, and all children are false, set me to false.
            else if (value != true && IsChecked == true)
            {
                // The group is unchecked only once no child is still checked.
                if (Objects.All(oi => oi.IsChecked != true))
                {
                    _IsChecked = false;
                }
            }
            // Refreshes every binding on the group, counts and totals included, and then on the
            // owning filter.
            RaisePropertyChanged(null);
            OwnerFilter?.RaisePropertyChanged(null);
        }
    }
}
