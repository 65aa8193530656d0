using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.AutoCAD.Shared;
using TELBEZO.CIM.EarthworkProcessor.Extensions;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups
{
    /// <summary>
    /// The drawing's surface styles, by name (written like LayerLookupProvider).
    /// </summary>
    class SurfaceStylesLookupProvider : ILookupProvider<LookupItem>
    {
        public IEnumerable<LookupItem> GetLookup()
        {
            Database db = Active.CADDocument.Database;
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                return Active.CivilDocument.Styles.SurfaceStyles.Cast<ObjectId>()
                    .Select(id => acTrans.GetObject<SurfaceStyle>(id, OpenMode.ForRead))
                    .Select(style => new LookupItem { Handle = style.Handle, DisplayValue = style.Name })
                    .OrderBy(l => l.DisplayValue)
                    .ToList();
            }
        }
    }
}
