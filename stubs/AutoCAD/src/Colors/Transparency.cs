// Stand-in for Autodesk.AutoCAD.Colors.Transparency: by layer, by block or an alpha (255 opaque, 0 clear).
namespace Autodesk.AutoCAD.Colors
{
    public struct Transparency
    {
        public Transparency(byte alpha) { Method = TransparencyMethod.ByAlpha; Alpha = alpha; }

        public Transparency(TransparencyMethod method) { Method = method; Alpha = 255; }

        public TransparencyMethod Method { get; set; }
        public byte Alpha { get; set; }

        public bool IsByAlpha => Method == TransparencyMethod.ByAlpha;
        public bool IsByLayer => Method == TransparencyMethod.ByLayer;
        public bool IsByBlock => Method == TransparencyMethod.ByBlock;
        public bool IsClear => IsByAlpha && Alpha == 0;
        public bool IsSolid => IsByAlpha && Alpha == 255;
    }
}
