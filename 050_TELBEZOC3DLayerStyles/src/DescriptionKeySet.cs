/*
 * Walks every point description key set in the drawing and wraps each key in a DescriptionKeySet.
 * The wrapper stores the key's code as Name, its ObjectId, and the name of the layer it is
 * assigned to. All reads happen in one transaction that is aborted, so the drawing is left
 * unchanged.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.LayerStyles.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.LayerStyles
{
    public partial class DescriptionKeySet : LayerResidentObject
    {
        public string Layer { get; private set; }
        protected override string ReferenceName => "DescriptionKey";

        /// <summary>
        /// Without a typeName, the label comes from the key's ToString text. It takes the part
        /// after the last '.', so text "A.B.PointDescriptionKey" yields "PointDescriptionKey",
        /// which AddSpacesToName then formats.
        /// </summary>
        public DescriptionKeySet(PointDescriptionKey pointDescriptionKey, string layer, string typeName = null)
        {
            Name = pointDescriptionKey.Code;
            Id = pointDescriptionKey.Id;
            Layer = layer;
            TypeName = typeName ?? pointDescriptionKey.ToString().Split('.').Last().AddSpacesToName();
        }

        public static List<DescriptionKeySet> GetAllDescriptionKeys(Document acadDoc, CivilDocument civilDoc)
        {
            var res = new List<DescriptionKeySet>();
            using (Transaction tr = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var ds = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(acadDoc.Database);
                foreach (var id in ds)
                {
                    // Both the set and its keys are opened read-only. The loop collects keys from
                    // every set, so codes repeated across sets produce separate entries.
                    PointDescriptionKeySet ints = tr.GetObject(id, OpenMode.ForRead) as PointDescriptionKeySet;
                    foreach (var dId in ints.GetPointDescriptionKeyIds())
                    {
                        var desc = tr.GetObject(dId, OpenMode.ForRead) as PointDescriptionKey;
                        var layer = "";
                        // Any failure while resolving the key's layer is swallowed. The layer then
                        // stays empty and the key is still added, so one bad key does not stop the
                        // scan.
                        try
                        {
                            ObjectId currLayerid = ((ObjectId)desc.LayerId);
                            layer = ((LayerTableRecord)tr.GetObject(desc.LayerId, OpenMode.ForRead)).Name;
                        }
                        catch { }

                        // The explicit label means the ToString-based fallback in the constructor
                        // is not used on this path.
                        res.Add(new DescriptionKeySet(desc, layer, "DescriptionKeySet"));
                    }
                }
                tr.Abort();
            }
            return res;
        }
    }
}
