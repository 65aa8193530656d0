using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// One cell of the attribute grid: a single attribute's value for one part, held as a string.
    /// An empty Value means no data, or a derived length of zero.
    /// </summary>
    public class AttributeValue
    {
        /// <summary>
        /// PartId
        /// </summary>
        public long PartId { get; set; }

        /// <summary>
        /// Attribute Id
        /// </summary>
        public int AttributeId { get; set; }

        /// <summary>
        /// Attribute Name
        /// </summary>
        public string AttributeName { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// IsReadOnly
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Attribute Data Type
        /// </summary>
        public AttributeDataType DataType { get; set; }
    }
}
