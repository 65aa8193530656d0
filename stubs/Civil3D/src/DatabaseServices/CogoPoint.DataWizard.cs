// Stand-in for Autodesk.Civil.DatabaseServices.CogoPoint: its marker's rotation, its style, the point groups that hold
// it, and its values of the drawing's user-defined properties (by name; the property's default when it has none).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class CogoPoint
    {
        public double MarkerRotation { get; set; }
        public Dictionary<string, object> UDPValues { get; set; } = new Dictionary<string, object>();

        public object GetUDPValue(UDP udp) => UDPValues.TryGetValue(udp.Name, out var value) ? value : udp.DefaultValue;

        public void SetUDPValue(UDP udp, object value)
        {
            Database?.Touch(this);
            UDPValues[udp.Name] = value;
        }
    }
}
