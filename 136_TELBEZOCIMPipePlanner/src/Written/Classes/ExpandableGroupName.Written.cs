namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class ExpandableGroupName
    {
        /// <summary>What the group's items belong to.</summary>
        public FeatureType GroupType { get; set; }

        /// <summary>True for a group of attributes made from the parts (calculated, pipe in and out).</summary>
        public bool IsDynamicAttribute { get; set; }
    }
}
