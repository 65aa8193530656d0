/*
 * Builds collections of drawing-object handles from the model space of the active drawing, either
 * from the user's picks or by filtering every object against include/exclude settings.
 * SelectEntities highlights a handle list passed in, takes the pickfirst set or prompts for a new
 * selection, and merges the two lists. GetFeatureLines, GetNonFeatureLines and
 * GetNonFeatureLinesTask7 first convert matching object ids to FeatureLineObjectInfo or
 * NonFeatureLineObjectInfo wrappers. They then keep only the handles whose property strings pass
 * every ShouldInclude test. When a report path is given, handles that IsInReport finds in the
 * report are removed, which CheckAndRemoveReportedIds also does for a collection the caller
 * already holds. Each method starts its own transaction on the current MdiActiveDocument, so it
 * acts on whichever drawing is active when it is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.Wpf.Shared;
using TextSelection;
using Exception = System.Exception;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.C3D.Shared.Stations;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Method to select feature lines directly in modelspace and then returns a selectionset
        /// </summary>
        public static ObservableCollection<Handle> SelectEntities(ObservableCollection<Handle> objectCollection, bool e = false)
        {
            // Collects the result: handles the user picked come first, then any handles from
            // objectCollection that were not picked. For example, passing {A,B} and picking {B,C}
            // returns {B,C,A}.
            var acceptedHandles = new ObservableCollection<Handle>();
            using (var transaction = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = AcadApp.DocumentManager.MdiActiveDocument.Database;
                var ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;

                // Handles are converted to ObjectIds once and stored, so the unhighlight loop
                // below clears exactly the objects this loop highlights.
                var objectIdsOfFeaturelines = new List<ObjectId>();
                foreach (var handle in objectCollection)
                {
                    var obId = db.GetObjectId(false, handle, 0);
                    objectIdsOfFeaturelines.Add(obId);
                }

                foreach (var objId in objectIdsOfFeaturelines)
                {
                    // Only feature lines and lightweight polylines are highlighted; handles of
                    // other classes get no highlight but are still merged into the result at the
                    // end.
                    if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                    {
                        // The as-cast plus null check means an id that opens as something other
                        // than an Entity is skipped rather than throwing.
                        using (var entity = transaction.GetObject(objId, OpenMode.ForRead) as Entity)
                        {
                            if (entity != null)
                            {
                                entity.Highlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var polyline = transaction.GetObject(objId, OpenMode.ForRead) as Polyline)
                        {
                            if (polyline != null)
                            {
                                polyline.Highlight();
                            }
                        }
                    }
                }

                #region Selection

                // SelectImplied returns Error when there is no pickfirst set, and only then does
                // the user get a prompt. A pickfirst set is used as-is, without the type filter.
                var result = ed.SelectImplied();
                if (result.Status == PromptStatus.Error)
                {
                    var entityOptions = new PromptSelectionOptions
                    {
                        MessageForAdding = Strings.GenericSelectionMessage
                    };

                    // The flag picks the selection filter: false limits the prompt to feature
                    // lines, true limits it to polylines, so the e argument must match the kind of
                    // handles passed in.
                    if (!e)
                    {
                        result = ed.GetSelection(entityOptions, GetFeatureLineFilter(typeof(FeatureLine)));
                    }
                    else
                    {
                        result = ed.GetSelection(entityOptions, GetFeatureLineFilter(typeof(Polyline)));
                    }
                }
                else
                {
                    // A pickfirst set that was used is cleared here, so the same objects are not
                    // picked up again by the next command that checks for an implied selection.
                    ed.SetImpliedSelection(new ObjectId[0]);
                }

                #endregion

                // On Cancel or any status other than OK, no picked handles are added, and the
                // method returns only the handles that were passed in.
                if (result.Status == PromptStatus.OK)
                {
                    try
                    {
                        // The class test below is what limits an unfiltered pickfirst set to
                        // feature lines and polylines; picked objects of any other class are
                        // dropped. GetObject here runs in the transaction opened above.
                        foreach (var id in result.Value.GetObjectIds())
                        {
                            if(id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                            {
                                using (var fLine = id.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    acceptedHandles.Add(fLine.Handle);
                                }
                            }
                            else if(id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                            {
                                using (var polyline = id.GetObject(OpenMode.ForRead) as Polyline)
                                {
                                    acceptedHandles.Add(polyline.Handle);
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        ((AddIn)Commands.GetActiveAddIn()).ExceptionHandler.Show(err, Strings.InvalidSelectionMessage, null);
                    }
                }

                // Adds the caller's handles back after the picked ones. Contains compares Handle
                // values, so a handle both passed in and picked appears only once.
                foreach (var handle in objectCollection)
                {
                    if (!acceptedHandles.Contains(handle))
                    {
                        acceptedHandles.Add(handle);
                    }
                }

                // Unhighlighting happens only after the prompt has returned, so the passed-in
                // objects stay highlighted while the user is picking.
                foreach (var objId in objectIdsOfFeaturelines)
                {
                    if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                    {
                        using (var entity = transaction.GetObject(objId, OpenMode.ForRead) as Entity)
                        {
                            if (entity != null)
                            {
                                entity.Unhighlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var polyline = transaction.GetObject(objId, OpenMode.ForRead) as Polyline)
                        {
                            if (polyline != null)
                            {
                                polyline.Unhighlight();
                            }
                        }
                    }
                }
                // Commit ends the transaction even though every object was opened ForRead.
                transaction.Commit();
            }
            return acceptedHandles;
        }

        #region FeatureLine Methods
        /// <summary>
        /// Method to get a collection of FeatureLines which will fit a set of filters
        /// </summary>
        public static ObservableCollection<Handle> GetFeatureLines(FilterSettingsWrapper filterSettings, Guid projectId, string reportPath = null, bool e = false)
        {
            // Handles of model-space feature lines that pass all filters, minus any handles
            // already in the report when reportPath is given.
            var filteredList = new ObservableCollection<Handle>();
            using (var transaction = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = AcadApp.DocumentManager.MdiActiveDocument.Database;

                using (var blocktable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var modelSpace = transaction.GetObject(blocktable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        // Testing ObjectClass on the id avoids opening every model-space object;
                        // only feature lines, or types derived from FeatureLine, pass.
                        var intialEntitiesCollection = modelSpace.Cast<ObjectId>().Where(objId => objId.ObjectClass
                            .IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))).ToList();

                        var initialObjectList = new List<FeatureLineObjectInfo>();
                        foreach (var featureline in intialEntitiesCollection)
                        {
                            // Every candidate is wrapped before any filtering, so the property
                            // values read by GetPropertyData come from these FeatureLineObjectInfo
                            // objects.
                            var objectInfo = new FeatureLineObjectInfo(featureline);
                            initialObjectList.Add(objectInfo);
                        }

                        foreach (var objInfo in initialObjectList)
                        {
                            var isAccepted = true;
                            // With e true, a sixth test on the feature line description is added
                            // to the five shared ones. Without it, the object description filter
                            // settings are ignored.
                            if (e == true)
                            {
                                // The tests are joined with &&, so an object is kept only when
                                // every ShouldInclude call returns true, and evaluation stops at
                                // the first false.
                                isAccepted =
                                    FeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerName),
                                        filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeyLayerDescription),
                                        filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeyFeatureLineName),
                                        filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeyFeatureLineStyle),
                                        filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeySite),
                                        filterSettings.Site.Include, filterSettings.Site.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeyFeatureLineDescription),
                                        filterSettings.ObjectDescription.Include, filterSettings.ObjectDescription.Exclude);

                            }
                            else
                            {
                                    // Same five tests as above, covering layer name, layer
                                    // description, name, style and site, without the description
                                    // test.
                                    isAccepted =
                                    FeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerName),
                                        filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeyLayerDescription),
                                        filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeyFeatureLineName),
                                        filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeyFeatureLineStyle),
                                        filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                                    FeatureLineObjectInfo.ShouldInclude(
                                        objInfo.GetPropertyData(Strings.FilterKeySite),
                                        filterSettings.Site.Include, filterSettings.Site.Exclude);
                            }
                            

                            if (isAccepted)
                            {
                                filteredList.Add(objInfo.Handle);
                            }
                        }

                        // A null reportPath skips report checking entirely, and the filtered list
                        // is returned as is.
                        if (reportPath != null)
                        {
                                // The loop runs from the last index down, so removing an item
                                // never shifts an index that has not been visited yet.
                                for (var i = filteredList.Count - 1; i >= 0; i--)
                                {
                                    var handle = filteredList[i];
                                    var obId = db.GetObjectId(false, handle, 0);
                                    // Each handle is looked up again in the database so IsInReport
                                    // can be given an ObjectId, together with the project id and
                                    // report path.
                                    if (IsInReport(reportPath, projectId, obId, default(ObjectId), false))
                                    {
                                        filteredList.Remove(handle);
                                    }
                                }
                        }
                    }
                }
            }
            // The transaction is disposed without Commit, which aborts it; nothing was changed, so
            // no work is lost.
            return filteredList;
        }

        #endregion

        #region Non FeatureLine Methods
        /// <summary>
        /// Method to get a collection of Non-FeatureLines which will fit a set of filters
        /// </summary>
        public static ObservableCollection<Handle> GetNonFeatureLines(FilterSettingsWrapper filterSettings)
        {
            // Feature lines are included here too, tested on five filters. Alignment lines,
            // lightweight polylines and 3D polylines follow, tested only on layer name and layer
            // description.
            var filteredList = new ObservableCollection<Handle>();
            using (var transaction = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = AcadApp.DocumentManager.MdiActiveDocument.Database;
                using (var blocktable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var modelSpace = transaction.GetObject(blocktable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        var intialEntitiesCollection = modelSpace.Cast<ObjectId>().Where(objId => objId.ObjectClass
                            .IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))).ToList();

                        var initialObjectList = new List<FeatureLineObjectInfo>();
                        foreach (var featureline in intialEntitiesCollection)
                        {
                            var objectInfo = new FeatureLineObjectInfo(featureline);
                            initialObjectList.Add(objectInfo);
                        }

                        foreach (var objInfo in initialObjectList)
                        {
                            // Same five-test chain as GetFeatureLines with e false; there is no
                            // object-description test and no report pruning in this method.
                            var isAccepted = FeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerName), filterSettings.Layer.Include, filterSettings.Layer.Exclude) && FeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerDescription), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) && FeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyFeatureLineName), filterSettings.Name.Include, filterSettings.Name.Exclude) && FeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyFeatureLineStyle), filterSettings.Style.Include, filterSettings.Style.Exclude) && FeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeySite), filterSettings.Site.Include, filterSettings.Site.Exclude);
                            if (isAccepted)
                            {
                                filteredList.Add(objInfo.Handle);
                            }
                        }


                        // Each of the three class lists below uses its own IsDerivedFrom test.
                        // Polyline and Polyline3d are separate classes, so no object lands in two
                        // lists.
                        var blockIntialEntitiesCollection = modelSpace.Cast<ObjectId>().Where(objId => objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(AlignmentLine)))).ToList();
                        var blockInitialObjectList = new List<NonFeatureLineObjectInfo>();
                        foreach (var alignmentLine in blockIntialEntitiesCollection)
                        {
                            var objectInfo = new NonFeatureLineObjectInfo(alignmentLine);
                            blockInitialObjectList.Add(objectInfo);
                        }

                        // Polyline is the lightweight polyline class; old-style Polyline2d
                        // entities do not derive from it and are not collected.
                        var plineIntialEntitiesCollection = modelSpace.Cast<ObjectId>().Where(objId => objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))).ToList();
                        var plineInitialObjectList = new List<NonFeatureLineObjectInfo>();
                        foreach (var pLine in plineIntialEntitiesCollection)
                        {
                            var objectInfo = new NonFeatureLineObjectInfo(pLine);
                            plineInitialObjectList.Add(objectInfo);
                        }

                        var mlineIntialEntitiesCollection = modelSpace.Cast<ObjectId>().Where(objId => objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d)))).ToList();
                        var mlineInitialObjectList = new List<NonFeatureLineObjectInfo>();
                        foreach (var mLine in mlineIntialEntitiesCollection)
                        {
                            var objectInfo = new NonFeatureLineObjectInfo(mLine);
                            mlineInitialObjectList.Add(objectInfo);
                        }


                        // Concat order fixes the output order. After the feature lines come
                        // alignment lines, then polylines, then 3D polylines.
                        var nonFLInitialObjCollection = blockInitialObjectList.Concat(plineInitialObjectList).Concat(mlineInitialObjectList);
                        foreach (var objInfo in nonFLInitialObjCollection)
                        {
                            // Only the layer filters apply to these objects; name, style and site
                            // settings have no effect on them.
                            var isAccepted = NonFeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerName), filterSettings.Layer.Include, filterSettings.Layer.Exclude) && NonFeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerDescription), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude);
                            if (isAccepted)
                            {
                                filteredList.Add(objInfo.Handle);
                            }
                        }
                    }
                }
            }
            return filteredList;
        }

        /// <summary>
        /// Method to get a collection of Non-FeatureLines which will fit a set of filters
        /// </summary>
        public static ObservableCollection<Handle> GetNonFeatureLinesTask7(FilterSettingsWrapper filterSettings, Guid projectId, string reportPath = null)
        {
            // Looks only at lightweight polylines, filters them by layer name and layer
            // description, and can prune handles already in the report.
            var filteredList = new ObservableCollection<Handle>();
            using (var transaction = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = AcadApp.DocumentManager.MdiActiveDocument.Database;
                using (var blocktable = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var modelSpace = transaction.GetObject(blocktable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        var plineIntialEntitiesCollection = modelSpace.Cast<ObjectId>().Where(objId => objId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))).ToList();
                        var plineInitialObjectList = new List<NonFeatureLineObjectInfo>();
                        foreach (var pLine in plineIntialEntitiesCollection)
                        {
                            var objectInfo = new NonFeatureLineObjectInfo(pLine);
                            plineInitialObjectList.Add(objectInfo);
                        }

                        foreach (var objInfo in plineInitialObjectList)
                        {
                            var isAccepted = NonFeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerName), filterSettings.Layer.Include, filterSettings.Layer.Exclude) && NonFeatureLineObjectInfo.ShouldInclude(objInfo.GetPropertyData(Strings.FilterKeyLayerDescription), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude);
                            if (isAccepted)
                            {
                                filteredList.Add(objInfo.Handle);
                            }
                        }

                        // Same backward pruning loop as in GetFeatureLines, using the same
                        // IsInReport arguments.
                        if (reportPath != null)
                        {
                            for (var i = filteredList.Count - 1; i >= 0; i--)
                            {
                                var handle = filteredList[i];
                                var obId = db.GetObjectId(false, handle, 0);
                                if (IsInReport(reportPath, projectId, obId, default(ObjectId), false))
                                {
                                    filteredList.Remove(handle);
                                }
                            }
                        }
                    }
                }
            }
            return filteredList;
        }

        #endregion

        #region Manage Collection Method
        /// <summary>
        /// Method to remove the handles for items in the report
        /// </summary>
        public static void CheckAndRemoveReportedIds(ObservableCollection<Handle> acceptedFLindies, string reportPath, Guid projectId)
        {
            // Changes the caller's collection in place rather than returning a new one; each
            // Remove raises CollectionChanged on the ObservableCollection.
            var db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            // Iterating from the end keeps indices valid while items are removed, for example with
            // 3 items, i runs 2, 1, 0.
            for (var i = acceptedFLindies.Count - 1; i >= 0; i--)
            {
                var handle = acceptedFLindies[i];
                var obId = db.GetObjectId(false, handle, 0);

                // Remove(handle) takes out the first equal handle, which is the one at index i
                // only when the collection holds no duplicates.
                if (IsInReport(reportPath, projectId, obId, default(ObjectId), false))
                {
                    acceptedFLindies.Remove(handle);
                }
            }
        }

        #endregion
    }
}
