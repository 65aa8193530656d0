/*
 * Immutable pair of a display string and its integer value, built by Newtonsoft.Json through the
 * constructor.
 */
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class EnumData
	{
		[JsonConstructor]
		public EnumData(string displayString, int value)
		{
			DisplayString = displayString;
			Value = value;
		}

		public string DisplayString { get; }
		public int Value { get; }
	}
}
