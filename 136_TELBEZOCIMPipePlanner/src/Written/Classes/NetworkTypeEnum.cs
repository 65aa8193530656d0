namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The kinds of network parts, as numbers (PipeNetworkPart.PartType).
    /// </summary>
    public static class NetworkTypeEnum
    {
        public enum PartType
        {
            Pipe = 1,
            Structure = 2
        }
    }
}
