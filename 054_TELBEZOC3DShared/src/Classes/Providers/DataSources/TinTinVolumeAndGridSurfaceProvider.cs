using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    /// <summary>
    /// Selection and filtering of TIN, TIN volume and grid surfaces, as TINSurfaceProvider does for TIN surfaces
    /// alone. Written from its caller, LabelGenie's SurfaceProvider.
    /// </summary>
    public class TinTinVolumeAndGridSurfaceProvider : Base.DataSourceProvider
    {
        private static readonly System.Type[] SurfaceTypes = { typeof(TinSurface), typeof(TinVolumeSurface), typeof(GridSurface) };

        public override string Name => "TIN, TIN Volume and Grid Surfaces";

        public override Enums.FilterFields FilterFields => Enums.FilterFields.Layer
                                                         | Enums.FilterFields.LayerDesc
                                                         | Enums.FilterFields.ObjectName
                                                         | Enums.FilterFields.ObjectDesc
                                                         | Enums.FilterFields.ObjectStyle;

        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId objectId)
        {
            using (var surface = transaction.GetObject(objectId, OpenMode.ForRead) as Surface)
            {
                if (surface == null)
                {
                    return new FilterCriteria();
                }

                using (var layer = transaction.GetObject(surface.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    return new FilterCriteria(layer) { ObjectName = surface.Name, ObjectDesc = surface.Description, ObjectStyle = surface.StyleName };
                }
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> handles) => GetEntitiesSelection(handles, SurfaceTypes);

        public override ObjectId GetSelection() => GetEntitySelection(SurfaceTypes);

        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            using (var blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                var classes = SurfaceTypes.Select(RXObject.GetClass).ToList();
                return modelSpace.Cast<ObjectId>().Where(id => classes.Any(c => id.ObjectClass.IsDerivedFrom(c))).ToList();
            }
        }
    }
}
