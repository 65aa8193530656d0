// Part of the stand-in for Autodesk.AutoCAD.EditorInput.Editor (members SheetGenerator calls): a distance prompt
// (answered with a number; an empty answer gives None when allowed), selection of the model-space entities that lie
// wholly inside a polygon, and forced picking (no cursor here).
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class Editor
    {
        public PromptDoubleResult GetDistance(PromptDistanceOptions options)
        {
            var answer = Ask(options.Message);
            if (answer != null && answer.Trim().Length == 0 && options.AllowNone) return new PromptDoubleResult(PromptStatus.None, options.DefaultValue);
            if (answer != null && answer.Trim().Length == 0 && options.UseDefaultValue) return new PromptDoubleResult(PromptStatus.OK, options.DefaultValue);
            bool ok = double.TryParse(answer, NumberStyles.Float, CultureInfo.InvariantCulture, out double value)
                      && (options.AllowNegative || value >= 0) && (options.AllowZero || value != 0);
            return ok ? new PromptDoubleResult(PromptStatus.OK, value) : new PromptDoubleResult(PromptStatus.Cancel, 0);
        }

        public PromptSelectionResult SelectWindowPolygon(Point3dCollection polygon) => SelectWindowPolygon(polygon, null);

        public PromptSelectionResult SelectWindowPolygon(Point3dCollection polygon, SelectionFilter filter)
        {
            var outline = polygon.Cast<Point3d>().Select(p => new Point2d(p.X, p.Y)).ToList();
            bool Inside(Point3d p)
            {
                bool inside = false;
                for (int i = 0, j = outline.Count - 1; i < outline.Count; j = i++)
                    if ((outline[i].Y > p.Y) != (outline[j].Y > p.Y) &&
                        p.X < (outline[j].X - outline[i].X) * (p.Y - outline[i].Y) / (outline[j].Y - outline[i].Y) + outline[i].X)
                        inside = !inside;
                return inside;
            }
            var ids = ModelSpace().Where(e => e.Bounds.HasValue && Inside(e.Bounds.Value.MinPoint) && Inside(e.Bounds.Value.MaxPoint)
                                              && Inside(new Point3d(e.Bounds.Value.MinPoint.X, e.Bounds.Value.MaxPoint.Y, 0))
                                              && Inside(new Point3d(e.Bounds.Value.MaxPoint.X, e.Bounds.Value.MinPoint.Y, 0)))
                                  .Select(e => e.ObjectId).ToList();
            return ids.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        public void TurnForcedPickOn() { }
        public void TurnForcedPickOff() { }
    }

    public class PromptDistanceOptions : PromptOptions
    {
        public PromptDistanceOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowNegative { get; set; }
        public bool AllowZero { get; set; } = true;
        public double DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
        public bool Only2d { get; set; }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class Editor
    {
        /// <summary>User interaction from a modeless WinForms window (the window hides while the user works in the drawing).</summary>
        public EditorUserInteraction StartUserInteraction(System.Windows.Forms.Control control) => new EditorUserInteraction();
    }
}
