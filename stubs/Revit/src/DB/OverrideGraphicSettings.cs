// Stand-in for Revit's Autodesk.Revit.DB.OverrideGraphicSettings: the graphic overrides of an element, category or filter in a view.
namespace Autodesk.Revit.DB
{
    public class OverrideGraphicSettings
    {
        public OverrideGraphicSettings() { }

        public OverrideGraphicSettings(OverrideGraphicSettings other)
        {
            Transparency = other.Transparency;
            ProjectionLineColor = other.ProjectionLineColor;
            CutLineColor = other.CutLineColor;
        }

        /// <summary>Surface transparency, 0 to 100, as written in the document file.</summary>
        public int Transparency { get; set; }

        /// <summary>Projection line colour; the invalid colour when not overridden.</summary>
        public Color ProjectionLineColor { get; set; } = Color.InvalidColorValue;

        public Color CutLineColor { get; set; } = Color.InvalidColorValue;

        public OverrideGraphicSettings SetSurfaceTransparency(int transparency) { Transparency = transparency; return this; }

        public OverrideGraphicSettings SetProjectionLineColor(Color color) { ProjectionLineColor = color; return this; }

        public OverrideGraphicSettings SetCutLineColor(Color color) { CutLineColor = color; return this; }
    }
}
