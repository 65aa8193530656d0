using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.C3D.LayerStyles
{
    public partial class Civil3DBlock
    {
        /// <summary>
        /// The drawing's block definitions (not its layouts), each with the layers, linetypes, plot styles and the
        /// text, multileader and dimension styles of the objects it holds.
        /// </summary>
        public static List<Civil3DBlock> GetAllBlocks(Document acadDoc, CivilDocument civilDoc)
        {
            var blocks = new List<Civil3DBlock>();
            using (Transaction tr = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var table = (BlockTable)tr.GetObject(acadDoc.Database.BlockTableId, OpenMode.ForRead);
                foreach (ObjectId id in table)
                {
                    var record = (BlockTableRecord)tr.GetObject(id, OpenMode.ForRead);
                    if (record.IsLayout) continue;

                    var entities = record.Cast<ObjectId>().Select(e => tr.GetObject(e, OpenMode.ForRead)).OfType<Entity>().ToList();
                    string NameOf(ObjectId styleId) =>
                        styleId.IsNull ? null : (tr.GetObject(styleId, OpenMode.ForRead) as SymbolTableRecord)?.Name ?? (tr.GetObject(styleId, OpenMode.ForRead) as MLeaderStyle)?.Name;
                    List<string> Names(IEnumerable<ObjectId> ids) => ids.Select(NameOf).Where(n => n != null).Distinct().ToList();

                    var textStyles = Names(entities.Select(e => e is DBText t ? t.TextStyleId : e is MText m ? m.TextStyleId
                                                              : e is MLeader l ? l.TextStyleId : e is Dimension d ? d.TextStyleId : ObjectId.Null));
                    var mLeaders = Names(entities.OfType<MLeader>().Select(l => l.MLeaderStyle));
                    var dimensionStyles = Names(entities.Select(e => e is Dimension d ? d.DimensionStyle : e is Leader l ? l.DimensionStyle : ObjectId.Null));
                    var layers = entities.Select(e => e.Layer).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                    var lineStyles = entities.Select(e => e.Linetype).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                    var plotStyles = entities.Select(e => Tuple.Create(e.PlotStyleName, e.ColorIndex)).Distinct().ToList();

                    blocks.Add(new Civil3DBlock(record, textStyles, mLeaders, dimensionStyles, new List<string>(), layers, null, lineStyles, plotStyles));
                }
                tr.Commit();
            }
            return blocks;
        }
    }
}
