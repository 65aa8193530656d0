using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Shared;
using TELBEZO.CIM.EarthworkProcessor.Extensions;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups
{
    /// <summary>
    /// The drawing's table styles, by name (written like LayerLookupProvider).
    /// </summary>
    class TableStylesLookupProvider : ILookupProvider<LookupItem>
    {
        public IEnumerable<LookupItem> GetLookup()
        {
            Database db = Active.CADDocument.Database;
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            using (DBDictionary tableStyles = acTrans.GetObject<DBDictionary>(db.TableStyleDictionaryId, OpenMode.ForRead))
            {
                return tableStyles
                    .Select(entry => new LookupItem { Handle = entry.Value.Handle, DisplayValue = entry.Key })
                    .OrderBy(l => l.DisplayValue)
                    .ToList();
            }
        }
    }
}
