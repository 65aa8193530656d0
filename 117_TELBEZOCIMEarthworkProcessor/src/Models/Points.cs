/*
 * A 3D coordinate whose X, Y and Z are all serialized to JSON.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
	[JsonObject(MemberSerialization.OptOut)]
	internal class Points
	{
		public double X { get; set; }
		
		public double Y { get; set; }

		public double Z { get; set; }
	}
}
