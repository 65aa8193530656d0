/*
 * Extends NetworkPart with a settable list of decimal pipe depths taken at intervals.
 */
using System.Collections.Generic;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class PipeNetworkPart : NetworkPart
    {
        private List<decimal> lstPipeDepthsAtInterval;

        public List<decimal> LstPipeDepthsAtInterval
        {
            get { return lstPipeDepthsAtInterval; }
            set { lstPipeDepthsAtInterval = value; }
        }

        public PipeNetworkPart()
        {
            // Starts empty rather than null, so depths can be added to a new part directly.
            lstPipeDepthsAtInterval = new List<decimal>();
        }
    }
}
