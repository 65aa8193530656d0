/*
 * Holds a numeric field's display format as four strings: unit, precision, rounding mode and an
 * optional sign mode. Json.NET serializes every public property and leaves out Sign while it is
 * null. Both constructors set precision from EarthworkProcessor.PrecisionDefault and rounding from
 * the RoundNormal member name. The second constructor also sets the unit and, on request, a sign.
 * DeepClone builds a copy through the parameterless constructor and then overwrites all four
 * values, so a null Sign in the source also ends up null in the copy.
 */
using TELBEZO.CIM.EarthworkProcessor.Enums;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    public class NumericFieldFormattings
    {
        private string _unit;

        private string _precision;

        private string _rounding;

        private string _sign;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumericFieldFormattings()
        {
            _precision = EarthworkProcessor.PrecisionDefault;
            // Rounding is stored as the enum member's name text, such as "RoundNormal", not as the
            // enum value, so this text is what gets serialized.
            _rounding = global::TELBEZO.CIM.EarthworkProcessor.Enums.Rounding.RoundNormal.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumericFieldFormattings(string defaultUnit, bool includeSign = false)
        {
            _precision = EarthworkProcessor.PrecisionDefault;
            _rounding = global::TELBEZO.CIM.EarthworkProcessor.Enums.Rounding.RoundNormal.ToString();
            Unit = defaultUnit;
            // Sign stays null unless includeSign is true, and the Ignore handling on the Sign
            // property then drops it from the JSON.
            if (includeSign)
            {
                Sign = global::TELBEZO.CIM.EarthworkProcessor.Enums.Sign.SuffixCutFill.ToString();
            }
        }

        public string Unit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _unit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _unit = value;
            }
        }
        public string Precision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _precision;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _precision = value;
            }
        }
        public string Rounding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _rounding;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rounding = value;
            }
        }
        /// <summary>
        /// With NullValueHandling.Ignore, a null Sign is not written, and JSON that has no Sign key
        /// leaves the property null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Sign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _sign;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _sign = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal NumericFieldFormattings DeepClone()
        {
            // The properties are strings, which are immutable, so sharing the references is enough
            // for a full copy. Unit starts null in the parameterless constructor and is replaced
            // here.
            return new NumericFieldFormattings
            {
                Unit = Unit,
                Precision = Precision,
                Rounding = Rounding,
                Sign = Sign
            };
        }
    }
}
