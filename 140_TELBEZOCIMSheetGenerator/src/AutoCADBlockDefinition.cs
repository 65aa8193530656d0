/*
 * Wraps a block definition object id and gives its insertion point, which is the block table
 * record's origin reduced to 2D. The point is read on first access and then cached.
 */
using Autodesk.AutoCAD.DatabaseServices;
using DB = Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    class AutoCADBlockDefinition : NamedDBObject
    {
        private bool _loadedInsertionPoint;
        private Point2d _insertionPoint;
        internal AutoCADBlockDefinition(DatabaseInfo info, ObjectId blockDefinitionOid, string name) : base(info, blockDefinitionOid, name)
        {

        }
        internal Point2d InsertionPoint
        {
            get
            {
                // A separate flag marks the cache because every Point2d, including the origin
                // (0,0), is a legal insertion point.
                if (!_loadedInsertionPoint)
                {
                    _insertionPoint = ((BlockTableRecord)Oid.GetObject(OpenMode.ForRead)).Origin.ToPoint2d();
                    _loadedInsertionPoint = true;
                }
                return _insertionPoint;
            }
        }
    }

}
