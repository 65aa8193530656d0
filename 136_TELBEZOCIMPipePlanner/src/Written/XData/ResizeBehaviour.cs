namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Which elevation of a pipe the user wants kept when the pipe is resized.
    /// </summary>
    public enum ResizeBehaviour
    {
        Invert,
        Centerline,
        Crown
    }
}
