/*
 * Decides whether an element in a non-3D, non-wireframe view is covered by annotation elements
 * drawn in that view. Evaluate first rules out the cases where the check does not apply. It then
 * builds one OR filter over annotation categories, gathers the matching annotations in the view,
 * and compares each annotation's UV outline with the element's bounding-box corners under the
 * view's inverse transform. The ids of the overlapping annotations are kept in a field, so
 * TryGetAutomationActions must run after Evaluate to select those annotations and open their
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Autodesk.Revit.DB;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Helper class along with the interface below help determine the invisibility state of an element
    /// This helper determines the invisibility state if the element is partially or fully obscured by annotation
    /// </summary>
    internal class ElementObscurationByAnnotationInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        #region Private Fields
        /// <summary>
        /// Ids of the annotations that the last Evaluate call found overlapping the element. They
        /// are filled through the out argument of HelperMethodDoPolygonsOverlap and read by
        /// TryGetAutomationActions, and stay unset until Evaluate reaches the overlap test.
        /// </summary>
        private List<ElementId> _applicableAnnotationIds;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">Element</param>
        /// <param name="view">View</param>
        internal ElementObscurationByAnnotationInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            Trace.WriteLine(Utilities.DEBUG_METHOD_SIGNATURE);

            // The title is kept in the shared base field so that Title and the error text in
            // TryGetAutomationActions both use it.
            _title = Resources.ElementObscuredByAnnotation;
        }
        #endregion Constructor
        #region Properties
        string IInvisibilityHelper.Title => _title;

        bool IInvisibilityHelper.IsApplicable => false;

        bool IInvisibilityHelper.CanFix => true;

        string IInvisibilityHelper.Description => $"Objects should be visible.";

        string IInvisibilityHelper.FixDescription => Resources.ObscuredByAnnotationItem;

        string IInvisibilityHelper.EvaluationMessage => $"Objects should be visible.";

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Starts as Unknown, and exactly one branch below overwrites it before it is returned.
            VisibilityEvaluationResult visibilityState = VisibilityEvaluationResult.Unknown;

            // The check only goes on when both the view and the element report IsViewSpecific;
            // otherwise the result is NotApplicable.
            if (!AdvisorView.IsViewSpecific() || !AdvisorElement.IsViewSpecific())
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (AdvisorView.View is View3D || AdvisorElement.GetCategoryType() == CategoryType.Annotation)
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (AdvisorView.View.DisplayStyle == DisplayStyle.Wireframe)
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (AdvisorElement.ElementPassed.ViewSpecific && !AdvisorElement.ElementPassed.OwnerViewId.Equals(AdvisorView.View.Id))
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                // One category filter is made for each annotation category in the document's
                // settings, except the six category ids listed below, which are skipped.
                var annotationFilters = new List<ElementFilter>();

                foreach (Category category in GetDocument().Settings.Categories)
                {
                    // Following are categories we want to process
                    if (category.CategoryType == CategoryType.Annotation &&
                        category.Id.IntegerValue != -2006000 &&
                        category.Id.IntegerValue != -2000301 &&
                        category.Id.IntegerValue != -2000220 &&
                        category.Id.IntegerValue != -2002000 &&
                        category.Id.IntegerValue != -2000194 &&
                        category.Id.IntegerValue != -2000190)
                    {
                        annotationFilters.Add(new ElementCategoryFilter(category.Id));
                    }
                }

                // Combining the category filters with LogicalOrFilter lets GetAnnotationsInView
                // match an element of any kept category in a single query.
                var filter = new LogicalOrFilter(annotationFilters);

                List<ElementId> applicableAnnotations = GetAnnotationsInView(filter);

                // When no annotation is found in the view, nothing can cover the element and the
                // else branch reports Visible.
                if (applicableAnnotations.Count > 0)
                {
                    // Without a bounding-box origin the element's extent cannot be placed, so the
                    // result stays Unknown.
                    if (AdvisorElement.GetBoundingBoxOrigin() == null)
                    {
                        visibilityState = VisibilityEvaluationResult.Unknown;
                    }
                    else
                    {
                        List<XYZ> cornersOfBoundingBoxOfElement = GetXYZCornersOfBoundingBoxInShardParamTerms();

                        // Maps each annotation id to its UV outline lists. Annotations whose lists
                        // come back empty are left out of the map and cannot take part in the
                        // overlap test.
                        var boundingBoxUvs = new Dictionary<ElementId, List<List<UV>>>();

                        foreach (ElementId applicableAnnotationId in applicableAnnotations)
                        {
                            List<List<UV>> uVsInAnnotation = GetUVsInAnnotationNotOutsideBoundingBox(applicableAnnotationId, AdvisorView);

                            if (uVsInAnnotation.Count > 0)
                            {
                                boundingBoxUvs.Add(applicableAnnotationId, uVsInAnnotation);
                            }
                        }

                        // A true result from the overlap helper is treated as Invisible, and its
                        // out argument records the overlapping annotation ids for the automation
                        // step.
                        if (!HelperMethodDoPolygonsOverlap(
                            boundingBoxUvs,
                            cornersOfBoundingBoxOfElement,
                            AdvisorView.GetBoundingBoxTransformInverse(),
                            out _applicableAnnotationIds))
                        {
                            // With no overlap found, a type-specific element still yields Unknown,
                            // while an element instance is reported Visible.
                            if (AdvisorElement.IsTypeSpecific())
                            {
                                visibilityState = VisibilityEvaluationResult.Unknown;
                            }
                            else
                            {
                                visibilityState = VisibilityEvaluationResult.Visible;
                            }
                        }
                        else
                        {
                            visibilityState = VisibilityEvaluationResult.Invisible;
                        }
                    }
                }
                else
                {
                    visibilityState = VisibilityEvaluationResult.Visible;
                }
            }

            return visibilityState;
        }

        bool IInvisibilityHelper.Fix()
        {
            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions)
        {
            // No automation actions are returned; the helpers called below act directly on the
            // selection and the properties view.
            actions = null;

            try
            {
                // Uses the ids stored by the last Evaluate call, selecting those annotations first
                // and then opening view properties for them.
                HelperMethodSelectElements(_applicableAnnotationIds);
                HelperMethodPopOutViewProperties(_applicableAnnotationIds);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user with the helper title appended to the
                // resource prefix, and false is returned.
                Common.ShowError(ex, Resources.Exception + _title, null);
                return false;
            }
        }
        #endregion Properties
    }
}
