namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// A layout is keyed by name alone: equality and hash ignore the distance ranges and display
    /// strings.
    /// </summary>
    internal class AutoCADLayout : AutoCADLayoutBase
    {
        internal ClosedRange DistanceRange;
        internal ClosedRange SecondDistanceRange;

        internal AutoCADLayout(string name,
            ClosedRange distanceRange, string rangeDisplay,
            ClosedRange secondDistanceRange, string secondRangeDisplay)
            : base(name, rangeDisplay, secondRangeDisplay)
        {
            DistanceRange = distanceRange;
            SecondDistanceRange = secondDistanceRange;
        }

        public override bool Equals(object obj)
        {
            if (obj is AutoCADLayout)
            {
                AutoCADLayout layout = (obj as AutoCADLayout);
                // Comparison ignores case, and GetHashCode uses the same case-insensitive
                // comparer, so "Sheet1" and "SHEET1" are equal and hash alike in a set or dictionary.
                return string.Equals(Name, layout.Name, System.StringComparison.InvariantCultureIgnoreCase);
            }

            return false;
        }
        public override int GetHashCode()
        {
            return System.StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name);
        }
    }
}
