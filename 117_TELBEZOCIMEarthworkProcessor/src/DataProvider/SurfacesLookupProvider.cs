/*
 * Builds the list of TIN surfaces offered for selection, headed by a "<None>" entry. GetLookup
 * opens a transaction and gets the civil document's surface ids. FetchSurfacesInfo then turns each
 * id that opens as a TinSurface into a handle-and-name item. Only the entries after the first are
 * sorted by name.
 */
#region using

using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Civil.DatabaseServices;

using TELBEZO.CIM.EarthworkProcessor.Extensions;

#endregion using

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    #region SurfacesLookupProvider

    internal class SurfacesLookupProvider : ILookupProvider<LookupItem>
    {
        #region Public Methods

        public IEnumerable<LookupItem> GetLookup()
        {
            // The placeholder carries a default-constructed Handle, not the handle of any surface.
            var items = new List<LookupItem> { new LookupItem { Handle = new Handle(), DisplayValue = "<None>" } };

            using ( var trans = EarthworkProcessor.GetCurrentDocument().TransactionManager.StartTransaction() )
            {
                var objectIds = EarthworkProcessor.GetCivilDocument().GetSurfaceIds();

                if ( objectIds != null )
                {
                    FetchSurfacesInfo( items, trans, objectIds );
                }
            }

            // Take(1) keeps the placeholder on top while Skip(1) sorts only the surfaces; surfaces
            // named B and A come out as <None>, A, B.
            return items.Take( 1 ).Concat( items.Skip( 1 ).OrderBy( l => l.DisplayValue ) );
        }


        #region SurfacesLookupProvider

        private void FetchSurfacesInfo( List<LookupItem> lookupItems, Transaction trans, ObjectIdCollection objectIds )
        {
            // Ids for which GetObject<TinSurface> gives null are filtered out, so only TIN
            // surfaces contribute items.
            lookupItems.AddRange( from objectId in objectIds.Cast<ObjectId>().Select( objectId => new { objectId, tinSurface = trans.GetObject<TinSurface>( objectId, OpenMode.ForRead ) } )
                                  where ( objectId.tinSurface != null )
                                  select new LookupItem { Handle = objectId.tinSurface.Handle, DisplayValue = objectId.tinSurface.Name } );
        }

        #endregion SurfacesLookupProvider

        #endregion Public Methods
    }

    #endregion SurfacesLookupProvider
}
