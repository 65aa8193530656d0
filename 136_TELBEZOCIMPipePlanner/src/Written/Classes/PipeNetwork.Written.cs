namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A network's id and selection under the names its callers use.
    /// </summary>
    public partial class PipeNetwork
    {
        public long Id => PipeNetworkId;

        /// <summary>The network the part belongs to at the top (networks are not nested here: the network itself).</summary>
        public long TopNetworkId => PipeNetworkId;

        /// <summary>The network a data shortcut of it points at (the network itself in its own drawing).</summary>
        public long ShortCutPipeNetworkId => PipeNetworkId;

        public bool IsSelect => IsSelected;
    }
}
