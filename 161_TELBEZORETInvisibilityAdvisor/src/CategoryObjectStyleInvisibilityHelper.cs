/*
 * Judges whether the line colours of the element's categories can be seen against the active
 * view's background, and repaints them if not. Evaluate compares the background with the line
 * colour of each category that _ForEachCategory visits from the element's category; any one that
 * compares as Dark makes the result Invisible. Fix asks for confirmation through the task dialog,
 * then sets every visited category's line colour to one contrast colour inside a single
 * transaction. TryGetAutomationActions also asks first, but it prepares and posts a Revit command
 * and appends follow-up actions instead of editing the document itself.
 */
namespace TELBEZO.RET.InvisibilityAdvisor {
    using System;
    using System.Collections.Generic;
    using TELBEZO.RET.InvisibilityAdvisor.Properties;  
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;



    internal class CategoryObjectStyleInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {
        #region Constructor
        internal CategoryObjectStyleInvisibilityHelper(IAElement element, IAView view) :
                base(element, view) {
                _title = StringDecoder.Decode(6200);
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
            return StringDecoder.Decode(6276);
        } }
        string IInvisibilityHelper.FixDescription { get {
            return TELBEZO.RET.InvisibilityAdvisor.Properties.Resources.ObjectStyle;
        } }
        string IInvisibilityHelper.EvaluationMessage { get {
            return StringDecoder.Decode(6276);
        } }
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate() {
            VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;
            // An invalid view or element, or an element with no category, is reported as
            // NotApplicable rather than Invisible, so this check does not flag it.
            if (TheActiveView.Valid() == false || TheElement.Valid() == false) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (TheElement.Category == null) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else {
                // by default visible
                Color backgroundColor = TheActiveView.GetBackgroundColor();
                bool visible = true;
                // check whether each category's line color stands out from the background
                _ForEachCategory(TheElement.Category, c => { visible = visible && _ColorCompare(backgroundColor, c.LineColor, 0) != ColorIntensity.Dark; });
                result = visible == true ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible;
            }
            return result;
        }
        bool IInvisibilityHelper.Fix() {
            Transaction trans = null;
            try {
                // If the user does not confirm the dialog, nothing changes and false is returned.
                if (ShowTaskDialog() == TaskDialogResult.Ok) {
                    Color foregroundColor = TheActiveView.GetBackgroundColor();
                    if (foregroundColor != null) {
                        // Each channel above 100 becomes 0 and every other channel becomes 255. A
                        // white background (255,255,255) gives black, (30,30,30) gives white, and
                        // (200,50,200) gives (0,255,0).
                        foregroundColor = new Color(foregroundColor.Red > 100 ? (byte)0 : (byte)255, foregroundColor.Green > 100 ? (byte)0 : (byte)255, foregroundColor.Blue > 100 ? (byte)0 : (byte)255);
                    } else {
                        // With no background colour available, a fixed mid-light grey is used
                        // instead.
                        foregroundColor = new Color(200, 200, 200);
                    }
                    using (trans = new Transaction(_GetDocument())) {
                        trans.Start(_GetTransactionName());
                        // Every category visited gets the same colour, and all the writes sit in
                        // the one open transaction.
                        _ForEachCategory(TheElement.Category, category => { category.LineColor = foregroundColor; });
                        try {
                            // The two moves of 0.0001 along X cancel out, so the element ends
                            // where it started. Any exception from moving is ignored, so the
                            // colour change still commits.
                            TheElement.RevitElement.Location.Move(XYZ.BasisX.Multiply(0.0001));
                            TheElement.RevitElement.Location.Move(XYZ.BasisX.Multiply(-0.0001));
                        } catch { }
                        trans.Commit();
                    }
                    return true;
                }
                return false;
            } catch (Exception e) {
                // On failure the error is shown with the title appended and a rollback is
                // attempted. Any exception from the rollback itself is swallowed, and false is
                // returned.
                Common.ShowError(e, StringDecoder.Decode(3354) + _title, null);
                try {
                    trans.RollBack();
                } catch { }
                return false;
            }
        }
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions) {
            // actions starts empty and stays empty when the user cancels.
            actions = new List<UIAutomationAction>();
            try {
                if (ShowTaskDialog() == TaskDialogResult.Ok) {
                    _PrepareForCommand();
                    _PostCommand((PostableCommand)32947);
                    _AddPerformFixActions(actions);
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
