/*
 * Checks whether the per-element graphic overrides in the active view hide the element, and
 * replaces them with settings that show it. Evaluate reports family documents as NotApplicable and
 * elements that ignore overrides as Visible. Otherwise it classifies the element's override
 * settings through _GetVisibilityEvaluationResultForSetting. Fix writes back
 * _GetVisibilitySettingThatsAlwaysVisible of the current settings in one transaction, and
 * TryGetAutomationActions posts a Revit command. Unlike the two category helpers, neither method
 * shows the task dialog first.
 */
namespace TELBEZO.RET.InvisibilityAdvisor {
    using System;
    using System.Collections.Generic;
    using TELBEZO.RET.InvisibilityAdvisor.Properties;

    
    using OverrideGraphicSettings = Autodesk.Revit.DB.OverrideGraphicSettings;
    using PostableCommand = Autodesk.Revit.UI.PostableCommand;
    using Transaction = Autodesk.Revit.DB.Transaction;

    internal class ObjectStyleOverridesInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {
        #region Constructor
            internal ObjectStyleOverridesInvisibilityHelper(IAElement element, IAView view) :
                base(element, view) {
                _title = StringDecoder.Decode(6060);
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
            return StringDecoder.Decode(6156);
        } }
        string IInvisibilityHelper.FixDescription { get {
            return TELBEZO.RET.InvisibilityAdvisor.Properties.Resources.ObjectStyleOverrides;
        } }
        string IInvisibilityHelper.EvaluationMessage { get {
            return StringDecoder.Decode(6156);
        } }
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate() {
            VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;
            if (TheActiveView.Valid() == false || TheElement.Valid() == false) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (_GetDocument().IsFamilyDocument == true) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (TheElement.IgnoresOverrides() == true) {
                result = VisibilityEvaluationResult.Visible;
            } else {
                // The overrides are read from the active view itself, not from a view template.
                OverrideGraphicSettings settings = TheActiveView.RevitView.GetElementOverrides(TheElement.RevitElement.Id);
                result = _GetVisibilityEvaluationResultForSetting(settings);
            }
            return result;
        }
        bool IInvisibilityHelper.Fix() {
            Transaction trans = null;
            try {
                // The current settings are read before the transaction starts, so the new settings
                // are derived from what the view holds now.
                OverrideGraphicSettings settings = TheActiveView.RevitView.GetElementOverrides(TheElement.RevitElement.Id);
                using (trans = new Transaction(_GetDocument())) {
                    trans.Start(_GetTransactionName());
                    // The same element id in the same active view is written back, replacing the
                    // previous overrides as a whole.
                    TheActiveView.RevitView.SetElementOverrides(TheElement.RevitElement.Id, _GetVisibilitySettingThatsAlwaysVisible(settings));
                    trans.Commit();
                }
                return true;
            } catch (Exception e) {
                // The error is shown with the title appended and a rollback is attempted; any
                // exception from the rollback is swallowed and false is returned.
                Common.ShowError(e, StringDecoder.Decode(3354) + _title, null);
                try {
                    trans.RollBack();
                } catch { }
                return false;
            }
        }
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions) {
            // actions is always returned empty; true only means the command was posted without an
            // exception.
            actions = new List<UIAutomationAction>();
            try {
                _PrepareForCommand();
                _PostCommand((PostableCommand)35265);
                return true;
            } catch (Exception e) {
                Common.ShowError(e, StringDecoder.Decode(2272) + _title, null);
                return false;
            }
        }
        #endregion
    }
}
