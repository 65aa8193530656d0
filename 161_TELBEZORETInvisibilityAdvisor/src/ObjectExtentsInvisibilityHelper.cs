/*
 * Decides whether an element lies behind the viewer location of a section-type view, judged from
 * the element's bounding-box corners. Evaluate first rules out views that are not sections,
 * elevations in family documents, elements owned by other views, and elements with no bounding-box
 * origin. It then passes the corners, the view origin and the view's bounding-box placement to
 * CheckXYZWRTViewRange with a fixed buffer. No automatic fix and no automation actions are
 * offered.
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
    /// This helper determines the invisibility state if the element is outside the view range extents
    /// </summary>
    internal class ObjectExtentsInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">Element</param>
        /// <param name="view">View</param>
        internal ObjectExtentsInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            Trace.WriteLine(Utilities.DEBUG_METHOD_SIGNATURE);

            _title = Resources.ObjectExtentsInvisibility;
        }
        #endregion Constructor

        #region Properties
        string IInvisibilityHelper.Title => _title;

        bool IInvisibilityHelper.IsApplicable => false;

        bool IInvisibilityHelper.CanFix => false;

        string IInvisibilityHelper.Description => $"Objects should be visible.";

        string IInvisibilityHelper.FixDescription => Resources.ObjectExtents;

        string IInvisibilityHelper.EvaluationMessage => $"Objects should be visible.";

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibilityState = VisibilityEvaluationResult.Unknown;

            if (!AdvisorView.IsViewSpecific() || !AdvisorElement.IsViewSpecific())
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (!(AdvisorView.View is ViewSection) || GetDocument().IsFamilyDocument && AdvisorView.View.ViewType == ViewType.Elevation)
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (AdvisorElement.ElementPassed.ViewSpecific && !AdvisorElement.ElementPassed.OwnerViewId.Equals(AdvisorView.View.Id))
            {
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (AdvisorElement.GetBoundingBoxOrigin() == null)
            {
                visibilityState = VisibilityEvaluationResult.Unknown;
            }
            else
            {
                // Fixed buffer handed to CheckXYZWRTViewRange along with the corners and the view
                // placement.
                var buffer = 10.0;

                List<XYZ> cornersOfBoundingBox = GetXYZCornersOfBoundingBoxInShardParamTerms();

                var placementOfBoundingBox = AdvisorView.GetXYZSpherePlacementOfBoundingBox();

                // Only a Behind location counts as Invisible; every other ClippedViewerLocation
                // value is reported as Visible.
                if (CheckXYZWRTViewRange(buffer, AdvisorView.View.Origin, placementOfBoundingBox, cornersOfBoundingBox) == ClippedViewerLocation.Behind)
                {
                    visibilityState = VisibilityEvaluationResult.Invisible;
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
            // Null actions together with false signal that no automation is available for this
            // helper.
            actions = null;

            return false;
        }
        #endregion Properties
    }
}
