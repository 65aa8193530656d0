/*
 * Checks whether a Revit link instance is hidden in the side view, and either unhides it directly
 * or walks the user to the dialogs that control it. Evaluate skips family documents and answers
 * only for RevitLinkInstance elements, using the element's hidden state in that view. Fix asks for
 * confirmation and, depending on IsTemplateIssue, targets either the view template or the view
 * itself; it gathers the ids to unhide and applies them in one transaction. The automation path
 * picks Visibility/Graphics, Manage View Templates or Manage Links by whether the issue is
 * template-based and whether the active view is a template.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util;
using Autodesk.Revit.Attributes;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class LinkedFileVisibilityGraphicsOverridesInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal LinkedFileVisibilityGraphicsOverridesInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            Title = "Linked File Hidden in View";
        }

        String IInvisibilityHelper.Title { get => Title; }
        bool IInvisibilityHelper.IsApplicable { get { return true; } }
        bool IInvisibilityHelper.CanFix { get { return true; } }
        String IInvisibilityHelper.Description { get { return "Display Link in View"; } }
        String IInvisibilityHelper.FixDescription { get { return Properties.Resources.LinkedFileHidden; } }
        String IInvisibilityHelper.EvaluationMessage { get { return "Display Link in View"; } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Elements other than RevitLinkInstance leave the result Unknown rather than
            // NotApplicable.
            VisibilityEvaluationResult visible = VisibilityEvaluationResult.Unknown;
            if (!Helper.HasValue(SideView) || !Helper.HasValue(CoreAnalyzedElement))
            {
                visible = VisibilityEvaluationResult.NotApplicable;
            }
            else if (RevitDocument().IsFamilyDocument)
            {
                visible = VisibilityEvaluationResult.NotApplicable;
            }
            else if (CoreAnalyzedElement is RevitLinkInstance)
            {
                if (CoreAnalyzedElement.IsHidden(SideView))
                {
                    visible = VisibilityEvaluationResult.Invisible;
                }
                else
                {
                    visible = VisibilityEvaluationResult.Visible;
                }
            }

            return visible;
        }

        bool IInvisibilityHelper.Fix()
        {
            Transaction tNew = null;
            try
            {
                TaskDialogResult result = ShowRepairPromptMessageBox();
                if (result == TaskDialogResult.Ok)
                {
                    List<ElementId> eltIds = new List<ElementId>();
                    // When the hiding comes from a view template, the element is unhidden
                    // in the template instead of the view itself.
                    View targetView = SideView;
                    if (IsTemplateIssue())
                    {
                        // The template is fetched by id from the current document and cast to
                        // View. Only the element itself is unhidden there.
                        targetView = RevitDocument().GetElement(SelectedTemplate.Id) as View;
                        eltIds.Add(CoreAnalyzedElement.Id);
                    }
                    else
                    {
                        // Outside a template the element's own id is always added. A link instance
                        // also adds its type id, and an assembly adds every member id, so a single
                        // UnhideElements call covers them all.
                        eltIds.Add(CoreAnalyzedElement.Id);
                        if (CoreAnalyzedElement is RevitLinkInstance)
                        {
                            eltIds.Add(CoreAnalyzedElement.GetTypeId());
                        }
                        else if(CoreAnalyzedElement is AssemblyInstance)
                        {
                            AssemblyInstance ai = (AssemblyInstance) CoreAnalyzedElement;
                            foreach (ElementId eid in ai.GetMemberIds())
                            {
                                eltIds.Add(eid);
                            }
                        }
                    }

                    if (eltIds.Count > 0)
                    {
                        // UnhideElements changes the document, so it must run inside a
                        // transaction. The using block disposes the transaction after Commit.
                        using (tNew = new Transaction(RevitDocument()))
                        {
                            tNew.Start(InvisibilityAdvisorConstants.TransactionParameter_UnHideElement);
                            targetView.UnhideElements(eltIds);
                            tNew.Commit();
                        }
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
                Common.ShowError(ex, "Unable to correct the warning: " + Title, null);

                try
                {
                    // Rolls back any half-done change. A failure during rollback is ignored, so
                    // the method still reports false.
                    tNew.RollBack();
                }
                catch { }

                return false;
            }
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> stepsForTask)
        {
            stepsForTask = new List<UIAutomationAction>();
            try
            {
                // The active view decides which dialog is posted: an ordinary view leads to
                // Visibility/Graphics, and a template view leads to Manage View Templates.
                View v = SelectActiveView();
                // If issue is not with link in family, but external link in project
                if (!IsTemplateIssue() && CoreAnalyzedElement is RevitLinkInstance && !v.IsTemplate)
                {
                    SelectElementAndFocusRevit();
                    PostStackedCommandUsingEvent(PostableCommand.VisibilityOrGraphics);
                    // Only the two link-instance branches pass stepsForTask on; the last branch
                    // returns the list empty.
                    OpenManageLinksTab(stepsForTask);
                }
                // If issue is with external link in template associated with project
                else if (!IsTemplateIssue() && CoreAnalyzedElement is RevitLinkInstance && v.IsTemplate)
                {
                    SelectElementAndFocusRevit();
                    PostStackedCommandUsingEvent(PostableCommand.ManageViewTemplates);
                    OpenManageLinksTab(stepsForTask);
                }
                else
                {
                    // Template issues, and elements other than link instances, go straight to
                    // Manage Links without selecting the element.
                    FocusRevit();
                    PostStackedCommandUsingEvent(PostableCommand.ManageLinks);
                }

                return true;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Error: " + Title, null);
                return false;
            }
        }
    }
}
