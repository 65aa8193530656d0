/*
 * Checks whether a linked element hidden in a view could be hidden by link type
 * visibility/graphics overrides, and offers a fix only through UI automation. Evaluate rules out
 * invalid views or elements, family documents and elements that are not linked, and reports
 * Visible when the view shows the element. Otherwise it returns Unknown, because the override
 * itself is never inspected. Fix changes nothing, so remediation runs through
 * TryGetAutomationActions, which asks the user first and then queues parameter actions.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class LinkTypeVisibilityGraphicsOverridesInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal LinkTypeVisibilityGraphicsOverridesInvisibilityHelper(IAElement pElement, IAView pView)
            : base(pElement, pView)
        {
            // The title is also used in the error message that TryGetAutomationActions shows when
            // it fails.
            m_sTitle = "Link Type - Visibility Graphics Overrides";
        }

        string IInvisibilityHelper.Title
        {
            get { return m_sTitle; }
        }

        bool IInvisibilityHelper.IsApplicable
        { get {
            // Returns false for every element and view.
            return false;
        } }

        bool IInvisibilityHelper.CanFix
        { get {
            return true;
        } }

        string IInvisibilityHelper.Description
        { get {
            return "http://www.revitcat.com/free29/learnmore/link-type-visibility-graphics-overrides-invisibility";
        } }

        string IInvisibilityHelper.FixDescription
        { get {
            return Properties.Resources.LinkedModelInstanceGraphicsOverrides;
        } }

        string IInvisibilityHelper.EvaluationMessage
        { get {
            // Returns the same learn-more string as Description.
            return "http://www.revitcat.com/free29/learnmore/link-type-visibility-graphics-overrides-invisibility";
        } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Each branch below overwrites this default.
            VisibilityEvaluationResult pResult = VisibilityEvaluationResult.Unknown;
            if (m_pView.IsValid() == false ||
                m_pElement.IsValid() == false)
            {
                pResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (GetDocument().IsFamilyDocument ||
                     m_pElement.IsLinked() == false)
            {
                pResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (m_pView.IsElementVisible(m_pElement))
            {
                pResult = VisibilityEvaluationResult.Visible;
            }
            else
            {
                // We don't know how to evaluate so return unknown (which is treated as Visible)
                pResult = VisibilityEvaluationResult.Unknown;
            }

            return pResult;
        }

        bool IInvisibilityHelper.Fix()
        {
            // There is no programatic API that allows us to make a Link Instance visible... therefore this evaluator does NOT support the Remediate method...
            // the user has to manually remediate via the View>Visibility>Link Type>Revit Links>Visibility/Graphic Overrides... and turning that link instance visible...
            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> pActions)
        {
            // The list is created before the try, so callers get an empty, non-null list when the
            // user declines or an exception is caught.
            pActions = new List<UIAutomationAction>();

            try
            {
                if (RemediatePrompt() == TaskDialogResult.Yes)
                {
                    BuiltInParameter builtInToCorrect = BuiltInParameter.VIS_GRAPHICS_RVTLINK;
                    // The link visibility/graphics parameter is set to the "Custom" value.
                    String valueToSet = "Custom";

                    AddParameterValueActions(pActions, builtInToCorrect, valueToSet, true);

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and reported as false instead of being rethrown.
                Common.ShowError(ex, "Unexpected error when attempting to remediate " + m_sTitle, null);

                return false;
            }
        }
    }
}
