/*
 * Finds revision clouds hidden because their revision's visibility setting does not show clouds,
 * and can make them visible again. Evaluate screens out invalid elements or views, family
 * documents, elements that are not revision clouds, and elements in closed groups. It then reads
 * the Revision that the cloud points to. Fix and TryGetAutomationActions each act only after
 * ConfirmFixingEvent returns Ok. Fix changes the revision directly inside a transaction, while
 * TryGetAutomationActions queues the Object Styles command for the user to make the change.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class RevisionCloudSettingsInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal RevisionCloudSettingsInvisibilityHelper(IAElement iAElement, IAView iAView) : base(iAElement, iAView)
        {
            title = "Revision Cloud";
        }

        string IInvisibilityHelper.Title => title;

        bool IInvisibilityHelper.IsApplicable => true;
        bool IInvisibilityHelper.CanFix => true;
        string IInvisibilityHelper.Description => "Object Styles-Revisio-1-Make Invisible-1-Ribbon-1-ObjectStylesBtn";
        string IInvisibilityHelper.FixDescription => Resources.RevisionCloud;

        string IInvisibilityHelper.EvaluationMessage => "Object Styles-Revisio-1-Make Invisible-1-Ribbon-1-ObjectStylesBtn";

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Unknown is only a starting value, because every branch below assigns a definite
            // result.
            var result = VisibilityEvaluationResult.Unknown;

            // Rule out the types which do not support making invisible from this view
            if (!IAView.ISValid() || !IAElement.ISValid())
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            // Rule out the types which do not support making invisible in document type
            else if (CurrentDocument().IsFamilyDocument || !(IAElement.RevitElement is RevisionCloud))
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            // Rule out the types which is already part of a closed group
            else if (IAView.IsHidenInClosedGroup(IAElement))
            {
                // An element hidden inside a closed group is reported as Visible, so this helper
                // does not flag it.
                result = VisibilityEvaluationResult.Visible;
            }
            else
            {
                // Get the revision
                var rvC = IAElement.RevitElement as RevisionCloud;
                // The cloud holds only the id of its revision, so the Revision element is looked
                // up in the current document.
                Revision revision = CurrentDocument().GetElement(rvC.RevisionId) as Revision;
                // Any setting other than CloudAndTagVisible counts as Invisible, for example a
                // revision that shows only tags or is fully hidden.
                if (revision.Visibility != RevisionVisibility.CloudAndTagVisible)
                {
                    // Evaluate visibility
                    result = VisibilityEvaluationResult.Invisible;
                }
                else
                {
                    result = VisibilityEvaluationResult.Visible;
                }
            }
            return result;
        }

        bool IInvisibilityHelper.Fix()
        {
            // This is declared outside the try block so that the catch handler can still reach the
            // transaction to roll it back.
            Transaction m_trans = null;
            try
            {
                if (ConfirmFixingEvent() == TaskDialogResult.Ok)
                {
                    var rvC = IAElement.RevitElement as RevisionCloud;
                    Revision revision = CurrentDocument().GetElement(rvC.RevisionId) as Revision;

                    using (m_trans = new Transaction(CurrentDocument()))
                    {
                        m_trans.Start(GetTransactionName());
                        // Visibility is a property of the Revision, not of the cloud, so this
                        // change applies to every cloud tied to that revision.
                        revision.Visibility = RevisionVisibility.CloudAndTagVisible;
                        m_trans.Commit();
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Failed to make Element Visible in " + title, null);
                try
                {
                    // Any exception from the rollback is swallowed, for example when the
                    // transaction is null or already closed, so the error shown above is the only
                    // one reported.
                    m_trans.RollBack();
                }
                catch
                { }
                
                return false;
            }
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> automationActions)
        {
            // The list is assigned before the try block so that the out parameter is set on every
            // return path, including the failure path.
            automationActions = new List<UIAutomationAction>();
            try
            {
                if (ConfirmFixingEvent() == TaskDialogResult.Ok)
                {
                    AddUIAutomationAction(PostableCommand.ObjectStyles);  
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Failed to Set BreadCrumb in " + title, null);
                return false;
            }
        }
    }
}
