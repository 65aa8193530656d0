/*
 * Builds lists of drawing-object handles for grading. One method lets the user pick feature lines
 * or polylines and merges the pick with an earlier set, highlighting that set while the prompt is
 * open. The other three scan model space and keep objects whose property values pass
 * include/exclude filter pairs joined with AND, so an object must pass every pair. Each method
 * opens its own transaction on the active document's database and returns a new
 * ObservableCollection<Handle>. Two of the scanning methods can also drop handles for which
 * ShowErrorConfigProductLines returns true for a product line and configuration.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using App = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using AcColor = Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Civ3D = Autodesk.Civil.ApplicationServices;
using Autodesk.Aec.Arch.DatabaseServices;
using Autodesk.Aec.PropertyData;
using Autodesk.Civil.DatabaseServices;
using Common = TELBEZO.CIM.AutoGrader.AutoGraderCommon;
using Utils = TELBEZO.CIM.AppLicensing.Util;
using TELBEZO.Util.UserControls;
using System.Windows.Controls;
using TELBEZO.Util;
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.Defaults;
using TELBEZO.CIM.License;
using TELBEZO.CIM.AclErrorHandling;
using System.Windows;
using System.Collections.ObjectModel;

#region Additional Project Namespaces

using TELBEZO.Analytics;
using TELBEZO.Products.Data.AFLMPDB;
using System.Security.Cryptography;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.AppLicensing;

using Aec = Autodesk.Aec.ApplicationServices;
using System.Windows.Media;
using TELBEZO.CIM.SearchLibrary.LibrarySearchEngine;

#endregion

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        // Methods 
        [MethodImpl(MethodImplOptions.NoInlining)] public static ObservableCollection<Handle> SelectGradingObjects(ObservableCollection<Handle> existingHandles, Boolean selectPolylines = false) {
            // Newly picked handles go in first, then any earlier handles that were not picked
            // again.
            ObservableCollection<Handle> selectedHandles = new ObservableCollection<Handle>();
            using (Transaction tr = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
                Database db = App.DocumentManager.MdiActiveDocument.Database;
                Editor ed = App.DocumentManager.MdiActiveDocument.Editor;
                // Holds only the earlier handles that still resolve to live objects, so the
                // highlight and unhighlight passes open the same set.
                List<ObjectId> existingIds = new List<ObjectId>();
                // A handle with no object in this drawing, or whose object was erased, adds no
                // ObjectId here, so it is skipped when highlighting.
                foreach (Autodesk.AutoCAD.DatabaseServices.Handle handle in existingHandles) {
                    ObjectId existingId;
                    try {
                        existingId = db.GetObjectId(false, handle, 0);
                    } catch (Autodesk.AutoCAD.Runtime.Exception) {
                        continue;
                    }
                    if (existingId.IsValid && !existingId.IsErased) {
                        existingIds.Add(existingId);
                    }
                }
                // Highlights the earlier set so the user can see it while choosing. A feature line
                // is opened as an Autodesk.Aec.DatabaseServices.Entity, and if the as-cast yields
                // null it is left unhighlighted.
                foreach (ObjectId existingId in existingIds) {
                    if (existingId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine)))) {
                        using (Autodesk.Aec.DatabaseServices.Entity entity = tr.GetObject(existingId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity) {
                            if (entity != null) {
                                entity.Highlight();
                            }
                        }
                    } else if (existingId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline)))) {
                        using (Polyline polyline = tr.GetObject(existingId, OpenMode.ForRead) as Polyline) {
                            if (polyline != null) {
                                polyline.Highlight();
                            }
                        }
                    }
                }
                // SelectImplied returns the pick-first set. Its status is Error when nothing was
                // selected before the command, and only then is the user prompted.
                PromptSelectionResult selectionResult = ed.SelectImplied();
                if (selectionResult.Status == PromptStatus.Error) {
                    PromptSelectionOptions selectionOptions = new PromptSelectionOptions();
                    selectionOptions.MessageForAdding = StringLib.LanguageUtil.GetString(1062);
                    SelectionFilter filter;
                    // The prompt filter allows one type, either feature lines or polylines, chosen
                    // by selectPolylines.
                    if (!selectPolylines) {
                        filter = BuildSelectionFilter(new Type[] { typeof(FeatureLine) });
                    } else {
                        filter = BuildSelectionFilter(new Type[] { typeof(Polyline) });
                    }
                    selectionResult = ed.GetSelection(selectionOptions, filter);
                } else {
                    // A pick-first set is used as the selection, then cleared by setting an empty
                    // implied selection so it does not carry over.
                    ObjectId[] emptySelection = new ObjectId[] {  };
                    ed.SetImpliedSelection(emptySelection);
                }
                // On cancel or any other non-OK status no new handles are added, but the earlier
                // handles are still merged in below.
                if (selectionResult.Status == PromptStatus.OK) {
                    try {
                        // A pick-first set is not type-filtered, so objects that are neither
                        // feature lines nor polylines are skipped here. Either type is kept
                        // whatever selectPolylines is. GetObject without a transaction argument
                        // uses the top transaction opened above.
                        foreach (ObjectId selectedId in selectionResult.Value.GetObjectIds()) {
                            if (selectedId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine)))) {
                                using (FeatureLine featureLine = selectedId.GetObject(OpenMode.ForRead) as FeatureLine) {
                                    selectedHandles.Add(featureLine.Handle);
                                }
                            } else if (selectedId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline)))) {
                                using (Polyline polyline = selectedId.GetObject(OpenMode.ForRead) as Polyline) {
                                    selectedHandles.Add(polyline.Handle);
                                }
                            }
                        }
                    } catch (System.Exception ex) {
                        // Any exception ends the loop. Handles added before the failure stay in
                        // the result.
                        Common.ShowException(ex, StringLib.LanguageUtil.GetString(1110));
                    }
                }
                // Merges without duplicates. For example, earlier {A, B} and picked {B, C} give
                // {B, C, A}. Earlier handles that no longer resolve are still carried over,
                // because this loop reads existingHandles rather than existingIds.
                foreach (Autodesk.AutoCAD.DatabaseServices.Handle handle in existingHandles) {
                    if (!selectedHandles.Contains(handle)) {
                        selectedHandles.Add(handle);
                    }
                }
                // Reverses the highlighting done before the prompt, using the same resolved ids.
                foreach (ObjectId existingId in existingIds) {
                    if (existingId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine)))) {
                        using (Autodesk.Aec.DatabaseServices.Entity entity = tr.GetObject(existingId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity) {
                            if (entity != null) {
                                entity.Unhighlight();
                            }
                        }
                    } else if (existingId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline)))) {
                        using (Polyline polyline = tr.GetObject(existingId, OpenMode.ForRead) as Polyline) {
                            if (polyline != null) {
                                polyline.Unhighlight();
                            }
                        }
                    }
                }
            }
            // If nothing new was picked, the result holds just the earlier handles.
            return selectedHandles;
        }

        /// <summary>
        /// Scans model space for feature lines that pass five filter pairs: layer, layer
        /// description, name, style and site. A sixth pair on object description is added when
        /// useObjectDescription is true. When productLine is given, the product-line check then
        /// prunes the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ObservableCollection<Handle> GetFilteredFeatureLines(FilterOptionSettingsWrapper filter, Guid configurationId, String productLine = null, Boolean useObjectDescription = false) {
            ObservableCollection<Handle> handles = new ObservableCollection<Handle>();
            using (Transaction tr = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
                Database db = App.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable blockTable = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable) {
                    using (BlockTableRecord modelSpace = tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord) {
                        // IsDerivedFrom on the runtime class keeps FeatureLine and any subclass
                        // without opening each entity.
                        List<ObjectId> featureLineIds = modelSpace.Cast<ObjectId>().Where(tt => tt.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine)))).ToList();
                        List<FeatureLineObjectInfo> featureLineInfos = new List<FeatureLineObjectInfo>();
                        foreach (ObjectId featureLineId in featureLineIds) {
                            // Each FeatureLineObjectInfo is built from an id and later queried by
                            // property key through GetPropertyData.
                            FeatureLineObjectInfo featureLineInfo = new FeatureLineObjectInfo(featureLineId);
                            featureLineInfos.Add(featureLineInfo);
                        }
                        foreach (FeatureLineObjectInfo info in featureLineInfos) {
                            Boolean include = false;
                            if (useObjectDescription) {
                                // The && operators short-circuit, so once a check fails the
                                // remaining properties of that object are not read.
                                include = (FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER"), filter.IncludeLayer, filter.ExcludeLayer) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER_DESCRIPTION"), filter.IncludeLayerDescription, filter.ExcludeLayerDescription) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("NAME"), filter.IncludeName, filter.ExcludeName) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("STYLE"), filter.IncludeStyle, filter.ExcludeStyle) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("SITE"), filter.IncludeSite, filter.ExcludeSite) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("OBJECT_DESCRIPTION"), filter.IncludeObjectDescription, filter.ExcludeObjectDescription));
                            } else {
                                // Same checks without the object-description pair.
                                include = (FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER"), filter.IncludeLayer, filter.ExcludeLayer) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER_DESCRIPTION"), filter.IncludeLayerDescription, filter.ExcludeLayerDescription) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("NAME"), filter.IncludeName, filter.ExcludeName) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("STYLE"), filter.IncludeStyle, filter.ExcludeStyle) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("SITE"), filter.IncludeSite, filter.ExcludeSite));
                            }
                            if (include) {
                                handles.Add(info.Handle);
                            }
                        }
                        // A null productLine skips the product-line check entirely.
                        if (productLine != null) {
                            // Iterates from the end so that removing an entry does not shift the
                            // entries still to be visited. For example, with 3 handles the indexes
                            // run 2, 1, 0.
                            for (Int32 index = handles.Count - 1; index >= 0; index--) {
                                Handle handle = handles[index];
                                // These handles come from the model-space scan in this same
                                // transaction, so each resolves to an id.
                                ObjectId id = db.GetObjectId(false, handle, 0);
                                // A true result removes the handle. Remove deletes the first equal
                                // entry, which is this one because the scan yields each handle
                                // once.
                                if (ShowErrorConfigProductLines(productLine, configurationId, id, default(ObjectId), false)) {
                                    handles.Remove(handle);
                                }
                            }
                        }
                    }
                }
            }
            return handles;
        }

        /// <summary>
        /// Collects candidate breaklines. Feature lines pass the same five filter pairs as
        /// GetFilteredFeatureLines. Polylines, lines and arcs are checked only against layer and
        /// layer description, since name, style and site are not consulted for them. No
        /// product-line pruning is done here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ObservableCollection<Handle> GetFilteredBreaklines(FilterOptionSettingsWrapper filter) {
            ObservableCollection<Handle> handles = new ObservableCollection<Handle>();
            using (Transaction tr = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
                Database db = App.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable blockTable = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable) {
                    using (BlockTableRecord modelSpace = tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord) {
                        // Feature line handles are added first, so they precede the other types in
                        // the result.
                        List<ObjectId> featureLineIds = modelSpace.Cast<ObjectId>().Where(tt => tt.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine)))).ToList();
                        List<FeatureLineObjectInfo> featureLineInfos = new List<FeatureLineObjectInfo>();
                        foreach (ObjectId featureLineId in featureLineIds) {
                            FeatureLineObjectInfo featureLineInfo = new FeatureLineObjectInfo(featureLineId);
                            featureLineInfos.Add(featureLineInfo);
                        }
                        foreach (FeatureLineObjectInfo info in featureLineInfos) {
                            if (FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER"), filter.IncludeLayer, filter.ExcludeLayer) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER_DESCRIPTION"), filter.IncludeLayerDescription, filter.ExcludeLayerDescription) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("NAME"), filter.IncludeName, filter.ExcludeName) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("STYLE"), filter.IncludeStyle, filter.ExcludeStyle) && FeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("SITE"), filter.IncludeSite, filter.ExcludeSite)) {
                                handles.Add(info.Handle);
                            }
                        }
                        // Matches the Polyline class and its subclasses only. Polyline2d and
                        // Polyline3d do not derive from it in the AutoCAD API and are not picked
                        // up.
                        List<ObjectId> polylineIds = modelSpace.Cast<ObjectId>().Where(tt => tt.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline)))).ToList();
                        List<NonFeatureLineObjectInfo> otherInfos = new List<NonFeatureLineObjectInfo>();
                        foreach (ObjectId polylineId in polylineIds) {
                            NonFeatureLineObjectInfo polylineInfo = new NonFeatureLineObjectInfo(polylineId);
                            otherInfos.Add(polylineInfo);
                        }
                        // Lines, then arcs, are appended to the same list after the polylines, so
                        // the result order is feature lines, polylines, lines, arcs.
                        foreach (ObjectId lineId in modelSpace.Cast<ObjectId>().Where(tt => tt.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Line)))).ToList()) {
                            NonFeatureLineObjectInfo lineInfo = new NonFeatureLineObjectInfo(lineId);
                            otherInfos.Add(lineInfo);
                        }
                        foreach (ObjectId arcId in modelSpace.Cast<ObjectId>().Where(tt => tt.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Arc)))).ToList()) {
                            NonFeatureLineObjectInfo arcInfo = new NonFeatureLineObjectInfo(arcId);
                            otherInfos.Add(arcInfo);
                        }
                        foreach (NonFeatureLineObjectInfo info in otherInfos) {
                            // The same filter pairs as in the feature-line loop above, through the
                            // NonFeatureLineObjectInfo version of ShouldInclude.
                            if (NonFeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER"), filter.IncludeLayer, filter.ExcludeLayer) && NonFeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER_DESCRIPTION"), filter.IncludeLayerDescription, filter.ExcludeLayerDescription)) {
                                handles.Add(info.Handle);
                            }
                        }
                    }
                }
            }
            return handles;
        }

        /// <summary>
        /// Collects model-space lines that pass the layer and layer-description filter pairs, then
        /// prunes them by product line in the same way as GetFilteredFeatureLines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ObservableCollection<Handle> GetFilteredLines(FilterOptionSettingsWrapper filter, Guid configurationId, String productLine = null) {
            ObservableCollection<Handle> handles = new ObservableCollection<Handle>();
            using (Transaction tr = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
                Database db = App.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable blockTable = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable) {
                    using (BlockTableRecord modelSpace = tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord) {
                        // Only Line entities and their subclasses are scanned. Polylines and arcs
                        // are not included here.
                        List<ObjectId> lineIds = modelSpace.Cast<ObjectId>().Where(tt => tt.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Line)))).ToList();
                        List<NonFeatureLineObjectInfo> lineInfos = new List<NonFeatureLineObjectInfo>();
                        foreach (ObjectId lineId in lineIds) {
                            NonFeatureLineObjectInfo lineInfo = new NonFeatureLineObjectInfo(lineId);
                            lineInfos.Add(lineInfo);
                        }
                        foreach (NonFeatureLineObjectInfo info in lineInfos) {
                            // Both checks must pass. Because of short-circuiting, the layer
                            // description is read only when the layer check passes.
                            if (NonFeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER"), filter.IncludeLayer, filter.ExcludeLayer) && NonFeatureLineObjectInfo.ShouldInclude(info.GetPropertyData("LAYER_DESCRIPTION"), filter.IncludeLayerDescription, filter.ExcludeLayerDescription)) {
                                handles.Add(info.Handle);
                            }
                        }
                        // Skipped when productLine is null, leaving the filtered list unchanged.
                        if (productLine != null) {
                            // Walks backwards so that removal does not skip the next entry.
                            for (Int32 index = handles.Count - 1; index >= 0; index--) {
                                Handle handle = handles[index];
                                ObjectId id = db.GetObjectId(false, handle, 0);
                                // Passes the same fixed arguments as GetFilteredFeatureLines. A
                                // true result removes the line's handle.
                                if (ShowErrorConfigProductLines(productLine, configurationId, id, default(ObjectId), false)) {
                                    handles.Remove(handle);
                                }
                            }
                        }
                    }
                }
            }
            // The returned list can be empty when no line passes the filters or all were pruned.
            return handles;
        }
    }
}
