/*
 * Builds a layer pick list for the active drawing. Two fixed entries with a default handle come
 * first, followed by every usable layer in the drawing's layer table, sorted by name. GetLookup
 * opens one transaction and the layer table for reading. LoadData needs both passed in, so it can
 * only run while they are open.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.AutoCAD.Shared;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using static TELBEZO.CIM.EarthworkProcessor.Constants;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups
{
    class LayerLookupProvider : ILookupProvider<LookupItem>
    {
        public IEnumerable<LookupItem> GetLookup()
        {
            // Both fixed entries carry the default Handle, so neither points to a real layer
            // record. They stay at the top because only availableValues is sorted before being
            // appended.
            var topValues = new List<LookupItem>
            {
                new LookupItem { Handle = default(Autodesk.AutoCAD.DatabaseServices.Handle), DisplayValue = "ý<&R&" },
                new LookupItem { Handle = default(Autodesk.AutoCAD.DatabaseServices.Handle), DisplayValue = "û#4]$\rI" }
            }; var availableValues = new List<LookupItem>();
            Database db = Active.CADDocument.Database;
            using (Transaction acTrans = Active.Editor.Document.TransactionManager.StartTransaction())
            {
                // Get the layer table from the drawing and loop through each layer in the layer table
                using (LayerTable acLyrTbl = acTrans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    LoadData(availableValues, acTrans, acLyrTbl);
                }
            }
            // Sorting by DisplayValue applies only to the layers read from the drawing. The two
            // fixed entries keep their places ahead of them.
            topValues.AddRange(availableValues.OrderBy(l => l.DisplayValue));
            return topValues;
        }

        private void LoadData(List<LookupItem> availableValues, Transaction acTrans, LayerTable acLyrTbl)
        {
            // Each layer id is opened through the caller's transaction. Records with a blank name
            // or a name containing a pipe are dropped, so "Base|Road" is skipped while "Road" is
            // kept. Every remaining record adds one item holding its Handle and Name.
            availableValues.AddRange(acLyrTbl.Cast<ObjectId>().Select(id => new
                {
                    id,
                    layerTableRecord = acTrans.GetObject<LayerTableRecord>(id, OpenMode.ForRead)
                }).Where(
                    c =>
                    // This should avoid XREF layers which have a "|" in them
                    !String.IsNullOrWhiteSpace(c.layerTableRecord.Name) &&
                        !c.layerTableRecord.Name.Contains('|'))
                .Select(c =>
                        new LookupItem
                        {
                            Handle = c.layerTableRecord.Handle,
                            DisplayValue = c.layerTableRecord.Name
                        }));
        }
    }
}
