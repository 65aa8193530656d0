/*
 * Decides whether a model element in a plan-like view is hidden behind detail components,
 * insulation lines or masking regions drawn in that same view. Evaluate runs a chain of checks
 * that can each end in NotApplicable, then gathers the curve loops of those detail elements as UV
 * points and hands them, with the crop region corners and camera direction, to ElementObscured.
 * ElementObscured both returns the verdict and writes a list of ids into a field, and
 * TryGetAutomationActions later passes that stored list to SelectElementsInProjectBrowser and
 * MoveViewportInDrawingSheetToFront, so it relies on Evaluate having run first. Fix changes
 * nothing in the model.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Helper class for evaluating and fixing the obscuration caused by 2D elements hosted on views.
    /// </summary>
    internal class ElementObscurationByDetailItemInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        /// <summary>
        /// Set only as the out argument of ElementObscured inside Evaluate, so it stays null until
        /// an Evaluate call reaches that step and keeps its old value when a later call ends in an
        /// earlier branch.
        /// </summary>
        private List<ElementId> notObscuringDetailElleIds;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ElementObscurationByDetailItemInvisibilityHelper(IAElement iaElement, IAView iaView)
            : base(iaElement, iaView)
        {
            // The title is fixed here and reused by the Title property and in the error message
            // text.
            _title = StringDecryptor.Decrypt(4532);
        }

        #region IInvisibilityHelper properties.

        string IInvisibilityHelper.Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _title; }
        }

        /// <summary>
        /// Reports false no matter which element or view this helper was built for.
        /// </summary>
        bool IInvisibilityHelper.IsApplicable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        bool IInvisibilityHelper.CanFix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Description and EvaluationMessage return the same decrypted text.
        /// </summary>
        string IInvisibilityHelper.Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return StringDecryptor.Decrypt(4630); }
        }

        string IInvisibilityHelper.FixDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Properties.Resources.ObscuredByDetailItem; }
        }

        string IInvisibilityHelper.EvaluationMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return StringDecryptor.Decrypt(4630); }
        }
        #endregion

        #region IInvisibilityHelper methods.

        [MethodImpl(MethodImplOptions.NoInlining)]
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Every branch below overwrites this default, so the initial Unknown is never returned
            // unchanged.
            VisibilityEvaluationResult visibilityState =
                VisibilityEvaluationResult.Unknown;

            // If the element or view is no longer valid.
            if (!_containerIAView.IsValid() || !_invisibleIAElement.IsValid())
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            else if (_containerIAView.ActualView is View3D ||
                _invisibleIAElement.GetCategoryType() == CategoryType.Annotation)
            {
                // 3D views and annotation-category elements are both excluded from this check.
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (_containerIAView.ActualView.DisplayStyle == DisplayStyle.Wireframe)
            {
                // Views drawn in wireframe display style are likewise reported NotApplicable.
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (_invisibleIAElement.ActualElement.ViewSpecific &&
                !_invisibleIAElement.ActualElement.OwnerViewId.Equals(_containerIAView.ActualView.Id))
            {
                // A view-specific element owned by a different view is not evaluated against this
                // view.
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                // Only these three categories count as possible covering elements; detail items of
                // any other category are ignored.
                ElementFilter elementFilters = new LogicalOrFilter(new List<ElementFilter>()
                {
                    new ElementCategoryFilter(BuiltInCategory.OST_DetailComponents),
                    new ElementCategoryFilter(BuiltInCategory.OST_InsulationLines),
                    new ElementCategoryFilter(BuiltInCategory.OST_MaskingRegion)
                }
                );

                List<ElementId> detailElementIdsInView = GetElementIdsInView(elementFilters);

                // An empty list means nothing can cover the element, which is why the else branch
                // reports Visible.
                if (detailElementIdsInView.Count > 0)
                {
                    // Without a bounding box the result stays Unknown instead of running the
                    // geometric test.
                    if (_invisibleIAElement.GetBoundingBox() == null)
                        visibilityState = VisibilityEvaluationResult.Unknown;
                    else
                    {
                        System.Collections.Generic.List<XYZ> cropRegionCorners = GetCropRegionCorners();
                        Dictionary<ElementId, List<List<UV>>> detailElementCurveLoopListPairs = new Dictionary<ElementId, List<List<UV>>>();

                        // Store detail element id and corresponding curve loops.
                        // Some elements may have an empty list of curves.
                        foreach (ElementId elementId in detailElementIdsInView)
                        {
                            List<List<UV>> curveLoops = GetCurveLoops(elementId, _containerIAView);

                            // Elements whose loop list is empty are left out, so ElementObscured
                            // only receives entries that have geometry.
                            if (curveLoops.Count > 0)
                                detailElementCurveLoopListPairs.Add(elementId, curveLoops);
                        }

                        // A true result means the element is covered; this is the only place where
                        // the id list field gets assigned.
                        if (!ElementObscured(detailElementCurveLoopListPairs,
                            cropRegionCorners,
                            _containerIAView.GetCameraViewDirection(),
                            out notObscuringDetailElleIds))
                        {
                            // An element that is not covered but requires a manual check is
                            // reported Unknown rather than Visible.
                            if (_invisibleIAElement.RequiresManualCheck())
                                visibilityState = VisibilityEvaluationResult.Unknown;
                            else
                                visibilityState = VisibilityEvaluationResult.Visible;
                        }
                        else
                            visibilityState = VisibilityEvaluationResult.Invisible;
                    }
                }
                else
                    visibilityState = VisibilityEvaluationResult.Visible;
            }
            
            return visibilityState;
        }

        /// <summary>
        /// Returns false, meaning no change to the model was made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.Fix()
        {
            // No applicable general automation
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> uiaActions)
        {
            // Stays null on both success and failure; the work is done through the two calls below
            // instead of returned actions.
            uiaActions = null;
            try
            {                
                // Select the results in the project browser
                SelectElementsInProjectBrowser(notObscuringDetailElleIds);
                
                // Both calls use the ids stored by the most recent Evaluate that reached
                // ElementObscured.
                MoveViewportInDrawingSheetToFront(notObscuringDetailElleIds);

                return true;

            }
            catch (Exception ex)
            {
                // Any exception is shown to the user and turned into a false result.
                Common.ShowError(ex, "Error building UI automation actions for the" + _title, null);
                return false;
            }
        }

        #endregion
    }
}
