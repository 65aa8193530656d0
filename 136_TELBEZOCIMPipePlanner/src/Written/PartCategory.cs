namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Whether a network part is a pipe or a structure.
    /// </summary>
    public enum PartCategory
    {
        Pipe,
        Structure
    }
}
