using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A row of the properties grid and a column of the parts sheet: one part attribute (or a custom column), its
    /// group, its kind and whether it may be edited.
    /// </summary>
    public class PropertyItem : INotifyPropertyChanged
    {
        private string name;
        private string displayName;
        private bool isVisible = true;
        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }

        public string Name
        {
            get => name;
            set { name = value; OnPropertyChanged(); }
        }

        public string DisplayName
        {
            get => displayName;
            set { displayName = value; OnPropertyChanged(); }
        }

        public NetworkType Type { get; set; }

        public ExpandableGroupName Group { get; set; } = new ExpandableGroupName();

        public AttributeDataType DataType { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsCustomProperty { get; set; }

        public bool IsDynamicAttribute { get; set; }

        public decimal StartRange { get; set; }

        public decimal EndRange { get; set; }

        public bool IsVisible
        {
            get => isVisible;
            set { isVisible = value; OnPropertyChanged(); }
        }

        public bool IsSelected
        {
            get => isSelected;
            set { isSelected = value; OnPropertyChanged(); }
        }

        /// <summary>Where the property comes from: a part's own field or an accessory's attribute.</summary>
        public string AccessoryAttribute { get; set; }

        /// <summary>The name the property's values are read under (its attribute's display name).</summary>
        public string MapName => DisplayName;

        /// <summary>The column's position on its sheet.</summary>
        public int ColOrder { get; set; }

        public FeatureType FeatureType { get; set; } = FeatureType.Part;

        /// <summary>Reads the property's value for the selected parts (set by the view model when it lists the properties).</summary>
        public Func<string, FeatureType, IList<object>, string> GetValue { get; set; }

        public bool IsPipePropertyItem => Type == NetworkType.Pipe;

        public bool IsStructPropertyItem => Type == NetworkType.Structure;

        /// <summary>The sheet can be sorted by the property (not by a custom column).</summary>
        public bool IsSortable => !IsCustomProperty;

        public bool ShowInPropertyGrid => IsVisible;

        public string CategoryName => Group?.ToString() ?? string.Empty;

        public bool IsCalculatedField => CategoryName.Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank());

        /// <summary>True for a property added to the sheet that has no column yet.</summary>
        public bool IsNewPropertyItem { get; set; }

        /// <summary>The handle of the part whose attribute the property is (0 for a property of every part).</summary>
        public long ParentHandle { get; set; }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
