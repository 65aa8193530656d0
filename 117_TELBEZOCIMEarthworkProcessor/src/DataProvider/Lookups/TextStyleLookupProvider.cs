using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Shared;
using TELBEZO.CIM.EarthworkProcessor.Extensions;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups
{
    /// <summary>
    /// The drawing's text styles, by name (written like LayerLookupProvider).
    /// </summary>
    class TextStyleLookupProvider : ILookupProvider<LookupItem>
    {
        public IEnumerable<LookupItem> GetLookup()
        {
            Database db = Active.CADDocument.Database;
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            using (TextStyleTable textStyles = acTrans.GetObject<TextStyleTable>(db.TextStyleTableId, OpenMode.ForRead))
            {
                return textStyles.Cast<ObjectId>()
                    .Select(id => acTrans.GetObject<TextStyleTableRecord>(id, OpenMode.ForRead))
                    .Where(style => !string.IsNullOrWhiteSpace(style.Name))
                    .Select(style => new LookupItem { Handle = style.Handle, DisplayValue = style.Name })
                    .OrderBy(l => l.DisplayValue)
                    .ToList();
            }
        }
    }
}
