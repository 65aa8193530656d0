/*
 * Copies a sheet, together with the drafting and legend views placed on it, into another document
 * and recreates its viewports so that their boxes and labels sit where they did on the source
 * sheet. Copy first walks the sheet depth-first and collects, for each view, its kept viewports,
 * the view-specific elements it hosts, and the types they use. CopyViews then copies the viewport
 * types and the views in that list order. Finally CreateViewports rebuilds the sheet's content and
 * viewports. The ViewAndDependents entries carry state between these steps, and CopyViews fills in
 * each TargetView. The target document needs an open Transaction, because each step uses a
 * SubTransaction.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.RET.BimAutomation.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.BimAutomation.Copiers
{
    internal static class SheetCopier
    {
        /// <summary>
        /// vportIdsToExclude holds viewport element ids as long values and may be null. The
        /// returned id is that of the copied sheet, which is the last entry of the reversed list.
        /// </summary>
        internal static ElementId Copy(ViewSheet sheet, Document targetDoc, List<long> vportIdsToExclude)
        {
            var sourceDoc = sheet.Document;

            var viewportTypeIds = new HashSet<ElementId>();
            // viewportTypeIds is filled as a side effect of this walk and is then consumed by
            // CopyViews.
            var viewsAndDependents = GetViewsAndDependentsToCopy(sheet, viewportTypeIds, vportIdsToExclude);
            CopyViews(sourceDoc, targetDoc, viewsAndDependents, viewportTypeIds);
            CreateViewports(sheet.Document, targetDoc, viewsAndDependents);
            var viewOrSheet = viewsAndDependents.LastOrDefault()?.TargetView as ViewSheet;
            return viewOrSheet.Id;
        }

        /// <summary>
        /// Only the last entry, the sheet, is processed here. Its hosted elements are copied first,
        /// and then each kept viewport is recreated against the target copy of its view.
        /// </summary>
        private static void CreateViewports(Document sourceDoc, Document targetDoc, List<ViewAndDependents> viewsAndDependents)
        {
            var options = GetCopyPasteOptions();

            var sheet = viewsAndDependents.LastOrDefault();

            if (sheet?.TargetView != null)
            {
                using (var sub = new SubTransaction(targetDoc))
                {
                    sub.Start();

                    if (sheet.HostedElementIds.Count > 0)
                    {
                        ElementTransformUtils.CopyElements(sheet.View, sheet.HostedElementIds, sheet.TargetView, Transform.Identity, options);
                    }

                    foreach (Viewport viewport in sheet.TransferableViewports)
                    {
                        // Every view behind a kept viewport was added to the list during the walk,
                        // so this lookup finds the entry whose TargetView is the copy.
                        var viewportView = viewsAndDependents.FirstOrDefault(v => v.View.Id.Equals(viewport.ViewId));

                        CopyViewport(options, sheet, viewport, viewportView);
                    }

                    sub.Commit();
                }
            }
        }

        /// <summary>
        /// Places a temporary detail curve in the target view that spans the label's width. It then
        /// deletes the view's other view-specific elements, creates the viewport at a center
        /// derived from that curve, and checks the new label against the source label. If they
        /// differ, it rebuilds the curve and the viewport once. Finally it re-copies the hosted
        /// elements and deletes the curve.
        /// </summary>
        private static Viewport CopyViewport(CopyPasteOptions options, ViewAndDependents sheet, Viewport viewport, ViewAndDependents viewportView)
        {
            var sourceDoc = sheet.View.Document;
            var targetDoc = sheet.TargetView.Document;

            // Tolerance for both the label width ratio and the label offset length before a second
            // placement is attempted.
            const double epsilon = 0.00001;

            // These parameter ids are left out when parameters are copied from the source
            // viewport.
            var skippedParameterIds = new HashSet<long>()
                                {
                                -1005112L,
                                -1005203L
                                };

            var skippedCategoryIds = GetCategoryIdsToSkip();

            DetailCurve detailCurve = null;
            var XYZCenter = viewport.GetBoxCenter();
            Viewport newViewport;
            try
            {
              
                var sourceBBoxUV = viewportView.View.Outline;
                var viewScale = viewportView.View.Scale;

                var outline = viewport.GetBoxOutline();
                // Half the difference between the viewport box width and the view outline width,
                // which is the margin on each side. For example, a box 0.52 wide around an outline
                // 0.50 wide gives 0.01.
                var oldViewportRatio = (outline.MaximumPoint.X - outline.MinimumPoint.X - sourceBBoxUV.Max.U + sourceBBoxUV.Min.U) / 2;
                var sourceViewportLabelOutline = viewport.GetLabelOutline();
                var sourceLabelOrigin = sourceViewportLabelOutline.MinimumPoint - outline.MinimumPoint;
                var sourceLabelLength = (sourceViewportLabelOutline.MaximumPoint.X - sourceViewportLabelOutline.MinimumPoint.X - 2 * oldViewportRatio) * viewScale;
                var normalized = sourceLabelOrigin.Multiply(viewScale);
                // The Z component is cancelled, so the line starts in the view plane at the
                // outline minimum plus the scaled label offset.
                var detailCurveOrigin = new XYZ(sourceBBoxUV.Min.U * viewScale, sourceBBoxUV.Min.V * viewScale, -normalized.Z).Add(normalized);
                var dcLine = Line.CreateBound(detailCurveOrigin, detailCurveOrigin.Add(XYZ.BasisX.Multiply(sourceLabelLength)));
                var outlineCenter = (sourceBBoxUV.Max + sourceBBoxUV.Min) / 2;
                // Shifts the source box center by the curve midpoint, brought back to sheet units,
                // minus the outline center, so the new viewport is placed relative to the curve.
                XYZCenter = viewport.GetBoxCenter() + dcLine.Evaluate(0.5, true)/viewScale - new XYZ(outlineCenter.U, outlineCenter.V, 0);
                
                detailCurve = targetDoc.Create.NewDetailCurve(viewportView.TargetView, dcLine);
                // Leaves the curve as the only remaining view-specific element in the target view,
                // apart from the skipped category.
                CleanView(viewportView.TargetView, detailCurve.Id, skippedCategoryIds);
                
            }
            catch
            {
                // When the curve cannot be built, the hosted elements are restored right away, and
                // detailCurve stays null so the adjustment below is skipped.
                if (viewportView.HostedElementIds.Count > 0)
                {
                    ElementTransformUtils.CopyElements(viewportView.View, viewportView.HostedElementIds, viewportView.TargetView, Transform.Identity, options);
                }
            }

            newViewport = CreateViewport(sourceDoc, targetDoc, sheet, viewport, viewportView, XYZCenter, skippedParameterIds);
            if (detailCurve != null)
            {
                try 
                {
                    var actualOutline = newViewport.GetLabelOutline();
                    var targetOutline = viewport.GetLabelOutline();
                    var dlCenter = viewport.GetLabelOutline().MinimumPoint - actualOutline.MinimumPoint;
                    // Source label width divided by new label width; for example, 0.12 over 0.10
                    // gives 1.2, and the curve is then lengthened by that factor.
                    var ratio = (targetOutline.MaximumPoint.X - targetOutline.MinimumPoint.X) / (actualOutline.MaximumPoint.X - actualOutline.MinimumPoint.X);
                    if (Math.Abs(ratio - 1) > epsilon || dlCenter.GetLength() > epsilon)
                    {
                        var viewScale = viewportView.TargetView.Scale;
                        var start = detailCurve.GeometryCurve.GetEndPoint(0);
                        var length = detailCurve.GeometryCurve.Length;
                        var newStart = start + dlCenter.Multiply(viewScale);
                        length *= ratio;
                        var newCurve = Line.CreateBound(newStart, newStart.Add(XYZ.BasisX.Multiply(length)));
                        // The first viewport is removed before a new one is made on the corrected
                        // curve. The CleanView call below also deletes the previous curve, because
                        // only the new curve's id is spared.
                        targetDoc.Delete(newViewport.Id);
                        detailCurve = targetDoc.Create.NewDetailCurve(viewportView.TargetView, newCurve);
                        CleanView(viewportView.TargetView, detailCurve.Id, skippedCategoryIds);

                        //UI/Revit seems to be behaving in an unexpected way making it difficult to correctly position the label where it was in the source sheet. 
                        // The following workaround helps to position the label in the target sheet 
                        var viewOutline = viewportView.View.Outline;
                        var vCenter = (viewOutline.Max + viewOutline.Min) / 2;
                        var xyzCenter = viewport.GetBoxCenter() + newCurve.Evaluate(0.5, true) / viewScale - new XYZ(vCenter.U, vCenter.V, 0);
                        newViewport = CreateViewport(sourceDoc, targetDoc, sheet, viewport, viewportView, xyzCenter, skippedParameterIds);
                    }
                   
                }
                catch (Exception)
                {
                    // There are edge cases where we can't position the label correctly. In these cases, we will just create a viewport in a default position.
                    if (!newViewport.IsValidObject)
                    {
                        // Recreates the viewport at the fallback center only when the retry failed
                        // after the first viewport had already been deleted.
                        newViewport = CreateViewport(sourceDoc, targetDoc, sheet, viewport, viewportView, XYZCenter, skippedParameterIds);
                    }
                }
                finally
                {
                    // Clean up.
                    if (viewportView.HostedElementIds.Count > 0)
                    {
                        // Restores the view-specific content that CleanView removed, and does so
                        // whether or not the adjustment succeeded.
                        ElementTransformUtils.CopyElements(viewportView.View, viewportView.HostedElementIds, viewportView.TargetView, Transform.Identity, options);
                    }
                    // detailCurve refers to the newest curve here; an earlier one was already
                    // removed by CleanView.
                    targetDoc.Delete(detailCurve.Id);
                }
            }

            return newViewport;
        }
        /// <summary>
        /// Elements in this category are never deleted by CleanView and never collected as hosted
        /// elements.
        /// </summary>
        private static HashSet<long> GetCategoryIdsToSkip()
        {
            return new HashSet<long>
                {
                    -2000278L
                };
        }

        /// <summary>
        /// For each writable target parameter, it takes the first source parameter with a value, a
        /// matching name (ignoring case) and the same storage type, and that is not skipped. A
        /// failed Set is ignored, and the next same-named candidate is tried; after the first
        /// success the inner loop stops.
        /// </summary>
        private static void MatchParameters(Viewport viewport, Viewport targetViewport, HashSet<long> parameterIdsToSkip)
        {
            foreach (Parameter targetParameter in targetViewport.Parameters)
            {
                if (!targetParameter.IsReadOnly)
                {
                    foreach (Parameter param in viewport.Parameters)
                    {
                        var id = param.Id.ToLong();
                        if (param.HasValue
                            && !parameterIdsToSkip.Contains(id)
                            && string.Equals(param.Definition.Name, targetParameter.Definition.Name, StringComparison.InvariantCultureIgnoreCase)
                            && param.StorageType == targetParameter.StorageType)
                        {
                            try
                            {
                                switch (param.StorageType)
                                {
                                    case StorageType.Double:
                                        targetParameter.Set(param.AsDouble());
                                        break;
                                    case StorageType.Integer:
                                        targetParameter.Set(param.AsInteger());
                                        break;
                                    case StorageType.String:
                                        targetParameter.Set(param.AsString());
                                        break;
                                    default:
                                        // Storage types other than Double, Integer and String,
                                        // such as ElementId, are transferred through their display
                                        // string.
                                        targetParameter.SetValueString(param.AsValueString());
                                        break;
                                }

                                break;
                            }
                            catch
                            {
                                // ignored
                            }
                        }
                    }
                }
            }
        }

        private static void CleanView(View targetView, ElementId idToSkip, HashSet<long> categoryIdsToSkip)
        {
            // Deletes every view-specific element that has a category outside the skip set, except
            // idToSkip.
            var idsToDelete = GetViewElements(targetView).Where(e => IsValidViewSpecificElement(e, categoryIdsToSkip)).
                                                          Select(e => e.Id).
                                                          Where(id => !id.Equals(idToSkip)).ToList();
            targetView.Document.Delete(idsToDelete);
        }

        private static bool IsValidViewSpecificElement(Element e, HashSet<long> categoryIdsToOmit)
        {
            return e.ViewSpecific && e.Category != null && !categoryIdsToOmit.Contains(e.Category.Id.ToLong());
        }

        private static void RemoveViewports(View sheet)
        {
            // Deletes every viewport instance placed on the given sheet or view.
            sheet.Document.Delete(GetViewElements(sheet).OfClass(typeof(Viewport)).WhereElementIsNotElementType().ToElementIds());
        }

        private static Viewport CreateViewport(Document sourceDoc, Document targetDoc, ViewAndDependents sheet, Viewport sourceViewport,
                                                    ViewAndDependents viewportView, XYZ boxCenter, HashSet<long> parameterIdsToSkipMatching)
        {
            // The type is matched by name, because type ids differ between the two documents.
            var sourceTypeName = sourceDoc.GetElement(sourceViewport.GetTypeId()).Name;
            // Created at the origin, then given the type, rotation and center below.
            var viewport = Viewport.Create(targetDoc, sheet.TargetView.Id, viewportView.TargetView.Id, XYZ.Zero);
            foreach (var id in viewport.GetValidTypes())
            {
                var type = targetDoc.GetElement(id) as ElementType;
                // The comparison is case-sensitive and takes the first match; if none matches, the
                // viewport keeps its default type.
                if (type != null && string.Equals(type.Name, sourceTypeName))
                {
                    viewport.ChangeTypeId(id);
                    break;
                }
            }

            viewport.Rotation = sourceViewport.Rotation;
            viewport.SetBoxCenter(boxCenter);
            MatchParameters(sourceViewport, viewport, parameterIdsToSkipMatching);

            return viewport;
        }
        
        /// <summary>
        /// Copies the viewport types first, and then each view in list order into the target
        /// document inside one SubTransaction. The source-document transaction is always rolled
        /// back, which undoes the viewport removal made there.
        /// </summary>
        private static void CopyViews(Document sourceDoc, Document targetDoc, List<ViewAndDependents> viewsAndDependents, HashSet<ElementId> viewportTypeIds)
        {
            var options = GetCopyPasteOptions();

            using (var fakeDocTransaction = new Transaction(sourceDoc))
            {
                fakeDocTransaction.Start("Fake");

                using (var targetDocTransaction = new SubTransaction(targetDoc))
                {
                    targetDocTransaction.Start();
                    if (viewportTypeIds.Count > 0)
                    {
                        // First copy Viewport types
                        ElementTransformUtils.CopyElements(sourceDoc, viewportTypeIds, targetDoc, Transform.Identity, options);
                    }
                    
                    // Now copy view/sheet
                    foreach (var viewAndDependents in viewsAndDependents)
                    {             
                        RemoveViewports(viewAndDependents.View); // Remove all the viewports so we can create the sheets without error.

                        // We pass in the document to get a new ElementId. Only in this case, the view/sheet gets copied.
                        var copiedViewIds = ElementTransformUtils.CopyElements(sourceDoc, new List<ElementId> { viewAndDependents.View.Id }, targetDoc, Transform.Identity, options);
                        // Stays null if the copy returns no element that is a View.
                        viewAndDependents.TargetView = null;
                        foreach (var elementId in copiedViewIds)
                        {
                            var view = targetDoc.GetElement(elementId) as View;
                            if (view != null)
                            {
                                viewAndDependents.TargetView = view;
                                break;
                            }
                        }
                    }
                    targetDocTransaction.Commit();
                }

                fakeDocTransaction.RollBack();
            }
        }

        private static CopyPasteOptions GetCopyPasteOptions()
        {
            var options = new CopyPasteOptions();
            options.SetDuplicateTypeNamesHandler(new DuplicateTypeNamesHandler());
            return options;
        }

        /// <summary>
        /// Depth-first walk from the sheet. Each view popped from the stack becomes one entry, and
        /// the list is reversed at the end, so the sheet comes last and nested views come before
        /// it. visitedViewIds keeps a view from being added twice.
        /// </summary>
        private static List<ViewAndDependents> GetViewsAndDependentsToCopy(ViewSheet selectedSheet, HashSet<ElementId> viewportTypeIds, List<long> vportIdsToExclude)
        {
            var viewAndDependentsList = new List<ViewAndDependents>();

            var currentDoc = selectedSheet.Document;

            var visitedViewIds = new HashSet<ElementId>();

            var viewStack = new Stack<View>();

            var skippedCategoryIds = GetCategoryIdsToSkip();

            // push initial view to stack
            visitedViewIds.Add(selectedSheet.Id);
            viewStack.Push(selectedSheet);

            viewAndDependentsList = new List<ViewAndDependents>();
            // pop a view from stack
            while (viewStack.Count > 0)
            {
                var visitedView = viewStack.Pop();

                var viewports = new List<Viewport>();

                var hostedElementIds = new HashSet<ElementId>();

                // Elements referenced by a hosted element, and the types they use, are added back
                // onto this queue, so dependencies are collected transitively.
                var viewElementQueue = new Queue<Element>(GetViewElements(visitedView));
                while (viewElementQueue.Count > 0)
                {
                    var viewElement = viewElementQueue.Dequeue();

                    var viewport = viewElement as Viewport;

                    if (viewport != null)
                    {
                        if (vportIdsToExclude != null && vportIdsToExclude.Contains(viewElement.Id.ToLong()))
                        {
                            continue;
                        }

                        var typeId = viewport.GetTypeId();
                        // The type is recorded even when the viewport's view is not kept below.
                        viewportTypeIds.Add(typeId);

                        var viewportView = currentDoc.GetElement(viewport.ViewId) as View;

                        // Only viewports showing drafting or legend views are transferred;
                        // viewports of other views are dropped.
                        if (viewportView != null && (viewportView is ViewDrafting || viewportView.ViewType == ViewType.Legend))
                        {
                            if (visitedViewIds.Add(viewport.ViewId))
                            {
                                // the dependent viewport view hasn't been previously added
                                viewStack.Push(viewportView); // add it so it can be copied later
                            }

                            var typeElement = currentDoc.GetElement(typeId);
                            if (typeElement != null)
                            {
                                viewElementQueue.Enqueue(typeElement);
                            }

                            viewports.Add(viewport);
                        }
                    }
                    else
                    {
                        var dependentView = viewElement as View;
                        if (dependentView != null)
                        {
                            if (visitedViewIds.Add(dependentView.Id))
                            {
                                viewStack.Push(dependentView);
                            }
                        }
                        else
                        {
                            if (IsValidViewSpecificElement(viewElement, skippedCategoryIds))
                            {
                                // Add returns false for an element that was already seen, which
                                // stops reference cycles from looping forever.
                                if (hostedElementIds.Add(viewElement.Id)) {
                                    foreach (Parameter param in viewElement.Parameters)
                                    {
                                        if (param.StorageType == StorageType.ElementId
                                            && param.HasValue)
                                        {
                                            var paramElement = currentDoc.GetElement(param.AsElementId());
                                            if (paramElement != null)
                                            {
                                                viewElementQueue.Enqueue(paramElement);
                                            }
                                        }
                                    }

                                    var type = currentDoc.GetElement(viewElement.GetTypeId());
                                    if (type != null)
                                    {
                                        viewElementQueue.Enqueue(type);
                                    }
                                }
                            }
                        }
                    }
                }
                viewAndDependentsList.Add(new ViewAndDependents
                {
                    View = visitedView,
                    TransferableViewports = viewports,
                    HostedElementIds = hostedElementIds
                });
            }

            // Reversal puts views found later ahead of the views that contain them, with the
            // starting sheet last.
            viewAndDependentsList.Reverse();
            return viewAndDependentsList;
        }

        private static void MatchOutlines(Outline sourceOutline, Outline targetOutline)
        {
            targetOutline.MaximumPoint = sourceOutline.MaximumPoint;
            targetOutline.MinimumPoint = sourceOutline.MinimumPoint;
            try
            {
                var newScale = sourceOutline.GetDiagonalLength() / targetOutline.GetDiagonalLength();
                if (targetOutline.IsScaleValid(newScale))
                {
                    targetOutline.Scale(newScale);
                }
            }
            catch { }
        }

        /// <summary>
        /// Collects the instance elements visible in the view, excluding element types. Each call
        /// returns a new collector.
        /// </summary>
        private static FilteredElementCollector GetViewElements(View view)
        {
            var collector = new FilteredElementCollector(view.Document, view.Id);
            return collector.WhereElementIsNotElementType();
        }

    }

    /// <summary>
    /// Working record for one view being copied. View is the source, TargetView is its copy once
    /// CopyViews has run, TransferableViewports holds only the kept drafting and legend viewports,
    /// and HostedElementIds holds the collected view-specific elements.
    /// </summary>
    internal class ViewAndDependents
    {
        internal View View;
        internal HashSet<ElementId> HostedElementIds;
        internal View TargetView;
        internal List<Viewport> TransferableViewports;
    }

}
