namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// PartAttribute's names and values its callers use beside the pieces' own.
    /// </summary>
    public partial class PartAttribute
    {
        /// <summary>The word in the name of a catchment's attributes.</summary>
        public const string CATCHMENT_PREFIX = "CATCHMENT";

        /// <summary>The group of the attributes every part has.</summary>
        public const string DEFAULT_CATEGORY_NAME = "General";

        /// <summary>The handle of the part the attribute was made for (the dynamic attributes of one part); empty otherwise.</summary>
        public string HandleValue { get; set; } = string.Empty;

        /// <summary>The attribute's code: its name.</summary>
        public string PartAttributeCode => Name;

        /// <summary>The highest id an attribute made from this one may follow (its own id).</summary>
        public int AttributeProtectionMode => Id;

        /// <summary>The accessory attribute the attribute reads.</summary>
        public AccessoryAttributeValue AttributeValues => new AccessoryAttributeValue { AccAttributeName = Name };
    }

    /// <summary>
    /// The accessory attribute an attribute reads: its name.
    /// </summary>
    public class AccessoryAttributeValue
    {
        public string AccAttributeName { get; set; }
    }
}
