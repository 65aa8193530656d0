using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    /// <summary>
    /// Provider for the Section view type selection and filtering.
    /// </summary>
    public class SectionViewProvider : DataSourceProvider
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string Name { get { return "Section views"; } }

        /// <summary>
        /// Gets the filter fields.
        /// </summary>
        public override FilterFields FilterFields { get { return FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Site; } }

        /// <summary>
        /// Gets the filter criteria.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="trans">Transaction</param>
        /// <param name="id">Object ID</param>
        /// <returns>The filter criteria</returns>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // A section view hangs off a sample line, which belongs to a sample line group tied to
            // an alignment; the chain below follows that path to reach the site name.
            using (var sectionView = trans.GetObject(id, OpenMode.ForRead) as SectionView)
            {
                using (LayerTableRecord layer = trans.GetObject(sectionView.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    using (SampleLine sampleline = trans.GetObject(sectionView.ParentEntityId, OpenMode.ForRead) as SampleLine)
                    {
                        using (SampleLineGroup sampleGroup = trans.GetObject(sampleline.GroupId, OpenMode.ForRead) as SampleLineGroup)
                        {
                            // The site comes from the parent alignment, because the section view
                            // itself is not read for a site here.
                            object acadAlignmentObject = sampleGroup.AcadObject;
                            // SampleLineGroup exposes no managed alignment id here, so the COM
                            // object is read through dynamic and its AlignmentId is converted back
                            // into a managed ObjectId.
                            ObjectId alignmentId = Autodesk.AutoCAD.DatabaseServices.DBObject.FromAcadObject(((dynamic)acadAlignmentObject).AlignmentId);
                            using (Alignment alignment = trans.GetObject(alignmentId, OpenMode.ForRead) as Alignment)
                            {
                                // The name filtered on is the sample line group's name, not the
                                // section view's own name, so every view in one group shares the
                                // same ObjectName.
                                return new FilterCriteria(layer)
                                {
                                    ObjectName = sampleGroup.Name,
                                    ObjectDesc = sectionView.Description,
                                    ObjectStyle = sectionView.StyleName,
                                    Site = alignment.SiteName
                                };
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets manually-selected object IDs
        /// </summary>
        /// <param name="selectedObjectHandles">Handles of selected objects</param>
        /// <returns>A list containing the object ids</returns>
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // Only handles whose objects are section views survive this filter.
            return GetEntitiesSelection(selectedObjectHandles, new[] { typeof(SectionView) });
        }

        /// <summary>
        /// Gets the object IDs using a file selection.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="trans">Transaction</param>
        /// <returns>A list containing the object ids</returns>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable table = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord blockTableRecord = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    IEnumerable<ObjectId> collection = blockTableRecord.Cast<ObjectId>();
                    // IsDerivedFrom also accepts subclasses of SectionView, unlike the exact-class
                    // match used by some other providers.
                    RXClass rxClass = RXClass.GetClass(typeof(SectionView));
                    return collection.Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
                }
            }
        }

        /// <summary>
        /// Gets object ID using a user interactive selection.
        /// </summary>
        /// <returns>The object id</returns>
        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new[] { typeof(SectionView) });
        }
    }
}
