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
    /// Provider for the survey figure type selection and filtering
    /// </summary>
    public class SurveyFigureProvider : DataSourceProvider
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string Name { get { return "Survey figures"; } }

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
            using (var sf = trans.GetObject(id, OpenMode.ForRead) as SurveyFigure)
            {
                using (LayerTableRecord layer = trans.GetObject(sf.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    string sitename = null;
                    // A survey figure need not belong to a site; a null SiteId leaves Site as null
                    // rather than opening a null id.
                    if (!sf.SiteId.IsNull)
                    {
                        using (Site site = trans.GetObject(sf.SiteId, OpenMode.ForRead) as Site)
                        { sitename = site.Name; }
                    }
                    // Site is null when the figure has no site, so filters on Site must allow a
                    // missing value.
                    return new FilterCriteria(layer)
                    {
                        ObjectName = sf.Name,
                        ObjectDesc = sf.Description,
                        ObjectStyle = sf.StyleName,
                        Site = sitename
                    };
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
            // Only handles whose objects are survey figures survive this filter.
            return GetEntitiesSelection(selectedObjectHandles, new[] { typeof(SurveyFigure) });
        }

        /// <summary>
        /// Gets object ID using a user interactive selection.
        /// </summary>
        /// <returns>The object id</returns>
        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new[] { typeof(SurveyFigure) });
        }

        /// <summary>
        /// Gets the object IDs using a file selection.
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="trans">Transaction</param>
        /// <returns>A list containing the object ids</returns>
        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // Only model space is scanned for figures.
            using (BlockTable table = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord blockTableRecord = trans.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    IEnumerable<ObjectId> collection = blockTableRecord.Cast<ObjectId>();
                    RXClass surveyRxClass = RXClass.GetClass(typeof(SurveyFigure));
                    // Equals matches the exact SurveyFigure class, so subclasses of it in model
                    // space are not returned.
                    return collection.Where(id => id.ObjectClass.Equals(surveyRxClass)).ToList();
                }
            }
        }
    }
}
