// Written from the callers (no file in the tree holds them): the defaults a new appearance setting takes.
namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    /// <summary>View detail levels as ViewDetailLevelName reads them (1 Coarse, 2 Medium, 3 Fine).</summary>
    public enum SortedViewDetailLevel
    {
        Coarse = 1,
        Medium = 2,
        Fine = 3
    }

    /// <summary>Display styles, by the ids of the dashboard's DisplayStyle table (Revit's display style values).</summary>
    public enum FamilyPreviewGeneratorDisplay
    {
        Shading = 3
    }

    /// <summary>View scales, by the first scale ViewScales offers (1 : 1).</summary>
    public enum SortedViewScales
    {
        One = 1
    }
}
