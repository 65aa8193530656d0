/*
 * Describes a layout in a drawing file together with two ClosedRange values, and treats layouts as
 * equal when their inherited absolutePath matches, ignoring case.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal class AutoCADLayout : AutoCADLayoutBase
    {
        internal ClosedRange dwlRange;
        internal ClosedRange dwgRange;

        internal AutoCADLayout(string fileName, ClosedRange dwlRange, string layout, ClosedRange dwgRange, string path)
            : base(fileName, layout, path)
        {
            this.dwlRange = dwlRange;
            this.dwgRange = dwgRange;
        }

        public override bool Equals(object obj)
        {
            // Only absolutePath is compared, so two layouts at the same path but with different
            // dwlRange or dwgRange count as equal, and any object that is not an AutoCADLayout,
            // null included, is unequal.
            if (obj is AutoCADLayout)
            {
                AutoCADLayout l = obj as AutoCADLayout;
                return string.Equals(this.absolutePath, l.absolutePath, System.StringComparison.InvariantCultureIgnoreCase);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses a case-insensitive hash, matching Equals, so paths that differ only in case
        /// land in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return System.StringComparer.InvariantCultureIgnoreCase.GetHashCode(absolutePath);
        }
    }
}
