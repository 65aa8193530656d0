// Stand-in for Autodesk.Civil.DatabaseServices.CogoPoint: its label's rotation and its values of typed user-defined
// properties (LabelGenie).
using System;
using System.Globalization;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CogoPoint
    {
        public double LabelRotation { get; set; }

        public string GetUDPValue(UDPEnumeration udp) => Convert.ToString(GetUDPValue((UDP)udp), CultureInfo.InvariantCulture);
        public string GetUDPValue(UDPString udp) => Convert.ToString(GetUDPValue((UDP)udp), CultureInfo.InvariantCulture);
        public double GetUDPValue(UDPDouble udp) => Convert.ToDouble(GetUDPValue((UDP)udp), CultureInfo.InvariantCulture);
        public bool GetUDPValue(UDPBoolean udp) => Convert.ToBoolean(GetUDPValue((UDP)udp), CultureInfo.InvariantCulture);
        public int GetUDPValue(UDPInteger udp) => Convert.ToInt32(GetUDPValue((UDP)udp), CultureInfo.InvariantCulture);
    }
}
