/*
 * Checks whether an element is hidden in a view because its geometry is joined to other elements,
 * and can unjoin it. Evaluation runs only in project documents and looks for joins only after the
 * view has already reported the element as not visible. The direct fix unjoins every joined
 * element inside one transaction. The guided action instead opens the visibility settings dialog
 * on its joins tab for the unjoin command.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class JoinedElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal JoinedElementInvisibilityHelper(IAElement obj, IAView view)
            : base(obj,view)
        {
            _title = "Joined Elements";
        }

        string IInvisibilityHelper.Title
        {
            get { return _title; }
        }

        bool IInvisibilityHelper.IsApplicable
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            // The check is offered only when IsRevit2019Plus returns false for the element.
            return !_obj.IsRevit2019Plus();
        } }

        bool IInvisibilityHelper.CanFix
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return true;
        } }

        string IInvisibilityHelper.FixDescription
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return "JoinGeometryUtils.GetJoinedElements( Document doc, Element element );";
        } }

        string IInvisibilityHelper.Description
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return Resources.JoinedOrEmbedded;
        } }

        string IInvisibilityHelper.EvaluationMessage
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return "JoinGeometryUtils.GetJoinedElements( Document doc, Element element );";
        } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibility = VisibilityEvaluationResult.Unknown;

            // Family documents are excluded, as are unset view or element wrappers.
            if (!_view.IsSet || !_obj.IsSet)
                visibility = VisibilityEvaluationResult.NotApplicable;
            else if (_doc.IsFamilyDocument)
                visibility = VisibilityEvaluationResult.NotApplicable;
            else if (_view.IsElementVisible(_obj))//We don't need to check field visibility, because if it is hidden we would have found it with view visibility check
                visibility = VisibilityEvaluationResult.Visible;
            else if (JoinGeometryUtils.GetJoinedElements(_obj.Revit_Element.Document, _obj.Revit_Element).Count > 0)
                visibility = VisibilityEvaluationResult.Invisible;
            else
                visibility = VisibilityEvaluationResult.Visible;

            return visibility;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.Fix()
        {
            Transaction transaction = null;
            try
            {
                // The user must confirm with OK before any geometry is changed, and cancelling
                // returns false without a transaction.
                TaskDialogResult decedToProceed = Establish_Confidence();

                if (decedToProceed == TaskDialogResult.Ok)
                {
                    using (transaction = new Transaction(_doc))
                    {
                        transaction.Start(Actions_Label());
                        // The joined ids are fetched once before the loop, and each one is
                        // unjoined from the element. Every unjoin shares the single transaction,
                        // so all of them commit together.
                        foreach (var item in JoinGeometryUtils.GetJoinedElements(_doc, _obj.Revit_Element))
                        {
                            JoinGeometryUtils.UnjoinGeometry(_doc, _obj.Revit_Element, _doc.GetElement(item));
                        }
                        transaction.Commit();
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, PERFORM_INVIS_HELP_TITLE + " " + _title, null);
                // The rollback attempt is guarded so that an error during rollback does not
                // replace the original failure, and false is still returned.
                try
                {
                    transaction.RollBack();
                }
                catch { }
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> automationActions)
        {
            automationActions = null;
            try
            {
                TaskDialogResult decedToProceed = Establish_Confidence();

                if (decedToProceed == TaskDialogResult.Ok)
                {
                    // The dialog has to be open before its joins tab can be selected, so the order
                    // of these two calls matters.
                    LaunchVisibilitySettingsDialog();
                    SelectJoinsTab(PostableCommand.UnjoinGeometry);

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, PERFORM_INVIS_HELP_TITLE + " " + _title, null);
                return false;
            }
        }
    }
}
