/*
 * Holds one attribute's value for a part, together with its name, data type and read-only flag.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class AttributeValue
    {
        public long PartId { get; set; }
        public int AttributeId { get; set; }
        public string AttributeName { get; set; }
        public string Value { get; set; }
        public bool IsReadOnly { get; set; }

        public Enums.AttributeDataType DataType { get; set; }
    }
}
