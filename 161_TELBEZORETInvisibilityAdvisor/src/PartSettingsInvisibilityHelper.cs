/*
 * Checks whether a part element is hidden because the view shows only original elements, and can
 * switch the view to show parts as well. Evaluation applies only to Part elements in project
 * documents and reads the view's PartsVisibility after the view reports the element as not
 * visible. The direct fix changes that setting in a transaction. The guided action opens the view
 * properties dialog at the parts visibility parameter.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class PartSettingsInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PartSettingsInvisibilityHelper(IAElement obj, IAView view)
            : base(obj, view)
        {
            _title = "Part Settings";
        }

        string IInvisibilityHelper.Title
        {
            get { return _title; }
        }

        bool IInvisibilityHelper.IsApplicable
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            // The check is always offered, and Evaluate decides per element whether it applies.
            return true;
        } }

        bool IInvisibilityHelper.CanFix
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return true;
        } }

        string IInvisibilityHelper.FixDescription
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return "Part.PartsVisibility";
        } }

        string IInvisibilityHelper.Description
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return Resources.PartsSettings;
        } }

        string IInvisibilityHelper.EvaluationMessage
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return "Part.PartsVisibility";
        } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibility = VisibilityEvaluationResult.Unknown;

            if (!_view.IsSet || !_obj.IsSet)
                visibility = VisibilityEvaluationResult.NotApplicable;
            else if (_doc.IsFamilyDocument || !(_obj.Revit_Element is Part))
                visibility = VisibilityEvaluationResult.NotApplicable;
            else if (_view.IsElementVisible(_obj))//We don't need to check field visibility, because if it is hidden we would have found it with view visibility check
                visibility = VisibilityEvaluationResult.Visible;
            else if (_view.Revit_View.PartsVisibility != PartsVisibility.ShowOriginalOnly)
                visibility = VisibilityEvaluationResult.Visible;
            else
                visibility = VisibilityEvaluationResult.Invisible;

            return visibility;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.Fix()
        {
            Transaction transaction = null;
            try
            {
                Autodesk.Revit.UI.TaskDialogResult decedToProceed = Establish_Confidence();

                if (decedToProceed == Autodesk.Revit.UI.TaskDialogResult.Ok)
                {
                    using (transaction = new Transaction(_doc))
                    {
                        transaction.Start(Actions_Label());

                        // ShowPartsAndOriginal makes the part visible while keeping the original
                        // elements shown too, so nothing else in the view is hidden by the fix.
                        _view.Revit_View.PartsVisibility = PartsVisibility.ShowPartsAndOriginal;
                        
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
                try
                {
                    // A failed rollback is ignored so the user sees only the original error, and
                    // false is returned.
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
                Autodesk.Revit.UI.TaskDialogResult decedToProceed = Establish_Confidence();

                if (decedToProceed == Autodesk.Revit.UI.TaskDialogResult.Ok)
                {
                    // The properties dialog must be open before the parts visibility parameter can
                    // be selected in it.
                    LaunchViewPropertiesDialog();
                    SelectPartsVisibilityParameter();

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Errors from the dialog automation are shown with the helper title and reported
                // as false.
                Common.ShowError(ex, PERFORM_INVIS_HELP_TITLE + " " + _title, null);
                return false;
            }
        }
    }
}
