using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Class implements the IEqualityComparer interface specific for the ElementID class
    /// </summary>
    public class ElementIDComparer : IEqualityComparer<Autodesk.Revit.DB.Element>
    {
        /// <summary>
        /// Compares two ElementID objects for equality and implements the IEqualityComparer interface.
        /// </summary>
        /// <param name="x">An ElementID instance.</param>
        /// <param name="y">An ElementID instance.</param>
        /// <returns>True if all properties of the provided instances are equal, false otherwise.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(Autodesk.Revit.DB.Element x, Autodesk.Revit.DB.Element y)
        {
            // Compares element IDs only, so two elements from different documents with the same ID
            // count as equal. A null argument throws here, unlike GetHashCode.
            if (x.Id == y.Id)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Generates a hash code from the element's id.
        /// </summary>
        /// <param name="obj">The instance for which the hash code is generated.</param>
        /// <returns>The hash code.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetHashCode(Autodesk.Revit.DB.Element obj)
        {
            // Null elements and null IDs hash to 0 so the hash never throws.
            if (obj == null || obj.Id == null)
            {
                return 0;
            }

            // Hashes the integer ID, which agrees with Equals since equal IDs give equal integers.
            return obj.Id.IntegerValue.GetHashCode();
        }
    }
}
