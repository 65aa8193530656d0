using System;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Flags, so a status can be Direct, Nested, both (All) or None.
    /// </summary>
    [Flags]
    internal enum ObjectHostStatus
    {
        None = 0b_00,
        Direct = 0b_01,
        Nested = 0b_10,
        All = Direct | Nested
    }

    /// <summary>
    /// Each member is its own bit, so several data kinds combine in one value and are tested with
    /// bitwise checks.
    /// </summary>
    [Flags]
    internal enum PropertyDataType
    {
        Property = 0x0001,      // Special type that tracks the object's attributes such as color, name, transparency and more.
        AttributeReference = 0x0002,      // Special type that tracks the block attribute references of the drawing entity.
        ObjectDataProperty = 0x0004,      // "Object Data" tables
        PropertySetProperty = 0x0008,     // Individual properties from Civil 3D's "Property Sets"
        UserDefinedProperty = 0x0010,     // Existing user-defined properties
        /// <summary>
        /// Additional is every kind except Property; Any adds Property to cover all five bits.
        /// </summary>
        Additional = ObjectDataProperty | PropertySetProperty | AttributeReference | UserDefinedProperty,
        Any = Additional | Property
    };
}
