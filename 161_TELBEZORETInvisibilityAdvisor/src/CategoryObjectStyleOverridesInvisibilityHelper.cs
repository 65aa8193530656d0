/*
 * Checks whether the category override settings of the view, or of its template, hide any of the
 * element's categories, and resets them. Evaluate reads the overrides from the object that
 * _GetViewOrTemplate returns for each category that _ForEachCategory visits; any setting
 * classified as Invisible makes the whole result Invisible. Fix confirms through the task dialog
 * and then, in one transaction, replaces the overrides of each overridable category with
 * _GetVisibilitySettingThatsAlwaysVisible of its current settings. TryGetAutomationActions builds
 * UI actions through _AddOverridesActions instead of changing the document.
 */
namespace TELBEZO.RET.InvisibilityAdvisor {
    using System;
    using System.Collections.Generic;
    using TELBEZO.RET.InvisibilityAdvisor.Properties;  

    using BuiltInParameter = Autodesk.Revit.DB.BuiltInParameter;
    using View = Autodesk.Revit.DB.View;
    using Transaction = Autodesk.Revit.DB.Transaction;
    using TaskDialogResult = Autodesk.Revit.UI.TaskDialogResult;

    internal class CategoryObjectStyleOverridesInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {
        #region Constructor
        internal CategoryObjectStyleOverridesInvisibilityHelper(IAElement element, IAView view) :
                base(element, view) {
                _title = StringDecoder.Decode(6302);
            }
        #endregion

        #region IInvisibilityHelper
        string IInvisibilityHelper.Title {
            get {
                return _title;
            }
        }
        bool IInvisibilityHelper.IsApplicable { get {
            return true;
        } }
        bool IInvisibilityHelper.CanFix { get {
            return true;
        } }
        string IInvisibilityHelper.Description { get {
            return StringDecoder.Decode(6416);
        } }
        string IInvisibilityHelper.FixDescription { get {
            return TELBEZO.RET.InvisibilityAdvisor.Properties.Resources.CategoryObjectStyleOverrides;
        } }
        string IInvisibilityHelper.EvaluationMessage { get {
            return StringDecoder.Decode(6416);
        } }
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate() {
            VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;
            // An invalid view or element, or an element without a category, is NotApplicable.
            if (TheActiveView.Valid() == false || TheElement.Valid() == false) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (TheElement.Category == null) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else {
                bool visible = true;
                // Fix makes the same call, so it writes to the same view or template that is
                // checked here.
                View viewOrTemplate = _GetViewOrTemplate();
                // Only an Invisible classification counts against the element; Visible or any
                // other result keeps it visible. Once visible is false, && skips further lookups.
                _ForEachCategory(TheElement.Category, category => { visible = visible && _GetVisibilityEvaluationResultForSetting(viewOrTemplate.GetCategoryOverrides(category.Id)) != VisibilityEvaluationResult.Invisible; });
                result = visible == true ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible;
            }
            return result;
        }
        bool IInvisibilityHelper.Fix() {
            Transaction trans = null;
            try {
                if (ShowTaskDialog() == TaskDialogResult.Ok) {
                    View viewOrTemplate = _GetViewOrTemplate();
                    using (trans = new Transaction(_GetDocument())) {
                        trans.Start(_GetTransactionName());
                        // Categories that are not overridable are skipped silently, so Fix can
                        // still return true while such a category stays as it was.
                        _ForEachCategory(TheElement.Category, category => { if (viewOrTemplate.IsCategoryOverridable(category.Id) == true) viewOrTemplate.SetCategoryOverrides(category.Id, _GetVisibilitySettingThatsAlwaysVisible(viewOrTemplate.GetCategoryOverrides(category.Id))); });
                        trans.Commit();
                    }
                    return true;
                }
                return false;
            } catch (Exception e) {
                // The error is shown with the title appended and a rollback is attempted; any
                // exception from the rollback is ignored.
                Common.ShowError(e, StringDecoder.Decode(3354) + _title, null);
                try {
                    trans.RollBack();
                } catch { }
                return false;
            }
        }
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions) {
            actions = new List<UIAutomationAction>();
            try {
                if (ShowTaskDialog() == TaskDialogResult.Ok) {
                    // This passes BuiltInParameter.INVALID and null to _AddOverridesActions. The
                    // list is filled only after the user confirms; otherwise it stays empty and
                    // false is returned.
                    _AddOverridesActions(actions, BuiltInParameter.INVALID, null, true);
                    return true;
                }
                return false;
            } catch (Exception e) {
                Common.ShowError(e, StringDecoder.Decode(2272) + _title, null);
                return false;
            }
        }
        #endregion
    }
}
