/*
 * Pressure network part that adds only a parameterless constructor to NetworkPart.
 */
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class PressureNetworkPart : NetworkPart
    {
        #region Constructor
        public PressureNetworkPart() { }
        #endregion
    }
}
