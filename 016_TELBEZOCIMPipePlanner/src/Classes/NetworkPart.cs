/*
 * Pairs an AutoCAD database object with its part id, name, description, network type, NetworkInfo
 * and a custom-part flag.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public class NetworkPart
	{
		public DBObject DBObject { get; set; }
		public long NetworkPartId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public NetworkType Type { get; set; }
		public NetworkInfo NetworkInformation { get; set; }
		public bool IsCustomPart { get; set; }
	}
}
