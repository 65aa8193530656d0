// Part of the stand-in for Autodesk.Civil.DatabaseServices.GridSurface (members AutoGrader calls): an empty grid
// surface of that name and style, added to the working drawing's model space (a surface of no points has no grid).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class GridSurface
    {
        public static ObjectId Create(string surfaceName, double xSpacing, double ySpacing, double orientation, ObjectId styleId)
        {
            var database = HostApplicationServices.WorkingDatabase;
            using (var t = database.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)t.GetObject(database.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var id = ms.AppendEntity(new GridSurface { Name = surfaceName, StyleId = styleId });
                t.Commit();
                return id;
            }
        }
    }
}
