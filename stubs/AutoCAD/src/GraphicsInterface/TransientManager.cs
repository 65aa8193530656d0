// Stand-in for Autodesk.AutoCAD.GraphicsInterface.TransientManager: the temporary graphics on screen.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class TransientManager
    {
        private readonly List<Drawable> _drawn = new List<Drawable>();

        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        /// <summary>What is drawn now (stand-in).</summary>
        public IReadOnlyList<Drawable> Drawn => _drawn;

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            _drawn.Add(drawable);
            return true;
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers) => _drawn.Remove(drawable);
    }
}
