/*
 * Holds a depth interval as a start and an end value, and every public member is JSON-serialized
 * by opt-out.
 */
#region Ignored Namespaces
using Autodesk.Civil.DatabaseServices;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
#endregion

namespace TELBEZO.CIM.PipePlanner.Classes
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptOut)]
    public class DepthRange
    {
        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }

        /// <summary>
        /// Returns a new instance, so edits to the copy leave the source unchanged.
        /// </summary>
        internal DepthRange Clone()
        {
            return new DepthRange
            {
                RangeStart = RangeStart,
                RangeEnd = RangeEnd
            };
        }
    }
}
