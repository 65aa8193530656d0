namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A part's attribute value under the names its callers use.
    /// </summary>
    public partial class AttributeValue
    {
        /// <summary>The handle of the part.</summary>
        public long Handle => PartId;

        public int PropertyItemId => AttributeId;

        public string PartPropertyName => AttributeName;

        public string Tag => AttributeName;
    }
}
