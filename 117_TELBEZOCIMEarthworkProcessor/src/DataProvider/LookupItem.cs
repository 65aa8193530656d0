/*
 * Pairs a drawing object's Handle with the text shown for it in a lookup list, with equality based
 * on Handle alone.
 */
#region using

using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;

#endregion using

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    #region LookupItem

    internal class LookupItem
    {
        #region Public Properties

        public Handle Handle { get; set; }
        public string DisplayValue { get; set; }

        #endregion Public Properties


        #region Public Methods

        public override bool Equals( object obj )
        {
            // Two items with the same handle but different DisplayValue text count as equal.
            return ( obj is LookupItem tinEntitiesInfo ) && ( tinEntitiesInfo.Handle == this.Handle );
        }


        public override int GetHashCode()
        {
            var hash = 789305125;
            // Mixes Handle and DisplayValue by multiply-and-add; unchecked lets the products wrap
            // instead of throwing on overflow.
            hash = unchecked(hash * -1521134295 + Handle.GetHashCode());
            hash = unchecked((hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(DisplayValue));
            return hash;
        }


        #endregion Public Methods
    }

    #endregion LookupItem
}
