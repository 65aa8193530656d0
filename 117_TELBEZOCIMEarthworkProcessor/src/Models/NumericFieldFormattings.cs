/*
 * Holds unit, precision, rounding and optional sign strings for formatting a numeric field, and
 * JSON serialization includes every public property unless opted out. Both constructors default
 * precision to EarthworkProcessor.AreaPrecision and rounding to the RoundNormal name.
 */
using TELBEZO.CIM.EarthworkProcessor.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
	[JsonObject(MemberSerialization.OptOut)]
	public class NumericFieldFormattings
	{
		public NumericFieldFormattings()
		{
			Precision = EarthworkProcessor.AreaPrecision;
			Rounding = Enums.Rounding.RoundNormal.ToString();
		}

		public NumericFieldFormattings(string defaultUnit, bool includeSign = false)
		{
			Precision = EarthworkProcessor.AreaPrecision;
			Rounding = Enums.Rounding.RoundNormal.ToString();
			Unit = defaultUnit;

			// Sign stays null otherwise, and its Ignore setting then leaves it out of the JSON.
			if (includeSign)
			{
				Sign = Enums.Sign.SuffixCutFill.ToString();
			}
		}

		public string Unit { get; set; }
		public string Precision { get; set; }
		public string Rounding { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Sign { get; set; }

		/// <summary>
		/// Creates a deep clone of the settings entry from the current class
		/// </summary>
		/// <returns>A deep clone of this class</returns>
		internal NumericFieldFormattings DeepClone()
		{
			// The initializer overwrites the constructor defaults, so a null Sign is copied as
			// null.
			NumericFieldFormattings Result = new NumericFieldFormattings()
			{
				Unit = this.Unit,
				Precision = this.Precision,
				Rounding = this.Rounding,
				Sign = this.Sign
			};

			return Result;
		}
	}
}
