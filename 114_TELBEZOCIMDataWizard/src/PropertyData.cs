using System;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Data model to hold data loaded from a property in a feature class.
    /// </summary>
    partial class PropertyData : IComparable<PropertyData>
    {
        /// <summary>
        /// Whether this property should be exported.
        /// </summary>
        internal bool ShouldExport { get; private set; } = true;

        private string m_name;
        /// <summary>
        /// Name of the property.
        /// </summary>
        internal string Name => m_name;

        private object m_value;
        /// <summary>
        /// Data in the property.
        /// </summary>
        internal object Value { get => m_value; private set => m_value = value; }

        internal PropertyDataType DataType { get; set;}

        /// <summary>
        /// Returns true if the data from the property was saved as a double.
        /// </summary>
        internal bool IsDouble()
        {
            return Value is double;
        }

        /// <summary>
        /// Returns NaN rather than throwing when the value is text or null.
        /// </summary>
        internal double GetDouble()
        {
            return (Value as double?) ?? double.NaN;
        }

        /// <summary>
        /// Returns null when the value is a number.
        /// </summary>
        internal string GetString()
        {
            return Value as string;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="value">Data in the property.</param>
        internal PropertyData(string name, string value, PropertyDataType type = PropertyDataType.Property)
        {
            this.m_name = name;
            this.Value = value;
            this.DataType = type;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="value">Data in the property.</param>
        internal PropertyData(string name, double value, PropertyDataType type = PropertyDataType.Property)
        {
            this.m_name = name;
            this.Value = value;
            this.DataType = type;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="value">Data in the property.</param>
        internal PropertyData(string name, int value, PropertyDataType type = PropertyDataType.Property) : this(name, (double)value, type)
        {
            // Integer values are stored as doubles but are not exported, so an int-built entry
            // sorts and compares like a number.
            ShouldExport = false;
        }

        /// <summary>
        /// Equality uses only type and name, never the value, so two readings of the same property
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return !(obj is PropertyData propData) ? false :
                DataType == propData.DataType && string.Equals(Name, propData.Name);
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, so equal objects share a hash code.
            return (DataType.ToString() + Name).GetHashCode();
        }

        public int CompareTo(PropertyData other)
        {
            // Null entries and null values sort after everything else, because this one reports
            // itself as smaller.
            if (other == null || other.Value == null)
            {
                return -1;
            }
            else if (Value == null)
            {
                return 1;
            }

            // Like kinds are compared by value; numbers always come before text.
            if (other.IsDouble() == this.IsDouble())
            {
                if (this.Value is double dData)
                {
                    // double.CompareTo(object) needs the other value to be a boxed double, which
                    // the matching IsDouble check ensures.
                    return dData.CompareTo(other.Value);
                }
                else
                {
                    // Text is compared with the current culture's rules, not ordinally.
                    return this.Value.ToString().CompareTo(other.Value);
                }
            }
            else
            {
                if (this.IsDouble())
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
    }
}
