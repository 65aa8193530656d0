/*
 * Determines whether a linked element is hidden because the workset it sits on is closed. Evaluate
 * treats invalid views or elements, family documents, non-workshared documents and elements that
 * are not linked as not applicable, and reports Visible when the view already shows the element.
 * Otherwise it finds the parent document through the element's link instance and looks up the
 * element's workset in that document's workset table. A closed workset gives Invisible. Fix never
 * acts, so TryGetAutomationActions is the remediation path: after the user confirms, it requests
 * the Worksets command.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class LinkWorksetOpenedStatusInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal LinkWorksetOpenedStatusInvisibilityHelper(IAElement pElement, IAView pView)
            : base(pElement, pView)
        {
            m_sTitle = "Link Workset - Opened/Closed Status";
        }

        string IInvisibilityHelper.Title
        {
            get { return m_sTitle; }
        }

        bool IInvisibilityHelper.IsApplicable
        { get {
            return false;
        } }

        bool IInvisibilityHelper.CanFix
        { get {
            return true;
        } }

        string IInvisibilityHelper.Description
        { get {
            return "http://www.revitcat.com/free29/learnmore/closed-parent-workset-invisibility";
        } }

        string IInvisibilityHelper.FixDescription
        { get {
            return Properties.Resources.LinkedModelWorksetClosed;
        } }

        string IInvisibilityHelper.EvaluationMessage
        { get {
            return "http://www.revitcat.com/free29/learnmore/closed-parent-workset-invisibility";
        } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult pResult = VisibilityEvaluationResult.Unknown;
            if (m_pView.IsValid() == false ||
                m_pElement.IsValid() == false)
            {
                pResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (GetDocument().IsFamilyDocument ||
                     GetDocument().IsWorkshared == false ||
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
                // This stays null when the element has no link instance, which leads to Unknown
                // below.
                Document pParentDocument = null;

                if (m_pElement.LinkInstance != null)
                    pParentDocument = GetParentDocumentFromElementInLinkInstance(GetDocument(), m_pElement.LinkInstance);

                if (pParentDocument == null)
                {
                    pResult = VisibilityEvaluationResult.Unknown;
                }
                else
                {
                    // The workset id comes from the element itself but is looked up in the parent
                    // document's table, not the host's.
                    WorksetId pLinkInstanceWorksetId = m_pElement.RevitElement.WorksetId;

                    // A null or invalid id means the element is on no workset, so closing a
                    // workset cannot be what hides it.
                    if (pLinkInstanceWorksetId == null ||
                        pLinkInstanceWorksetId == WorksetId.InvalidWorksetId)
                    {
                        pResult = VisibilityEvaluationResult.Visible;
                    }
                    else if (pParentDocument.GetWorksetTable().GetWorkset(pLinkInstanceWorksetId).IsOpen == true)
                    {
                        pResult = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        pResult = VisibilityEvaluationResult.Invisible;
                    }
                }
            }

            return pResult;
        }

        bool IInvisibilityHelper.Fix()
        {
            // There is no programatic API that allows us to make a Workset to be Open... therefore this evaluator does NOT support the Remediate method...
            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> pActions)
        {
            // Unlike the link type helper, this leaves the action list null even when it returns
            // true, so callers must handle null.
            pActions = null;

            try
            {
                if (RemediatePrompt() == TaskDialogResult.Yes)
                {
                    // Open Workset
                    ClickThisPostableCommand(PostableCommand.Worksets);

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and turned into a false result.
                Common.ShowError(ex, "Unexpected error when attempting to remediate " + m_sTitle, null);

                return false;
            }
        }
    }
}
