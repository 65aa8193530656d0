/*
 * A name and value string pair, with both properties serialized to JSON by default.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
	[JsonObject(MemberSerialization.OptOut)]
	internal class PrecisionSettings
	{
		public string Name { get; set; }

		public string Value { get; set; }
	}
}
