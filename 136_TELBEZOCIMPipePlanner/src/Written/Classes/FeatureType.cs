namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// What a property or a network part belongs to: a part of the network, or a pipe or structure as such.
    /// </summary>
    public enum FeatureType
    {
        Part,
        Pipe,
        Structure
    }
}
