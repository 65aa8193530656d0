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

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
