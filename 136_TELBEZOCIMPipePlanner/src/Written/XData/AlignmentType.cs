namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// How the pipes meeting a structure are lined up in it.
    /// </summary>
    public enum AlignmentType
    {
        Invert,
        Centerline,
        Crown
    }
}
