using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    // An AutoCAD.DatabaseServices.BlockDefinition knows what AutoCAD.DatabaseServices.Database it resides
    // in, but just as importantly considers that the current Database and could disappear once the current Database
    // changes.  For this reason we have an AutoCADBlockDefinition class, which remembers the Database under
    // which it was created.  It is sufficient to remember only enough information about the database to 
    // re-find the object in the database.

    // Specialized DBObject classes also have a reference to the DataBaseInfo class and have the ObjectId which 
    // identifies it in its owning database.  With the ObjectId, we know which database contains the object.

    internal class AutoCADBlockDefinition : NamedDBObject
    {
        /// <summary>
        /// Cached extents; valid only once _ExtentsRetrieved is true, so a default Point2d is never
        /// mistaken for a real result.
        /// </summary>
        private Point2d _Extents;
        private bool _ExtentsRetrieved = false;

        internal AutoCADBlockDefinition(DatabaseInfo databaseInfo, ObjectId id, string name)
            : base(databaseInfo, id, name)
        {
        }

        internal Point2d Extents
        {
            get
            {
                // Extents are computed once per instance on first read; later edits to the block
                // definition are not picked up by this object.
                if (!_ExtentsRetrieved)
                {
                    _Extents = SheetGenerator.GetBlockDefinitionExtents(DatabaseInfo.Database, Id);
                    _ExtentsRetrieved = true;
                }

                return _Extents;
            }
        }
    }
}
