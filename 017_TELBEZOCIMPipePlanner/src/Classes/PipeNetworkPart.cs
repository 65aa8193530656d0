/*
 * A network part that also carries pipe depths sampled at intervals, starting empty.
 */
using System.Collections.Generic;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class PipeNetworkPart : NetworkPart
    {
        public List<decimal> LstPipeDepthsAtInterval { get; set; } = new List<decimal>();
    }
}
