/*
 * Plain data holder linking a drawing DBObject to its network part id, name, description, network
 * type, network information and a custom-part flag; it has no behaviour.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;

using Enums = TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class NetworkPart
    {
        public DBObject DBObject { get; set; }
        public long NetworkPartId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Enums.NetworkType Type { get; set; }

        public NetworkInfo NetworkInformation { get; set; }

        public bool IsCustomPart { get; set; }
    }
}
