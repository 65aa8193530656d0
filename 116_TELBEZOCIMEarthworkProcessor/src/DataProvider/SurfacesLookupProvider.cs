/*
 * Builds the surface choices for a lookup control: a "--None--" entry with a default handle,
 * followed by the TIN surfaces in the drawing sorted by name. Surface ids come from the Civil
 * document and each is opened in a read transaction; entries whose TinSurface lookup yields null
 * are left out. Each item carries the surface handle, so a choice can be traced back to its
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.Util.UserControls;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    internal class SurfacesLookupProvider : ILookupProvider<LookupItem>
    {
        public IEnumerable<LookupItem> GetLookupItems()
        {
            var collection = new List<LookupItem>
            {
                new LookupItem
                {
                    // A default handle belongs to no object, so picking this entry means no
                    // surface.
                    Handle = default(Autodesk.AutoCAD.DatabaseServices.Handle),
                    DisplayValue = "--None--"
                }
            };

            using (var trans = EarthworkProcessor.GetCurrentDoc().Document.TransactionManager.StartTransaction())
            {
                var surfIds = EarthworkProcessor.GetEWToolsCivilDocument().GetSurfaceIds();
                if (surfIds != null)
                {
                    collection.AddRange(
                        from Autodesk.AutoCAD.DatabaseServices.ObjectId objectId 
                            in surfIds
                        select new {objectId, 
                                    tinSurface = trans.GetObject<TinSurface>(objectId)} 
                        into t
                        where null != t.tinSurface
                        select new LookupItem
                        {
                            Handle = t.tinSurface.Handle,
                            DisplayValue = t.tinSurface.Name
                        });
                }
            }

            // Take(1) keeps "--None--" first, and only the remaining items are sorted: surfaces
            // named "Existing" and "Design" are listed as --None--, Design, Existing.
            return collection.Take(1).Concat(collection.Skip(1).OrderBy(l => l.DisplayValue));
        }
    }
}
