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
    /// Lists pipes and structures from every pipe network and describes each by layer, name,
    /// description, style and network name.
    /// </summary>
    public class PipeNetworkProvider : DataSourceProvider
    {
        public override string Name => "Pipe Networks";

        /// <summary>
        /// ObjectName, ObjectDesc, ObjectStyle and PipeNetwork are filled from the pipe or
        /// structure itself, not from the network object.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc |
                                                     FilterFields.ObjectName | FilterFields.ObjectDesc |
                                                     FilterFields.ObjectStyle |
                                                     FilterFields.PipeNetwork;

        /// <summary>
        /// The id must belong to a Pipe or a Structure, because any object that is not a pipe is
        /// handled as a structure.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            //get an instance of the pipe network part and get the layer of the part
            using (var entity = trans.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity)
            using (var layer = trans.GetObject(entity.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                //get all the diffefent properties of the pipe
                var pipe = entity as Pipe;
                // Pipes are checked first; everything else falls through to the structure branch.
                if (pipe != null)
                {
                    //return object of Filter Criteria
                    return new FilterCriteria(layer)
                    {
                        ObjectName = pipe.Name,
                        ObjectDesc = pipe.Description,
                        ObjectStyle = pipe.StyleName,
                        PipeNetwork = pipe.NetworkName
                    };
                }

                // This cast gives null for anything that is neither pipe nor structure, and the
                // property reads that follow would then throw.
                var structure = entity as Structure;

                //return object of Filter Criteria
                return new FilterCriteria(layer)
                {
                    ObjectName = structure.Name,
                    ObjectDesc = structure.Description,
                    ObjectStyle = structure.StyleName,
                    PipeNetwork = structure.NetworkName
                };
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
            return GetEntitiesSelection(selectedObjectHandles, new[] {typeof(Structure), typeof(Pipe)});
        }

        /// <summary>
        /// Let the user pick one specific object of the entity type
        /// </summary>
        /// <returns></returns>
        public override ObjectId GetSelection()
        {
            //only allow the selection of objects of the entity type
            return GetEntitySelection(new[] {typeof(Structure), typeof(Pipe)});
        }

        /// <summary>
        /// Get the object ids of all objects of the type Structure and Pipe
        /// </summary>
        /// <param name="db"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // Pipes and structures are gathered per network, so the list holds each network's
            // pipes followed by its structures.
            using (var civilDoc = CivilDocument.GetCivilDocument(db))
            {
                //create empty list
                var objectIds = new List<ObjectId>();

                //get all pipe network IDs and iterate through them
                foreach (ObjectId networkId in civilDoc.GetPipeNetworkIds())
                {
                    // The network has to stay open while both id collections are read.
                    using (var network = trans.GetObject(networkId, OpenMode.ForRead) as Network)
                    {
                        //get the pipe Ids and structure Ids and store them inside the list
                        objectIds.AddRange(network.GetPipeIds().Cast<ObjectId>());
                        // With no networks, or networks with no parts, the returned list is empty.
                        objectIds.AddRange(network.GetStructureIds().Cast<ObjectId>());
                    }
                }

                // The list is returned from inside the using block, before the civil document is
                // disposed.
                return objectIds;
            }
        }
    }
}
