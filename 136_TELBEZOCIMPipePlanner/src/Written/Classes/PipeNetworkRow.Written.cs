namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PipeNetworkRow
    {
        public long Id => NetworkId;

        public long PipeNetworkId => NetworkId;
    }
}
