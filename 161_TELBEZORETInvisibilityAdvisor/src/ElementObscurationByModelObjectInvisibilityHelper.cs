namespace TELBEZO.RET.InvisibilityAdvisor
{
    using System;
    using TELBEZO.RET.InvisibilityAdvisor.Properties;
    using System.Collections.Generic;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Events;
    using Autodesk.Revit.Creation;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    /// <summary>
    /// Determines visibility of an element that is being obscured by others
    /// existent only in this type of view
    /// </summary>
    internal class ElementObscurationByModelObjectInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        /// <summary>
        /// This is filled by EvaluateVisibility and later read by TrySolutionByUIAutomation. If
        /// evaluation never reached the pruning step, it stays null.
        /// </summary>
        private List<ElementId> prunedIdsLeastToObscure = null;

        internal ElementObscurationByModelObjectInvisibilityHelper(IAElement inputedDataSetElement, IAView iaView)
            : base(inputedDataSetElement, iaView)
        {
            // The title is also appended to the exception header when a solution attempt fails.
            title = Resources.OverlappingOnlyForEachOther;
        }

        #region IInvisibilityHelper members

        /// <summary>
        /// Title of the dockable pane category
        /// </summary>
        string IInvisibilityHelper.Title
        {
            get
            {
                return title;
            }
        }

        /// <summary>
        /// Gets whether this issue type is to be disabled if in the current view, there is a hidden element that is "categorically hidden"
        /// </summary>
        /// <value>Get whether this issue type is to be disabled if in the current view, there is a hidden element that is "categorically hidden"
        /// </value>
        bool IInvisibilityHelper.IsApplicable
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Gets whether this issue type is to be verified only when the user
        /// selects a single element.
        /// </summary>
        /// <value>
        /// True if this issue type is to be enabled only if single element was
        /// selected, regardless of whether the actual issue type does not
        /// necessitate that restriction
        /// </value>
        bool IInvisibilityHelper.CanFix
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the diagnosis tool tip
        /// </summary>
        /// <value>Diagnosis tool tip</value>
        string IInvisibilityHelper.Description
        {
            get
            {
                return Resources.DetermineWhetherElementIsBeingObscuredByModelObjectsOnlyValidInThisViewAndSubACaseOfReasonNotVisibleInView;
            }
        }

        /// <summary>
        /// Gets the diagnosis result test header
        /// </summary>
        /// <value>Diagnosis result text header</value>
        string IInvisibilityHelper.FixDescription
        {
            get
            {
                return Resources.ObscuredByModelObject;
            }
        }

        /// <summary>
        /// Gets the diagnosis description
        /// </summary>
        /// <value>Diagnosis description</value>
        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                return Resources.DetermineWhetherElementIsBeingObscuredByModelObjectsOnlyValidInThisViewAndSubACaseOfReasonNotVisibleInView;
            }
        }

        /// <summary>
        /// Evaluates the visibility of an element due to this issue type
        /// </summary>
        /// <returns>
        /// Outcome of applying the issue-type-specific visibility evaluation
        /// criterion to the element at hand</returns>
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult evaluationResult = VisibilityEvaluationResult.Unknown;
            // If either the view or the element already fails its basic visibility check,
            // obscuring by other objects is not the reason, so this check does not apply.
            if (!iaView.IsElementVisible() || !this.dataSetElement.IsElementVisible())
            {
                evaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (this.iaView.RevitView.DisplayStyle == DisplayStyle.Wireframe
                || this.dataSetElement.GetCategoryType() == CategoryType.Annotation // for when user selected a dimension
                || this.dataSetElement.GetCategoryId().IntegerValue == -2000278
                || this.dataSetElement.GetCategoryId().IntegerValue == -2000200
                || this.dataSetElement.GetCategoryId().IntegerValue == -2000535)
            {
                evaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (this.dataSetElement.RevitElement.ViewSpecific
                && !this.dataSetElement.RevitElement.OwnerViewId.Equals(this.iaView.RevitView.Id))
            {
                evaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                bool isSuccessful = false;

                // Construct the filter to exclude the non-model categories.
                List<ElementFilter> revitCategoryExclusionFilterList = new List<ElementFilter>();
                // Only model categories go into the OR filter; annotation and other categories are
                // left out, despite the variable name.
                foreach (Category category in this.revitActiveDocument.Settings.Categories)
                {
                    if (category.CategoryType == CategoryType.Model)
                    {
                        revitCategoryExclusionFilterList.Add(new ElementCategoryFilter(category.Id));
                    }
                }
                LogicalOrFilter revitCategoryExclusionFilter = new LogicalOrFilter(revitCategoryExclusionFilterList);

                // Check how many elements get filtered during element collection.
                List<ElementId> idsLeastToObscure = this.CollectObscuringModelElements(revitCategoryExclusionFilter);

                if (idsLeastToObscure.Count > 0)
                {
                    // Without a bounding box no screen-space corners can be computed, so the
                    // outcome cannot be decided.
                    if (this.dataSetElement.GetBoundingBox() == null)
                    {
                        evaluationResult = VisibilityEvaluationResult.Unknown;
                    }
                    else
                    {
                        List<XYZ> inputedElementScreenSpacePoints = this.CollectCornersOfBoundingBoxRelativeToView();

                        // No corners relative to the view means there is nothing to test against
                        // blockers, and the element is treated as visible.
                        if (inputedElementScreenSpacePoints.Count == 0)
                        {
                            evaluationResult = VisibilityEvaluationResult.Visible;
                        }
                        else
                        {
                            // 3D views and other views go through different overloads of the
                            // pruning routine. Both fill prunedIdsLeastToObscure for the later
                            // fix.
                            if (this.iaView.RevitView is View3D)
                            {
                                isSuccessful = InvisibilityHelper.TryMinimizingObscuringModelElements(
                            this.iaView.RevitView as View3D,
                            idsLeastToObscure,
                            inputedElementScreenSpacePoints,
                            out prunedIdsLeastToObscure);
                            }
                            else
                            {
                                isSuccessful = InvisibilityHelper.TryMinimizingObscuringModelElements(
                            this.iaView,
                            idsLeastToObscure,
                            inputedElementScreenSpacePoints,
                            out prunedIdsLeastToObscure);
                            }

                            if (isSuccessful)
                            {
                                // Even when pruning succeeds, a filter override on the element
                                // could hide it another way, so the result is Unknown rather than
                                // Visible.
                                if (this.dataSetElement.IsFilterOverridden())
                                {
                                    evaluationResult = VisibilityEvaluationResult.Unknown;
                                }
                                else
                                {
                                    evaluationResult = VisibilityEvaluationResult.Visible;
                                }
                            }
                            else
                            {
                                // Pruning could not reduce the blockers, which the code takes to
                                // mean the element is obscured.
                                evaluationResult = VisibilityEvaluationResult.Invisible;
                            }
                        }
                    }
                }
                else
                {
                    evaluationResult = VisibilityEvaluationResult.Visible;
                }
            }
            return evaluationResult;
        }

        /// <summary>
        /// Tries to solve the issue directly by a transaction on the model
        /// </summary>
        /// <returns>Whether it was successful in solving issue</returns>
        bool IInvisibilityHelper.Fix()
        {
            return false;
        }

        /// <summary>
        /// Apply visibility settings to override model objects obscuring the element
        /// </summary>
        /// <param name="UIAutomationActionList">The list of UI automation steps
        /// where each is stored as an object of type UIAutomationAction</param>
        /// <returns>Whether it was successful in solving issue</returns>
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> UIAutomationActionList)
        {
            // Setting this to null so that when this type of issue exists and
            // other type of issues also exist, to avoid the inadvertent execution
            // by the Revit 2019 Warning Dialogue Box one-click fix triggering
            // detection code of duplicate actions.
            UIAutomationActionList = null;

            try
            {
                // This step relies on prunedIdsLeastToObscure, which is set only by a prior
                // EvaluateVisibility run that reached the pruning step.
                this.OverrideModelObjectVisibility(this.prunedIdsLeastToObscure);
                // The report runs after the override, so it lists the same ids that were just
                // changed.
                this.ReportOverriddenModelObjects(this.prunedIdsLeastToObscure);
                return true;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, Resources.ExceptionMessageHeaderWhenFailingInSolutionAttempt + title, null);
                return false;
            }
        }

        #endregion
    }
}
