namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PropertyGroupExpanderState
    {
        public string GroupName
        {
            get => Name;
            set => Name = value;
        }

        /// <summary>What the group's items belong to (FeatureType's name).</summary>
        public string ItemType { get; set; }
    }
}
