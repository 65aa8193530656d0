/*
 * Holds one drawing object's collected values as a list of PropertyData and exposes them to a data
 * grid as typed, nullable properties, each found by display name and data-type flag. Numeric
 * getters return null when an entry is missing or not a double, and the string indexers format
 * additional values as text. The checked state is tied to the owning InfoGroup: a change is pushed
 * to the group's selected entries and then reported to the group. The style helpers resolve
 * ByLayer linetype, color and lineweight through the Layer field, so Layer must be set before they
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using acap = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

namespace TELBEZO.CIM.DataWizard
{
    public partial class DBObjectInfo : DWDBObject, TELBEZO.Util.WPF.IViewModelObject, INotifyPropertyChanged, Interfaces.IDataGridDisplayObject
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string prop)
        {
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        string _qualifiedName;
        internal string QualifiedName
        {
            get { return _qualifiedName; }
            private set { _qualifiedName = value; }
        }

        private readonly ObjectType _objectType;

        internal List<PropertyData> DataProperties;
        internal AutoCADLayer Layer;

        /// <summary>
        /// Each of these reads a fixed display name with the default Property flag, so a missing
        /// entry gives null instead of failing the grid binding.
        /// </summary>
        public string LayerName { get { return this.GetProperty("Layer"); } }
        public string LayerDescription { get { return this.GetProperty("Layer Description"); } }
        public string RawDescription { get { return this.GetProperty("Raw Description"); } }
        public string FullDescription { get { return this.GetProperty("Full Description"); } }
        public string StyleName { get { return this.GetProperty("Style"); } }
        public string StyleDescription { get { return this.GetProperty("Style Description"); } }
        public double? Area { get { return this.GetNumericProperty("Area"); } }
        public string LinetypeName { get { return this.GetProperty("Linetype"); } }
        public double? Length2D { get { return this.GetNumericProperty("2D Length"); } }
        public double? Length3D { get { return this.GetNumericProperty("3D Length"); } }
        public string HatchPatternName { get { return this.GetProperty("Hatch Pattern"); } }
        public string Material { get { return this.GetProperty("Material"); } }
        public double? Volume { get { return this.GetNumericProperty("Volume"); } }
        public double? Northing { get { return this.GetNumericProperty("Northing"); } }
        public double? Elevation { get { return this.GetNumericProperty("Elevation"); } }
        public double? Easting { get { return this.GetNumericProperty("Easting"); } }
        /// <summary>
        /// The cast truncates toward zero, so a stored 12.9 shows as parcel 12.
        /// </summary>
        public int? ParcelNumber { get { var d = this.GetNumericProperty("Parcel Number"); if (!d.HasValue) return null; return (int)d.Value; } }
        public string SiteName { get { return this.GetProperty("Site Name"); } }
        public double? Perimeter { get { return this.GetNumericProperty("Perimeter"); } }
        public double? RotationAngle { get { return this.GetNumericProperty("Rotation Angle"); } }
        public string ObjectName { get { return this.GetProperty("Object Name"); } }

        /// <summary>
        /// Only Additional-flagged entries are searched, and a missing one reads as an empty string
        /// rather than null.
        /// </summary>
        public string this[string propertyName] { get { return this.GetAdditionalProperty(propertyName, PropertyDataType.Additional); } }
        /// <summary>
        /// A column position is mapped to the name at that position in the filter's
        /// selected-attribute list, so grid column order must follow that list.
        /// </summary>
        public string this[int index] { get { return this.GetAdditionalProperty(InfoGroup.GetFilter().Settings.GetAllSelectedAttributes()[index], PropertyDataType.Additional); } }

        private readonly DBObjectInfo _valueIndexer;
        //The indexer for this datagrid (the datagrid binds to a collection of ViewModel objects, so a ViewModel object for the same is useless, so we're just using the Model object)
        public DBObjectInfo AdditionalPropertyIndexer { get { return _valueIndexer; } }

        #region Property Info setters/getters
        /// <summary>
        /// The default comes back both when no entry matches and when the matching entry's string
        /// is null.
        /// </summary>
        internal string GetProperty(string propName, PropertyDataType type = PropertyDataType.Property, string defaultValue = null)
        {
            var prop = GetPropertyData(propName, type);
            if (prop == null)
                return defaultValue;
            return prop.GetString() ?? defaultValue;
        }

        //The Nullable number getter
        internal double? GetNumericProperty(string propName, PropertyDataType type = PropertyDataType.Property, double? defaultValue = null)
        {
            var prop = GetPropertyData(propName, type);
            // A non-numeric entry is not parsed; it simply yields the default.
            if (prop == null || !prop.IsDouble())
                return defaultValue;
            return prop.GetDouble();
        }

        internal string GetAdditionalProperty(string propName, PropertyDataType type = PropertyDataType.Property)
        {
            var prop = GetPropertyData(propName, type);
            if (prop == null)
                return "";
            // With FlagIsSetFix a value of 2.5 becomes "2.500"; without it, 2.75 is truncated to
            // "2" and -2.75 to "-2".
            if (prop.IsDouble())
            {
                if (prop.FlagIsSetFix())
                    return prop.GetDouble().ToString("F3"); //F3 == 3 decimal places
                else
                    return ((int)prop.GetDouble()).ToString();   //convert to int first to trim the rest of the fluff off
            }
            // Unlike the missing-entry case, this can return null if the entry holds no string.
            return prop.GetString();
        }

        internal PropertyData GetPropertyData(string propName, PropertyDataType type = PropertyDataType.Property)
        {
            // The type argument acts as a mask: an entry matches when its DataType flags are
            // contained in it. Names compare ordinally and case-sensitively, and the first match
            // wins, so later duplicates are never read.
            return DataProperties.FirstOrDefault(p => type.HasFlag(p.DataType) && p.Name.Equals(propName));
        }

        internal List<PropertyData> AdditionalProperties
        {
            // A new list is built on each read, so adding to or removing from it leaves
            // DataProperties unchanged.
            get { return DataProperties.Where(p => PropertyDataType.Additional.HasFlag(p.DataType)).ToList(); }
        }
        #endregion

        #region InfoGroup
        public bool IsValid { get; private set; }

        public bool IsSelected { get; set; }

        bool? _isChecked;
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Acting only on a real change stops repeated notifications when the grid sets the
                // same value again.
                if (_isChecked != value)
                {
                    _isChecked = value;

                    if (_objectType != null)
                    {   //let the group update its child objects' selection state
                        // FireIsCheckedChanged writes the field directly, so each selected entry
                        // updates without running this propagation loop again.
                        foreach (var entry in InfoGroup.Objects)
                        {
                            if (entry.IsSelected)
                                entry.FireIsCheckedChanged(value);
                        }
                        // The group is told only after its selected entries hold the new value, so
                        // it sees a consistent state.
                        InfoGroup.OnObjectCheckedChanged(value);
                    }

                    RaisePropertyChanged("IsChecked");
                }
            }
        }
        void FireIsCheckedChanged(bool? isChecked)
        {   //bypasses the scrubbing in the property setter for internal use
            _isChecked = isChecked;
            RaisePropertyChanged("IsChecked");
        }
        public DBObjectInfoGroup InfoGroup { get; internal set; }
        #endregion

        string GetStyleDisplayName(Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // The two parts are joined with no separator, e.g. "DASHED" and layer "0" give
            // "DASHED0".
            return GetStyleName(ent) + "" + ent.Layer + "";
        }

        string GetStyleName(Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            string styleName = ent.Linetype;
            // The comparison is case-sensitive, and a ByLayer linetype requires Layer to be
            // non-null.
            if (String.Equals(styleName, "ByLayer"))
                styleName = Layer.LinetypeName;
            return styleName;
        }

        string GetStyleDescription(Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // A ByLayer color takes the layer's color; pure red is written as "255 0 0".
            var color = ent.Color.IsByLayer ? Layer.Color.ColorValue : ent.Color.ColorValue;
            return String.Format("{0} {1} {2}", color.R, color.G, color.B);
        }

        string GetLineWeight(Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // The result is the LineWeight enum member's name, taken from the layer when the
            // entity defers to it.
            if (ent.LineWeight == LineWeight.ByLayer)
                return Layer.LineWeight.ToString();
            return ent.LineWeight.ToString();
        }

        void PopulateStyleAdditional(Autodesk.Civil.DatabaseServices.Styles.StyleBase style)
        {
            // Entries are appended, so if "Style" is already present, lookups keep returning the
            // earlier entry.
            DataProperties.Add(new PropertyData("Style", style.Name, PropertyDataType.Property));
            DataProperties.Add(new PropertyData("Style Description", style.Description, PropertyDataType.Property));
        }
    }
}
