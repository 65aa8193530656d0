/*
 * Lists the model-space alignments that have a non-zero length, lets the user pick one or filter a
 * hand-made selection, and builds the layer, name, description, style and site values used to
 * filter them. GetObjectIds and GetManualObjectSelection both apply the same Length > 0 test, so
 * an alignment of zero length can't be reached by either path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class AlignmentProvider : DataSourceProvider
    {
        #region Base method overrides

        public override string Name => Strings.Alignments;

        /// <summary>
        /// These flags set which criteria the filter offers for alignments; GetFilterCriteria fills
        /// the matching properties on top of the layer values.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer
                                                    | FilterFields.LayerDesc
                                                    | FilterFields.ObjectName
                                                    | FilterFields.ObjectDesc
                                                    | FilterFields.ObjectStyle
                                                    | FilterFields.Site;

        /// <summary>
        /// Opens the alignment and its layer in the caller's transaction; the layer record seeds
        /// the layer fields through the FilterCriteria constructor.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (Alignment a = trans.GetObject(id, OpenMode.ForRead) as Alignment)
            using (LayerTableRecord l = trans.GetObject(a.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                return new FilterCriteria(l)
                {
                    ObjectName = a.Name,
                    ObjectDesc = a.Description,
                    ObjectStyle = a.StyleName,
                    Site = a.SiteName ?? Strings.None
                };
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selection)
        {
            // The base filter first keeps only handles of Alignment objects; this second pass then
            // drops those of zero length.
            List<Handle> pass1 = FilterSelection(selection, new[] {typeof(Alignment)});
            List<Handle> ret = new List<Handle>();

            using (Transaction trans = Common.GetDatabase().TransactionManager.StartTransaction())
            {
                foreach (Handle h in pass1)
                {
                    // A handle not found in the database leaves id as ObjectId.Null, so that
                    // handle is skipped rather than opened.
                    Common.GetDatabase().TryGetObjectId(h, out ObjectId id);
                    if (id != ObjectId.Null)
                        if ((trans.GetObject(id, OpenMode.ForRead) as Alignment).Length > 0)
                            ret.Add(h);
                }

                // Nothing is changed; the commit just ends the read-only transaction.
                trans.Commit();
            }

            return ret;
        }

        public override ObjectId GetSelection()
        {
            return ChooseSingleObject(new[] {typeof(Alignment)});
        }

        protected override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord ms =
                trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                // Alignment objects have no common abstract class in the Civil API so
                // we need to go through the entities in the model space and check them
                var rxClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Alignment));
                // Equals matches the exact Alignment class only, and the length test opens each
                // alignment through id.GetObject rather than through trans.
                return ms
                    .Cast<ObjectId>()
                    .Where(id => id.ObjectClass.Equals(rxClass)
                                 && (id.GetObject(OpenMode.ForRead) as Alignment).Length > 0)
                    .ToList();
            }
        }

        #endregion
    }
}
