namespace TELBEZO.RET.InvisibilityAdvisor
{
    using System;
    using TELBEZO.RET.InvisibilityAdvisor.Properties;
    using System.Collections.Generic;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.DB;


    /// <summary>
    /// Determine if the visibility of an element is 
    /// impacted by the visibility of the workset of where the element is
    /// </summary>
    internal class WorksetVisibilityInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        /// <summary>
        /// Constructor for WorksetVisibilityInvisibilityHelper.
        /// </summary>
        internal WorksetVisibilityInvisibilityHelper(IAElement inputedDataSetElement, IAView iaView)
            : base(inputedDataSetElement, iaView)
        {
            // The title is also used as the suffix of the exception header in both solution
            // methods.
            title = Resources.WorksetOff;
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
        /// Gets whether this issue type is to be disabled if in the current
        /// view, there is a hidden element that is "categorically hidden"
        /// </summary>
        /// <value>Get whether this issue type is to be disabled if in the
        /// current view, there is a hidden element that is "categorically hidden"
        /// </value>
        bool IInvisibilityHelper.IsApplicable
        {
            get
            {
                // Categorical hiding in the view could mask the effect of the workset, so this
                // issue type is disabled when such an element exists.
                return true;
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
                return Resources.DetermineIftheWorksetIsOffandSubACaseOfReasonNotVisibleInView;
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
                return Resources.WorksetOff;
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
                return Resources.DetermineIftheWorksetIsOffandSubACaseOfReasonNotVisibleInView;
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
            if (!iaView.IsElementVisible() || !this.dataSetElement.IsElementVisible())
            {
                evaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (revitActiveDocument.IsFamilyDocument || !revitActiveDocument.IsWorkshared)
            {
                evaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (this.iaView.IsAnnotativeElement(this.dataSetElement))
            {
                evaluationResult = VisibilityEvaluationResult.Visible;
            }
            else
            {
                // Check if the active view's workset-level visibility is by
                // default meaning that the workset is not off
                WorksetId inputedElementWorksetId = this.GetElementWorksetId();
                // If the element has no workset, or an invalid one, workset visibility cannot be
                // what hides it.
                if (inputedElementWorksetId == null
                    || inputedElementWorksetId == WorksetId.InvalidWorksetId)
                {
                    evaluationResult = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    Workset inputedElementWorkset = revitActiveDocument.GetWorksetTable().GetWorkset(inputedElementWorksetId);
                    // The workset setting is read from the view this helper returns for
                    // VIEWER_WORKSET, which need not be the active view itself.
                    WorksetVisibility worksetVisibilityInCurrentView = this.RetrieveViewWhoseInvisibleElementIsCategoricallyHiddenForInputtedElement(BuiltInParameter.VIEWER_WORKSET).GetWorksetVisibility(inputedElementWorksetId);
                    // The workset is visible when the view forces it on, or when the view defers
                    // to a global setting that is visible by default. Any other combination counts
                    // as hidden.
                    if ((worksetVisibilityInCurrentView == WorksetVisibility.Visible)
                        || (worksetVisibilityInCurrentView == WorksetVisibility.UseGlobalSetting && inputedElementWorkset.IsVisibleByDefault))
                    {
                        evaluationResult = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        evaluationResult = VisibilityEvaluationResult.Invisible;
                    }
                }
            }
            return evaluationResult;
        }

        /// <summary>
        /// Set the visibility of the element's workset as turned on
        /// by a transaction on the model
        /// </summary>
        /// <returns>Whether it was successful in solving issue</returns>
        bool IInvisibilityHelper.Fix()
        {
            Transaction solutionAssistTransaction = null;

            try
            {
                // Nothing in the model changes unless the user confirms the task dialog.
                if (this.ShowTaskDialog() == TaskDialogResult.Ok)
                {
                    View viewWhoseInvisibleElementIsCategoricallyHiddenForInputtedElement =
                        this.RetrieveViewWhoseInvisibleElementIsCategoricallyHiddenForInputtedElement(BuiltInParameter.VIEWER_WORKSET);

                    // The workset is looked up again here instead of reusing the result from
                    // evaluation, so it reflects the model as it is now.
                    WorksetId inputedElementWorksetId = this.GetElementWorksetId();

                    Workset inputedElementWorkset = revitActiveDocument.GetWorksetTable().GetWorkset(inputedElementWorksetId);

                    WorksetVisibility inputedElementWorksetVisibilityInCurrentView =
                        viewWhoseInvisibleElementIsCategoricallyHiddenForInputtedElement.GetWorksetVisibility(inputedElementWorksetId);

                    // Look at the default workset visibility (global)
                    // for the inputed model element and determine whether
                    // the workset visibility of the elements workset is to
                    // be temporary overridden or to be changed permanently.
                    using (solutionAssistTransaction = new Transaction(revitActiveDocument))
                    {
                        solutionAssistTransaction.Start(this.GetSolutionAssistTransactionName());
                        // If the workset is visible by default, the view is reset to use the
                        // global setting. Otherwise the view is forced to Visible. Either way the
                        // workset ends up shown in that view.
                        viewWhoseInvisibleElementIsCategoricallyHiddenForInputtedElement.SetWorksetVisibility(
                            inputedElementWorksetId,
                            inputedElementWorkset.IsVisibleByDefault ? WorksetVisibility.UseGlobalSetting : WorksetVisibility.Visible);
                        solutionAssistTransaction.Commit();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, Resources.ExceptionMessageHeaderWhenFailingInTransactionSolutionAttempt + title, null);
                try
                {
                    // Any failure from the rollback itself is swallowed, so the caller only ever
                    // sees false.
                    solutionAssistTransaction.RollBack(); // Undue modification resulted. So abandon these changes.
                }
                catch { }
                return false;
            }
        }

        /// <summary>
        /// Set the visibility of the element's workset as turned on
        /// </summary>
        /// <param name="UIAutomationActionList">The list of UI automation steps
        /// where each is stored as an object of type UIAutomationAction</param>
        /// <returns>Whether it was successful in solving issue</returns>
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> UIAutomationActionList)
        {
            UIAutomationActionList = new List<UIAutomationAction>();

            try
            {
                if (this.ShowTaskDialog() == TaskDialogResult.Ok)
                {
                    // This is the UI automation alternative to the transaction: it records one
                    // step that sets the element's workset property to be visible in the view.
                    this.PerformAndAppendUIAutomationActionForElementProperty(UIAutomationActionList, BuiltInParameter.VIEWER_WORKSET, Resources.WorksetVisibleInView, true);
                    return true;
                }
                else
                {
                    return false;
                }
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
