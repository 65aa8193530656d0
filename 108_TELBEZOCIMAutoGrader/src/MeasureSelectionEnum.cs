/*
 * Two ways to measure: along the child, or normal to the parent.
 */
namespace TELBEZO.CIM.AutoGrader
{
    public enum MeasureSelectionEnum
    {
        AlongChild,
        NormalToParent
    }
}
