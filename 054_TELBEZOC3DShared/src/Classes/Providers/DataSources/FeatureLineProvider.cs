/*
 * Lists feature lines as a data source and describes objects for filtering by layer, name,
 * description, style and site. It passes the feature-line DXF name plus "LINE" and "ARC" to the
 * base selection helpers, and collects all feature lines in model space except survey figures.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public partial class FeatureLineProvider : DataSourceProvider
    {
        public override string Name => "Select an AutoCAD\nobject to create a list\nof feature lines from";

        /// <summary>
        /// These flags name which FilterCriteria members GetFilterCriteria can fill for this
        /// provider.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName |
                                                     FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Site;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (var ent = trans.GetObject(id, OpenMode.ForRead) as Entity)
            using (var layer = trans.GetObject(ent.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                var fl = ent as FeatureLine;
                // An object that is not a feature line, such as a picked LINE or ARC, yields
                // criteria built from its layer alone.
                if (fl == null) return new FilterCriteria(layer);
                string site = null;
                if (!fl.SiteId.IsNull) using (var s = trans.GetObject(fl.SiteId, OpenMode.ForRead) as Site) site = s.Name;
                // A feature line with no site reports "<None>", so the Site criterion always holds
                // text.
                site = site ?? "<None>";
                return new FilterCriteria(layer) { ObjectName = fl.Name, ObjectDesc = fl.Description, ObjectStyle = fl.StyleName, Site = site };
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return GetObjectsSelection(selectedObjectHandles, RXObject.GetClass(typeof(FeatureLine)).DxfName, "LINE", "ARC");
        }

        public override ObjectId GetSelection()
        {
            return GetObjectSelection(RXObject.GetClass(typeof(FeatureLine)).DxfName, "LINE", "ARC");
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                var objectIds = btr.Cast<ObjectId>();
                RXClass rxClass = RXObject.GetClass(typeof(FeatureLine));
                RXClass surveyRxClass = RXObject.GetClass(typeof(SurveyFigure));
                // IsDerivedFrom also matches subclasses, so survey figures are removed by an exact
                // class comparison. Only model space is scanned.
                return objectIds.Where(id => id.ObjectClass.IsDerivedFrom(rxClass) && !id.ObjectClass.Equals(surveyRxClass)).ToList();
            }
        }
    }
}
