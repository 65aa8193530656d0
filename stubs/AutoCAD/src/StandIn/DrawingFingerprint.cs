// Part of the AutoCAD stand-in (no AutoCAD counterpart): the drawing's fingerprint, kept as an object of the drawing
// so that it is written and read with it ({ "$type": "DrawingFingerprint", "Guid": "{...}" }).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.StandIn
{
    public class DrawingFingerprint : DBObject
    {
        public string Guid { get; set; } = string.Empty;
    }
}
