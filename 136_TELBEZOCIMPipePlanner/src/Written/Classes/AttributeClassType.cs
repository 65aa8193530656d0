namespace TELBEZO.CIM.PipePlanner.Enums
{
    /// <summary>The kind of object an attribute belongs to (written from its caller: only parts have attributes here).</summary>
    public enum AttributeClassType
    {
        Part
    }
}
