using System;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Type of a data to list
    /// </summary>
    [Flags]
    enum PropertyDataType
    {
        Property = 1,
        AttributeReference = 2,
        ObjectDataProperty = 4,
        PropertySetProperty = 8,
        UserDefinedProperty = 16,
        /// <summary>
        /// 30 is 2|4|8|16: every kind except Property.
        /// </summary>
        Additional = 30,
        /// <summary>
        /// 31 sets all five kinds.
        /// </summary>
        Any = 31
    }
}
