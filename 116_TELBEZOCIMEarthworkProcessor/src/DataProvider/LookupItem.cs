/*
 * Pairs a drawing object handle with display text, where equality and hashing depend only on the
 * handle.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    internal class LookupItem
    {
        public Handle Handle { get; set; }
        public string DisplayValue { get; set; }

        /// <summary>
        /// Two items with the same Handle are equal even if their DisplayValue differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as LookupItem;
            return item != null && item.Handle == this.Handle;
        }

        public override int GetHashCode()
        {
            int hashCode = 789305125;
            hashCode = hashCode * -1521134295 + Handle.GetHashCode();
            return hashCode;
        }
    }
}
