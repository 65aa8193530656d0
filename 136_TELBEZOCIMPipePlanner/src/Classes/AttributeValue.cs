/*
 * Holds one attribute's value for a part, keyed by PartId and AttributeId, with its data type and
 * read-only flag.
 */
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class AttributeValue
    {
        public long PartId { get; set; }
        public int AttributeId { get; set; }
        public string AttributeName { get; set; }
        /// <summary>
        /// Stored as text whatever DataType says.
        /// </summary>
        public string Value { get; set; }
        public bool IsReadOnly { get; set; }
        public AttributeDataType DataType { get; set; }
    }
}
