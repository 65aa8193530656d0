/*
 * Gathers linear model-space objects and builds filter criteria for each one. The objects are
 * feature lines other than survey figures, lightweight polylines, lines and arcs, the last three
 * only when their length is above zero. GetFilterCriteria branches on the runtime class: feature
 * lines supply name, description, style and site, while the other classes supply only layer data.
 * Selection accepts the DXF names of five classes, including SurveyFigure, although GetObjectIds
 * leaves survey figures out.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class FeatureLinePolylineLineAndArcProvider
        : DataSourceProvider
    {
        public override string Name
        {
            get
            {
                return "FeatureLine";
            }
        }

        /// <summary>
        /// ObjectName, ObjectDesc, ObjectStyle and Site are set only in the feature-line branch of
        /// GetFilterCriteria.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Site;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // Choose type based on ObjectClass
            if (id.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(FeatureLine))))
            {
                // SurveyFigure derives from FeatureLine, so a survey figure picked through
                // selection also takes this branch.
                using (var fl = trans.GetObject(id, OpenMode.ForRead) as FeatureLine)
                using (var ltr = trans.GetObject(fl.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    // Build Placeholders
                    string Site = null;

                    // Site
                    var siteId = fl.SiteId;

                    // A feature line with no site has a null SiteId, so the site object is opened
                    // only when an id is present.
                    if (!siteId.IsNull)
                    {
                        using (var site = trans.GetObject(fl.SiteId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site)
                            Site = site.Name;
                    }

                    // "None" covers both a feature line without a site and a site whose Name is
                    // null.
                    Site = Site ?? "None";

                    return new FilterCriteria(ltr)
                    {
                        ObjectName = fl.Name,
                        ObjectDesc = fl.Description,
                        ObjectStyle = fl.StyleName,
                        Site = Site,
                    };
                }
            }
            // Only the lightweight Polyline class and its subclasses match here, so Polyline2d and
            // Polyline3d fall through to the later tests.
            if (id.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Polyline))))
            {
                using (var polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                using (var ltr = trans.GetObject(polyline.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    return new FilterCriteria(ltr);
                }
            }
            // Lines, like polylines, give layer data only.
            if (id.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Line))))
            {
                using (var line = trans.GetObject(id, OpenMode.ForRead) as Line)
                using (var ltr = trans.GetObject(line.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    return new FilterCriteria(ltr);
                }
            }
            // must be arc
            using (var arc = trans.GetObject(id, OpenMode.ForRead) as Arc)
            using (var ltr = trans.GetObject(arc.LayerId, OpenMode.ForRead) as LayerTableRecord)
            {
                // Every id not matched above is read as an Arc, so the caller must pass one of the
                // four handled classes, or br.LayerId-style access on a null arc fails.
                return new FilterCriteria(ltr);
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // Manual selection is limited to the DXF names of FeatureLine, SurveyFigure, Polyline,
            // Line and Arc.
            return GetObjectsSelection(selectedObjectHandles, new string[] { RXObject.GetClass(typeof(FeatureLine)).DxfName, RXObject.GetClass(typeof(SurveyFigure)).DxfName, RXObject.GetClass(typeof(Polyline)).DxfName, RXObject.GetClass(typeof(Line)).DxfName, RXObject.GetClass(typeof(Arc)).DxfName });
        }

        public override ObjectId GetSelection()
        {
            return GetObjectSelection(new string[] { RXObject.GetClass(typeof(FeatureLine)).DxfName, RXObject.GetClass(typeof(SurveyFigure)).DxfName, RXObject.GetClass(typeof(Polyline)).DxfName, RXObject.GetClass(typeof(Line)).DxfName, RXObject.GetClass(typeof(Arc)).DxfName });
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction tr)
        {
            using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                var flRxClass = RXObject.GetClass(typeof(FeatureLine));
                var surveyRxClass = RXObject.GetClass(typeof(SurveyFigure));

                // Keeps classes derived from FeatureLine, but drops any whose class is exactly
                // SurveyFigure.
                var flLayerFilterIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(flRxClass) && !id.ObjectClass.Equals(surveyRxClass)).ToList();

                var polyRxClass = RXObject.GetClass(typeof(Polyline));
                // Equals admits only the exact Polyline class. Each candidate is opened through
                // id.GetObject so that zero-length polylines can be skipped.
                var polyLayerFilterIds = btr.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(polyRxClass) && (id.GetObject(OpenMode.ForRead) as Polyline).Length > 0).ToList();

                // add line and arcs
                var lineIds = GetObjectIdsOfType<Line>(tr, db).Where(i => (i.GetObject(OpenMode.ForRead) as Line).Length > 0);

                // lineIds and arcIds are lazy queries. Their Length checks open each entity only
                // when the Concat chain is enumerated by ToList below, while tr is still active.
                var arcIds = GetObjectIdsOfType<Arc>(tr, db).Where(i => (i.GetObject(OpenMode.ForRead) as Arc).Length > 0);


                // The result lists feature lines first, then polylines, then lines, then arcs.
                return flLayerFilterIds.Concat(polyLayerFilterIds).Concat(lineIds).Concat(arcIds).ToList();
            }
        }
    }
}
