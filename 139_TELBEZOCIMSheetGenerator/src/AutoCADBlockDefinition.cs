/*
 * Wraps a block definition and caches its 2D base point: the first BasePoint2D read asks
 * SheetGenerator.GetBlockBasePoint using the inherited database and name, and later reads return
 * the stored point without asking again.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class AutoCADBlockDefinition : NamedDBObject
    {
        private bool gotValue;
        private Point2d basePoint2D;

        internal AutoCADBlockDefinition(DatabaseInfo databaseInfo, ObjectId blockDefinition, string blockName)
            : base(databaseInfo, blockDefinition, blockName)
        {
        }

        internal Point2d BasePoint2D
        {
            get
            {
                if (!gotValue)
                {
                    basePoint2D = SheetGenerator.GetBlockBasePoint(databaseInfo.Database, name);
                    gotValue = true;
                }

                return basePoint2D;
            }
        }
    }
}
