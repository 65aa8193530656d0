using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.Util.WPF;
using TELBEZO.CIM.DataWizard.Interfaces;

#pragma warning disable 414

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Represents a grouped collection of DBObjectInfo objects.
    /// </summary>
	public class DBObjectInfoGroup : ViewModelObject, IDataGridDisplayObject
	{
        /// <summary>
        /// Private backing field for Name.
        /// </summary>
        private string _Name;

        /// <summary>
        /// Private backing field for Key.
        /// </summary>
        private string _Key;

        /// <summary>
        /// Backing field for Objects.
        /// </summary>
        private readonly ObservableCollection<DBObjectInfo> _Objects;

        /// <summary>
        /// Backing field for AdditionalPropertyIndexer.
        /// </summary>
        /// <remarks>
        /// This is just a member that points back to itself for ease of access when using it for data binding.
        /// </remarks>
        private readonly DBObjectInfoGroup _AdditionalPropertyIndexer;

        /// <summary>
        /// Backing field for OwnerFilter.
        /// </summary>
        private readonly ObjectTypeFilter _OwnerFilter;

        /// <summary>
        /// Backing field for AdditionalData.
        /// </summary>
        private ObjectAdditionalData _AdditionalData;

        /// <summary>
        /// Backing field for Sort Expression
        /// </summary>
        private string _SortExpression;

        /// <summary>
        /// Gets the name/value of the group.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        internal string GetKey()
        {
            return this._Key;
        }

        private void SetKey(string value)
        {
            this._Key = value;
        }

        /// <summary>
        /// Gets the objects represented in the group.
        /// </summary>
        public ObservableCollection<DBObjectInfo> Objects
        {
            get { return _Objects; }
        }

        /// <summary>
        /// Gets the AdditionalPropertyIndexer.
        /// This is just a member that points back to itself for ease of access when using it for data binding.
        /// </summary>
        public DBObjectInfoGroup AdditionalPropertyIndexer
        {
            get { return _AdditionalPropertyIndexer; }
        }

        internal ObjectTypeFilter GetFilter()
        {
            return _OwnerFilter;
        }

        /// <summary>
        /// Gets only the objects in the group that are currently selected for display.
        /// </summary>
        public IEnumerable<DBObjectInfo> DisplayedObjects
        {
            get
            {
                // Use the selected objects.
                IEnumerable<DBObjectInfo> result = Objects.Where(oi => oi.IsChecked == true);

                result = GetSortedObjectsByCustomDescription(result);

                return result;
            }
        }

        /// <summary>
        /// Constructor for DBObjectInfoGroup.
        /// </summary>
        /// <param name="name">The name of the group.</param>
        /// <param name="additionalData">Additional data on the object type.</param>
        /// <param name="ownerFilter">The owner filter that owns this group.</param>
        internal DBObjectInfoGroup(string name, string key, ObjectAdditionalData additionalData, ObjectTypeFilter ownerFilter = null)
        {
            _Objects = new ObservableCollection<DBObjectInfo>();
            _OwnerFilter = ownerFilter;
            Name = name;
            SetKey(key);
            AdditionalData = additionalData;

            // Check the box by default.
            IsChecked = GetFilter()?.IsObjectSelected(Name) ?? true;

            // This is assigned last, although it is only read through the property, so the order
            // does not matter for construction.
            _AdditionalPropertyIndexer = this;
        }

        #region Layer

        /// <summary>
        /// Gets the layer name of the first represented object.
        /// </summary>
        public string LayerName
        {
            get { return GetStringProperty("Layer", PropertyDataType.Property); }
        }

        /// <summary>
        /// Gets the layer description of the first represented object.
        /// </summary>
        public string LayerDescription
        {
            get { return GetStringProperty("Layer Description", PropertyDataType.Property); }
        }

        #endregion

        #region Text

        /// <summary>
        /// Gets the raw description of the first represented object.
        /// </summary>
        public string RawDescription
        {
            get { return GetStringProperty("Raw Description", PropertyDataType.Property); }
        }

        /// <summary>
        /// Gets the full description of the first represented object.
        /// </summary>
        public string FullDescription
        {
            get { return GetStringProperty("Full Description", PropertyDataType.Property); }
        }

        /// <summary>
        /// Gets the text style name of the first represented object.
        /// </summary>
        public string StyleName
        {
            get { return GetStringProperty("Style", PropertyDataType.Property); }
        }

        /// <summary>
        /// Gets the text style description of the first represented object.
        /// </summary>
        public string StyleDescription
        {
            get { return GetStringProperty("Style Description", PropertyDataType.Property); }
        }

        #endregion

        #region Area

        /// <summary>
        /// Gets the total area of the represented objects.
        /// </summary>
        public double? Area
        {
            get { return GetDoubleProperty("Area"); }
        }

        #endregion

        #region Linetype

        /// <summary>
        /// Gets the linetype name of the first represented object.
        /// </summary>
        public string LinetypeName
        {
            get { return GetStringProperty("Linetype", PropertyDataType.Property); }
        }

        #endregion

        #region 2D Length

        /// <summary>
        /// Gets the length of all of the represented objects.
        /// </summary>
        public double? Length2D
        {
            get { return GetDoubleProperty("2D Length"); }
        }

        #endregion

        #region 3D Length

        /// <summary>
        /// Gets the length of all of the represented objects.
        /// </summary>
        public double? Length3D
        {
            get { return GetDoubleProperty("3D Length"); }
        }

        #endregion

        #region Hatch Pattern

        /// <summary>
        /// Gets the hatch pattern name of the first represented object.
        /// </summary>
        public string HatchPatternName
        {
            get { return GetDisplayedStringProperty("Hatch Pattern"); }
        }

        #endregion

        #region Material

        /// <summary>
        /// Gets the material name of the first represented object.
        /// </summary>
        public string Material
        {
            get { return GetStringProperty("Material", PropertyDataType.Property); }
        }

        #endregion

        #region Volume

        /// <summary>
        /// Gets the volume of all the represented objects.
        /// </summary>
        public double? Volume
        {
            get { return GetDoubleProperty("Volume"); }
        }

        #endregion

        #region Northing

        /// <summary>
        /// Gets the northing of the first represented object.
        /// </summary>
        public double? Northing
        {
            get { return GetDoubleProperty("Northing"); }
        }

        #endregion

        #region Elevation

        /// <summary>
        /// Gets the elevation of the first represented object.
        /// </summary>
        public double? Elevation
        {
            get { return GetDoubleProperty("Elevation"); }
        }

        #endregion

        #region Easting

        /// <summary>
        /// Gets the easting of the first represented object.
        /// </summary>
        public double? Easting
        {
            get { return GetDoubleProperty("Easting"); }
        }

        #endregion

        #region Parcel Number

        /// <summary>
        /// Gets the parcel number of the first represented object.
        /// </summary>
        public int? ParcelNumber
        {
            get 
            {
                double? result = GetDoubleProperty("Parcel Number");

                if (!result.HasValue)
                {
                    return null;
                }

                // The summed value is truncated toward zero by the cast, so 12.9 becomes 12.
                return (int)result.Value;
            }
        }

        #endregion

        #region Site Name

        /// <summary>
        /// Gets the site name of the first represented object.
        /// </summary>
        public string SiteName
        {
            get { return GetStringProperty("Site Name", PropertyDataType.Property); }
        }

        #endregion

        #region Perimeter

        /// <summary>
        /// Gets the perimeter of the first represented object.
        /// </summary>
        public double? Perimeter
        {
            get { return GetDoubleProperty("Perimeter"); }
        }

        #endregion

        #region Rotation Angle

        /// <summary>
        /// Gets the rotation angle of the first represented object.
        /// </summary>
        public double? RotationAngle
        {
            get { return GetDoubleProperty("Rotation Angle"); }
        }

        #endregion

        #region Object Name

        /// <summary>
        /// Gets the object name of the first represented object.
        /// </summary>
        public string ObjectName
        {
            get { return GetStringProperty("Object Name", PropertyDataType.Property); }
        }

        #endregion

        #region Additional

        /// <summary>
        /// Gets an additional value of the first represented object.
        /// </summary>
        /// <param name="propertyName">The name of the additional value to get.</param>
        public string this[string propertyName]
        {
            get { return GetDisplayedStringProperty(propertyName, PropertyDataType.Additional); }
        }

        /// <summary>
        /// Gets an additional value of the first represented object.
        /// </summary>
        /// <param name="index">The index of the additional value to get.</param>
        public string this[int index]
        {
            // Maps a column index to its property description through the owner filter. This needs
            // a filter and an index within range.
            get { return GetDisplayedStringProperty(GetFilter().Settings.GetAllSelectedAttributes()[index], PropertyDataType.Additional); }
        }

        #endregion

        /// <summary>
        /// Gets the number of objects in the group.
        /// </summary>
        public int Count
        {
            // Only checked objects are counted, not all of Objects.
            get { return DisplayedObjects.Count(); }
        }
        
        public int DetailedCount => Count;

        /// <summary>
        /// Gets or sets additional data on the object type.
        /// </summary>
        public ObjectAdditionalData AdditionalData
        {
            get { return _AdditionalData; }
            set { _AdditionalData = value; }
        }

        /// <summary>
        /// Collects the distinct non-Property entries across all objects, including unchecked ones.
        /// Duplicates are detected with List.Contains, so PropertyData equality decides what counts
        /// as the same entry.
        /// </summary>
        internal List<PropertyData> GetDescribingProperties()
        {
            List<PropertyData> result = new List<PropertyData>();

            foreach (DBObjectInfo oi in Objects)
            {
                IEnumerable<PropertyData> tmp = oi.AdditionalProperties.Where(p => p.DataType != PropertyDataType.Property);
                foreach (PropertyData iter in tmp)
                {
                    if (!result.Contains(iter))
                    {
                        result.Add(iter);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets a single representative object.
        /// </summary>
        internal DBObjectInfo GetRepresentativeObject(Database db)
        {
            DBObjectInfo result = null;

            result = Objects.FirstOrDefault(o => o.ObjectClass.Name.Equals("RepresentativeClass") && o.ObjectClass.IsPlanar());

            if (result == null)
            {
                result = Objects.FirstOrDefault(o => o.IsBlockReference());
            }

            if (result == null)
            {
                result = Objects.First();
            }

            return result;
        }

        internal double? GetDoubleProperty(string propName, PropertyDataType type = PropertyDataType.Property)
        {
            PropertyData propertyData = GetProperty(propName, type);

            // A non-numeric merge gives null rather than 0, so the grid shows an empty cell.
            if (!propertyData.IsDouble())
            {
                return null;
            }

            return propertyData.GetDouble();
        }

        internal string GetStringProperty(string propName, PropertyDataType type = PropertyDataType.Property)
        {
            PropertyData propertyData = GetProperty(propName, type);

            return propertyData.GetString();
        }

        /// <summary>
        /// Numeric values are formatted for display. Doubles use two decimals, so 3.14159 shows as
        /// "3.14", and ints have no decimals. Non-numeric values fall back to their merged string.
        /// </summary>
        internal string GetDisplayedStringProperty(string propName, PropertyDataType type = PropertyDataType.Property)
        {
            PropertyData propertyData = GetProperty(propName, type);

            if (propertyData.IsDouble())
            {
                if (propertyData.IsDouble())
                {
                    return propertyData.GetDouble().ToString("F2");
                }

                return ((int) propertyData.GetDouble()).ToString();
            }

            return propertyData.GetString();
        }

        /// <summary>
        /// Merges one property across the displayed (checked, sorted) objects. Numeric values are
        /// summed, and the result is a double if any contributor was a double, otherwise an int.
        /// For example, areas 2.5 and 4 give 6.5. Non-numeric values collapse to the shared string,
        /// compared case-insensitively, or to "No Consensus". When no displayed object has the
        /// property, the result is an empty string.
        /// </summary>
        internal PropertyData GetProperty(string propName, PropertyDataType type = PropertyDataType.Property)
        {
            bool isFirstInGroupSet = false;
            bool hasNumber = false;
            bool isDouble = false;
            string firstInGroup = string.Empty;
            double tally = 0;

            // This is materialised once so the sort and filter in DisplayedObjects are not re-run
            // for each use below.
            List<DBObjectInfo> displayedObjects = DisplayedObjects.ToList();

            // Handle special case custom additional info.
            if ("CustomCount".Equals(propName))
            {
                return new PropertyData(propName, displayedObjects.Count);
            }
            if ("CustomDescription".Equals(propName))
            {
                return new PropertyData(propName, AdditionalData.CustomDescription);
            }

            foreach (DBObjectInfo oi in displayedObjects)
            {
                PropertyData property = oi.GetPropertyData(propName, type);

                if (property == null)
                {
                    continue;
                }

                if (property.IsDouble())
                {
                    tally += property.GetDouble();
                    hasNumber = true;
                    isDouble |= property.IsDouble();
                }
                else
                {
                    // The first object that has the property sets the reference string, even when
                    // its value is numeric. Later strings are compared against it.
                    if (!isFirstInGroupSet)
                    {
                        firstInGroup = property.GetString();
                    }
                    else if (!string.Equals(firstInGroup, property.GetString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The loop stops at the first mismatch, so numeric values after this point
                        // are not added to the tally.
                        firstInGroup = "No Consensus";
                        break;
                    }
                }

                // This is set after the first object that has the property, whether or not that
                // object was numeric.
                isFirstInGroupSet = true;
            }

            if (hasNumber)
            {
                if (isDouble)
                {
                    return new PropertyData(propName, tally);
                }

                // Numbers that are all integer-typed are truncated back to int, so the result
                // keeps the integer kind of its inputs.
                return new PropertyData(propName, (int)tally);
            }

            return new PropertyData(propName, firstInGroup);
        }

        /// <summary>
        /// Override for custom behaviour for IsChecked.
        /// </summary>
        protected override void Set_IsChecked(bool? value)
        {
            if (_IsChecked != value)
            {
                _IsChecked = value;

                foreach (DBObjectInfo oi in this.Objects)
                {
                    oi.IsChecked = value;
                }

                if (GetFilter() != null)
                {
                    // Passing null raises a change for all properties, so every bound summary
                    // refreshes.
                    GetFilter().RaisePropertyChanged(null);

                    foreach (DBObjectInfoGroup group in GetFilter().ObjectInfoGroups)
                    {
                        if (group.IsSelected == true)
                        {
                            group.IsChecked = value;
                        }
                    }
                }
            }
        }

        internal void SetSortExpression(string sortExpression)
        {
            // DisplayedObjects is computed on every read, so raising its change is enough for the
            // grid to pick up the new order.
            _SortExpression = sortExpression;

            // This is just for the data grid.
            base.RaisePropertyChanged(nameof(DisplayedObjects));
        }

        /// <summary>
        /// Sorting is skipped when the expression is blank or "No Grouping" (any case). In those
        /// cases the objects keep collection order.
        /// </summary>
        private IEnumerable<DBObjectInfo> GetSortedObjectsByCustomDescription(IEnumerable<DBObjectInfo> dbObjects)
        {
            if (string.IsNullOrWhiteSpace(_SortExpression) || "No Grouping".Equals(_SortExpression, StringComparison.InvariantCultureIgnoreCase))
            {
                return dbObjects;
            }

            // Objects are ordered by their PropertyData for the sort expression, so the ordering
            // depends on how PropertyData compares.
            return dbObjects.OrderBy(BuildOrderByExpression);
        }

        private PropertyData BuildOrderByExpression(DBObjectInfo x)
        {
            return x.GetPropertyData(_SortExpression, PropertyDataType.Any);
        }

        /// <summary>
        /// Called when one object's check box changes. The group becomes checked as soon as any
        /// object is checked. It becomes unchecked only when no object is checked. Assigning the
        /// field directly bypasses Set_IsChecked, so the change does not spread back to the objects
        /// or to other groups.
        /// </summary>
        internal void OnObjectCheckedChanged(bool? isChecked)
        {
            if (isChecked == true && this.IsChecked != true)
            {
                _IsChecked = true;
            }
            else if (isChecked != true && this.IsChecked == true)
            {
                if (Objects.All(x => x.IsChecked != true))
                {
                    _IsChecked = false;
                }
            }

            RaisePropertyChanged(null);
            // GetFilter() is not null-checked here, unlike in Set_IsChecked, so this path expects
            // the group to have an owner filter.
            GetFilter().RaisePropertyChanged(null);
        }
    }
}
