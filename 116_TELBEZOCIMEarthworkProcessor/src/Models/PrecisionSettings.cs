/*
 * Pairs a setting name with its value, both as text, for Json.NET to serialize through its two
 * public properties. Neither value is checked or converted here, so null or empty text passes
 * through as given. NumericFieldFormattings likewise keeps precision as a string.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class PrecisionSettings
    {
        private string _name;

        /// <summary>
        /// The value is kept as text, so any parsing into a number is done by the code that reads
        /// it.
        /// </summary>
        private string _value;

        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _name = value;
            }
        }

        public string Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _value = value;
            }
        }
    }
}
