namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PipeNetworkPart
    {
        public PartCategory PartCategory => Type == Enums.NetworkType.Structure ? PartCategory.Structure : PartCategory.Pipe;
    }
}
