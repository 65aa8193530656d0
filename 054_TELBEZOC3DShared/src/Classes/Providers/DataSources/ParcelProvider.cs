#pragma warning disable

using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    /// <summary>
    /// Lists parcels from every site in the drawing and describes each by layer, name, description,
    /// style and site, so they can be matched against filter criteria.
    /// </summary>
    public class ParcelProvider : DataSourceProvider
    {
        public override string Name => "Parcels";

        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc |
                                                     FilterFields.ObjectName | FilterFields.ObjectDesc |
                                                     FilterFields.ObjectStyle | FilterFields.Site;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            //get an instance of the parcel, get the layer of the parcel and get the site of the parcel
            using (var parcel = trans.GetObject(id, OpenMode.ForRead) as Parcel)
            using (var layer = trans.GetObject(parcel.LayerId, OpenMode.ForRead) as LayerTableRecord)

                //get site object object
            {
                // Parcel has no managed site property here, so the site is read through the COM
                // object with dynamic dispatch and mapped back to an ObjectId.
                ObjectId siteId = Autodesk.AutoCAD.DatabaseServices.DBObject.FromAcadObject(
                    ((dynamic) parcel.AcadObject).Site);
                using (var site = trans.GetObject(siteId, OpenMode.ForRead) as Site)

                    //return object of Filter Criteria
                {
                    // The layer supplies the layer fields; name, description, style and site come
                    // from the parcel and its site object.
                    return new FilterCriteria(layer)
                    {
                        ObjectName = parcel.Name,
                        ObjectDesc = parcel.Description,
                        ObjectStyle = parcel.StyleName,
                        Site = site.Name
                    };
                }
            }
        }

        /// <summary>
        /// Get the entities with the selected handles
        /// </summary>
        /// <param name="selectedObjectHandles"></param>
        /// <returns></returns>
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            //only get the obects with the handles provided that are of the entity type
            return GetEntitiesSelection(selectedObjectHandles, new[] {typeof(Parcel)});
        }

        /// <summary>
        /// Get the object ids of all objects of the type Parcel
        /// </summary>
        /// <param name="db"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // A drawing with no sites or no parcels yields an empty list.
            var objectIds = new List<ObjectId>();

            // Parcels are only reached through their sites, so the list is built site by site and
            // not by scanning model space.
            using (var civilDoc = CivilDocument.GetCivilDocument(db))
            {
                //iterate through each site and get parcels from each site
                objectIds.AddRange(civilDoc.GetSiteIds().Cast<ObjectId>().SelectMany(siteId =>
                {
                    // SelectMany runs this lambda while AddRange enumerates, so each site is still
                    // open when its parcel ids are read.
                    using (var site = trans.GetObject(siteId, OpenMode.ForRead) as Site)
                    {
                        return site.GetParcelIds().Cast<ObjectId>();
                    }
                }));
            }

            return objectIds;
        }

        /// <summary>
        /// Let the user pick one specific object of the entity type
        /// </summary>
        /// <returns></returns>
        public override ObjectId GetSelection()
        {
            //only allow the selection of objects of the entity type
            return GetEntitySelection(new[] {typeof(Parcel)});
        }
    }
}
