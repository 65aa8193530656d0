/*
 * Adds a station range and an elevation range to a named layout. Equality depends only on the
 * layout name, compared case-insensitively under the invariant culture, so "Sheet 1" and "SHEET 1"
 * count as one layout in sets and dictionaries.
 */
using System;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using DB2 = Autodesk.Civil.DatabaseServices;


namespace TELBEZO.CIM.SheetGenerator
{
    class AutoCADLayout : AutoCADLayoutBase
    {
        internal ClosedRange Stations;
        internal ClosedRange Elevations;

        internal AutoCADLayout(string name, ClosedRange stations, string planViewName, ClosedRange elevations, 
            string profileViewName) : base(name, planViewName, profileViewName)
        {
            Stations = stations;
            Elevations = elevations;
        }

        public override bool Equals(object obj)
        {
            // Stations, elevations and view names are ignored here, so two layouts with the same
            // name but different ranges compare equal.
            if (obj is AutoCADLayout)
            {
                var other = obj as AutoCADLayout;

                return string.Equals(_name, other._name, StringComparison.InvariantCultureIgnoreCase);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Uses the same case-insensitive rule as Equals so that equal layouts produce equal
            // hash codes.
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(_name);
        }
    }

}
