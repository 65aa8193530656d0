/*
 * Offers feature lines, survey figures and polylines as one data source. Selection accepts the
 * feature-line, survey-figure and polyline DXF names plus "LINE" and "ARC". In read-only mode,
 * both manual selection and GetObjectIds keep only closed feature lines, survey figures and
 * polylines. They also warn when open ones were left out. GetFilterCriteria picks its branch from
 * the object's runtime class. The displayMessage field is shared state: GetObjectIds reads it and
 * then sets it, so whether a warning shows depends on earlier calls.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal class FeatureLineSurveyFigureAndPolylineProvider : DataSourceProvider
    {
        /// <summary>
        /// When true, selections are narrowed to closed objects only.
        /// </summary>
        bool readonly_option;
        /// <summary>
        /// Gates the warning in GetObjectIds; after the first read-only call it is always true.
        /// </summary>
        bool displayMessage;
        /// <summary>
        /// Used as the caption of the warning message box.
        /// </summary>
        string appName;

        public override string Name => "Select an AutoCAD\nobject to create a list\nof feature lines and\nsurvey figures from";

        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName |
                                                     FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Site;

        public FeatureLineSurveyFigureAndPolylineProvider(bool readOnlyMode = false, bool displayMessage = false, string appName = "")
        {
            readonly_option = readOnlyMode;
            this.displayMessage = displayMessage;
            this.appName = appName;
        }

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // Branch order matters because IsDerivedFrom matches subclasses; the first matching
            // class decides which properties are read.
            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
            {
                using (var fl = trans.GetObject(id, OpenMode.ForRead) as FeatureLine)
                using (var layer = trans.GetObject(fl.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    string site = null;
                    if (!fl.SiteId.IsNull)
                        using (var s = trans.GetObject(fl.SiteId, OpenMode.ForRead) as Site)
                            site = s.Name;
                    // A feature line without a site reports "<None>" so the Site criterion is
                    // never null.
                    site = site ?? "<None>";
                    return new FilterCriteria(layer)
                    {
                        ObjectName = fl.Name,
                        ObjectDesc = fl.Description,
                        ObjectStyle = fl.StyleName,
                        Site = site
                    };
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(SurveyFigure))))
            {
                using (var fl = trans.GetObject(id, OpenMode.ForRead) as SurveyFigure)
                using (var layer = trans.GetObject(fl.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    string site = null;
                    // In this branch site stays null when the figure has no site, because no
                    // "<None>" default is applied.
                    if (!fl.SiteId.IsNull)
                        using (var s = trans.GetObject(((FeatureLine)fl).SiteId, OpenMode.ForRead) as Site)
                            site = s.Name;
                    return new FilterCriteria(layer)
                    {
                        ObjectName = fl.Name,
                        ObjectDesc = fl.Description,
                        ObjectStyle = fl.StyleName,
                        Site = site
                    };
                }
            }
            else
            {
                // Any other id is read as an Entity, and only its layer feeds the criteria.
                using (var pl = trans.GetObject(id, OpenMode.ForRead) as Entity)
                using (var layer = trans.GetObject(pl.LayerId, OpenMode.ForRead) as LayerTableRecord)
                {
                    return new FilterCriteria(layer);
                }
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // Outside read-only mode, every object the base helper returns is passed through
            // unchanged.
            if (!readonly_option)
            {
                return GetObjectsSelection(selectedObjectHandles, RXObject.GetClass(typeof(FeatureLine)).DxfName, "LINE",
                    "ARC", RXObject.GetClass(typeof(SurveyFigure)).DxfName, RXObject.GetClass(typeof(Polyline)).DxfName);
            }
            else
            {
                // The same five type names are offered as in the other branch, and the result is
                // then filtered below.
                var selection = GetObjectsSelection(selectedObjectHandles,
                    RXObject.GetClass(typeof(FeatureLine)).DxfName, "LINE", "ARC",
                    RXObject.GetClass(typeof(SurveyFigure)).DxfName, RXObject.GetClass(typeof(Polyline)).DxfName);
                var finalSelection = new List<Handle>();

                // A separate transaction is opened here because this method receives none from its
                // caller.
                using (Transaction tr = Common.GetDocumentReferenceFromActiveDocument()
                    .TransactionManager.StartTransaction())
                {
                    // Set when any open object is dropped, so the warning appears once after the
                    // loop rather than per object.
                    bool displayMsg = false;
                    foreach (Handle handle in selection)
                    {
                        // Each handle is resolved to an ObjectId in the active document, with no
                        // new id created for an unknown handle.
                        ObjectId id = Common.GetDocumentReferenceFromActiveDocument().GetObjectId(false, handle, 0);
                        Entity s = tr.GetObject(id, OpenMode.ForRead) as Entity;
                        // The switch matches the runtime type's short name. LINE and ARC entities
                        // match no case, so in read-only mode they are neither kept nor reported.
                        switch (s.GetType().Name.ToString())
                        {
                            case "FeatureLine":
                                if (((FeatureLine)s).Closed)
                                    finalSelection.Add(handle);
                                else
                                    displayMsg = true;
                                break;
                            case "SurveyFigure":
                                if (!((SurveyFigure)s).Closed)
                                    displayMsg = true;
                                else
                                    finalSelection.Add(handle);
                                break;
                            case "Polyline":
                                if (!((Polyline)s).Closed)
                                    displayMsg = true;
                                else
                                    finalSelection.Add(handle);
                                break;
                        }
                    }
                    // Unlike GetObjectIds, this warning ignores the displayMessage flag and shows
                    // whenever an open object was dropped.
                    if (displayMsg) MessageBox.Show("Selection includes open polyline(s) and/or survey figure(s). Any selected open objects will not be placed on the list.", appName, MessageBoxButton.OK, MessageBoxImage.Information);
                    // The transaction only read objects; committing ends it normally before the
                    // filtered handles are returned.
                    tr.Commit();
                }
                // Holds the handles of closed feature lines, survey figures and polylines, in
                // selection order.
                return finalSelection;
            }
        }

        public override ObjectId GetSelection()
        {
            // Single-object selection applies no closed-only filter, even in read-only mode.
            return GetObjectSelection(RXObject.GetClass(typeof(FeatureLine)).DxfName, "LINE",
                "ARC", RXObject.GetClass(typeof(SurveyFigure)).DxfName, RXObject.GetClass(typeof(Polyline)).DxfName);
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (var bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                // Only model space is enumerated; objects in paper space or block definitions are
                // not returned.
                var objectIds = btr.Cast<ObjectId>();
                RXClass flRxClass = RXObject.GetClass(typeof(FeatureLine));
                // This collects every class derived from FeatureLine, with no survey-figure
                // exclusion as in FeatureLineProvider.
                List<ObjectId> flOids = objectIds.Where(id => id.ObjectClass.IsDerivedFrom(flRxClass)).ToList();
                RXClass polyRxClass = RXObject.GetClass(typeof(Polyline));
                List<ObjectId> polyOids = objectIds.Where(id => id.ObjectClass.Equals(polyRxClass) && ((Polyline)id.GetObject(OpenMode.ForRead)).Length > 0).ToList(); //Exclude Dynamo Design Reference labels which somehow just has a ObjectClass type of Polyline

                // Feature-line ids come first, then polyline ids, in the order they appear in
                // model space.
                List<ObjectId> allOids = flOids.Concat(polyOids).ToList();
                if (!readonly_option)
                {
                    return allOids;
                }
                else
                {
                    // The same closed-only rule as in manual selection is applied to every
                    // collected id.
                    List<ObjectId> finalOids = new List<ObjectId>();
                    bool displayMsg = false;
                    foreach (ObjectId oid in allOids)
                    {
                        Entity s = trans.GetObject(oid, OpenMode.ForRead) as Entity;
                        // The type-name switch keeps closed feature lines, survey figures and
                        // polylines. Open ones only set the warning flag.
                        switch (s.GetType().Name.ToString())
                        {
                            case "FeatureLine":
                                if (((FeatureLine)s).Closed)
                                    finalOids.Add(oid);
                                else
                                    displayMsg = true;
                                break;
                            case "SurveyFigure":
                                if (!((SurveyFigure)s).Closed)
                                    displayMsg = true;
                                else
                                    finalOids.Add(oid);
                                break;
                            case "Polyline":
                                if (!((Polyline)s).Closed)
                                    displayMsg = true;
                                else
                                    finalOids.Add(oid);
                                break;
                        }
                    }

                    // For example, a provider built with displayMessage false stays silent on its
                    // first read-only call. Every later call can show the warning because of the
                    // assignment below.
                    if (displayMsg && this.displayMessage)
                        MessageBox.Show("Selection includes open polyline(s) and/or survey figure(s). Any selected open objects will not be placed on the list.", appName, MessageBoxButton.OK, MessageBoxImage.Information);
                    // The suppression applies to one call only; the field is switched on here
                    // whether or not a message was due.
                    if (!this.displayMessage)
                        this.displayMessage = true;

                    // Only closed objects remain, so an all-open model space yields an empty list.
                    return finalOids;
                }
            }
        }
    }
}
