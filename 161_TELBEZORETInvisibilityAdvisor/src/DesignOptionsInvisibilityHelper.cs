namespace TELBEZO.RET.InvisibilityAdvisor
{
    using System;
    using TELBEZO.RET.InvisibilityAdvisor.Properties;
    using System.Collections.Generic;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.DB;


    /// <summary>
    /// Determines visibility of elements that are a part of a non-primary
    /// design option
    /// </summary>
    internal class DesignOptionsInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        /// <summary>
        /// Constructor for DesignOptionsInvisibilityHelper.
        /// </summary>
        internal DesignOptionsInvisibilityHelper(IAElement inputedDataSetElement, IAView iaView)
            : base(inputedDataSetElement, iaView)
        {
            // The title doubles as the suffix of the exception header when a solution attempt
            // fails, so it is set before any solution method can run.
            title = Resources.DesignOptionNonPrimaryOption;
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
        /// current view, there is a hidden element that is "categorically hidden"</value>
        bool IInvisibilityHelper.IsApplicable
        {
            get
            {
                // The design option check does not depend on categorical hiding in the view, so
                // this issue type stays enabled even when such an element exists.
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
                // Making an option primary is done through the selected element's own property, so
                // it can only work on one element at a time.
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
                return Resources.DetermineIfTheElementIsFromANonPrimaryDesignOptionAndSubACaseOfReasonNotVisibleInView;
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
                return Resources.DesignOptions;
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
                return Resources.DetermineIfTheElementIsFromANonPrimaryDesignOptionAndSubACaseOfReasonNotVisibleInView;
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
            // If either the view or the element already fails its basic visibility check, a design
            // option cannot be the deciding reason, so this issue type steps aside.
            if (!iaView.IsElementVisible() || !this.dataSetElement.IsElementVisible())
            {
                evaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (revitActiveDocument.IsFamilyDocument)
            {
                // Design options belong to project documents only, so in a family document this
                // issue type never applies.
                evaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (iaView.IsAnnotativeElement(this.dataSetElement))
            {
                // Annotative elements are treated as unaffected by design options and are reported
                // as visible here.
                evaluationResult = VisibilityEvaluationResult.Visible;
            }
            else if (this.dataSetElement.RevitElement.DesignOption == null)
            {
                // An element with no design option is in the main model, so a design option cannot
                // be what hides it.
                evaluationResult = VisibilityEvaluationResult.Visible;
            }
            else
            {
                // The element belongs to some design option: one that is not the primary option
                // is what hides it.
                evaluationResult = this.dataSetElement.RevitElement.DesignOption.IsPrimary ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible;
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
        /// Make the design option of element's primary, if possible
        /// </summary>
        /// <param name="UIAutomationActionList">The list of UI automation steps
        /// where each is stored as an object of type UIAutomationAction</param>
        /// <returns>Whether it was successful in solving issue</returns>
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> UIAutomationActionList)
        {
            UIAutomationActionList = new List<UIAutomationAction>();
            
            try
            {
                bool isSuccessful = false;

                // The model is changed only after the user confirms the task dialog. A cancel
                // returns false with an empty action list.
                if(this.ShowTaskDialog() == TaskDialogResult.Ok)
                {
                    // This records one UI automation step that sets the element's "make this the
                    // main option" property, so that its design option becomes primary.
                    this.PerformAndAppendUIAutomationActionForElementProperty(UIAutomationActionList, BuiltInParameter.DESIGN_OPTIONS_MAKE_OPTION_MAIN_PARAM, Resources.MakeThisTheMainDesignOption, true);
                    isSuccessful = true;
                }
                else
                {
                    isSuccessful = false;
                }

                return isSuccessful;
            }
            catch (Exception ex)
            {
                // Any failure is reported with this title and yields false, so the caller
                // never gets an exception from a solution attempt.
                Common.ShowError(ex, Resources.ExceptionMessageHeaderWhenFailingInSolutionAttempt + title, null);
                return false;
            }
        }

        #endregion
    }
}
