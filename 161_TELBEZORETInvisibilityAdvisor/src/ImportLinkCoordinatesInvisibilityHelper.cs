/*
 * Flags an imported CAD instance whose bounding box reaches past a fixed coordinate limit as the
 * reason it is not seen, and guides the user to link the file again. Evaluate works only on an
 * ImportInstance that has a bounding box. The automation path turns off the current instance's
 * display and then posts Revit's Link CAD command.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class ImportLinkCoordinatesInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal ImportLinkCoordinatesInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            Title = "Importing Linking has Weird Coordinates";
        }

        String IInvisibilityHelper.Title { get => Title; }
        bool IInvisibilityHelper.IsApplicable { get { return false; } }
        bool IInvisibilityHelper.CanFix { get { return true; } }
        String IInvisibilityHelper.Description { get { return "Re-Link the File"; } }
        String IInvisibilityHelper.FixDescription { get { return Properties.Resources.LinkOrImportCoords; } }
        String IInvisibilityHelper.EvaluationMessage { get { return "Re-Link the File"; } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Unknown survives only when the instance has no bounding box.
            VisibilityEvaluationResult visible= VisibilityEvaluationResult.Unknown;
            if(!Helper.HasValue(SideView) || !Helper.HasValue(CoreAnalyzedElement))
            {
                visible = VisibilityEvaluationResult.NotApplicable;
            }
            else if (!(CoreAnalyzedElement is ImportInstance))
            {
                visible = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                ImportInstance imp = CoreAnalyzedElement as ImportInstance;
                // Passing null asks for the model bounding box rather than one tied to a view, so
                // the result does not depend on the side view.
                BoundingBoxXYZ bb = imp.get_BoundingBox(null);
                if(bb==null)
                {
                    visible = VisibilityEvaluationResult.Unknown;
                }
                else
                {
                    // A single coordinate outside -52800 to 52800 is enough, and the bound itself
                    // counts as inside. A box with Min.X = -60000 and everything else in range is
                    // Invisible, while one spanning -1000 to 1000 on every axis is Visible.
                    double limit = 52800;
                    if (bb.Min.X < -limit || bb.Min.Y < -limit || bb.Min.Z < -limit || bb.Max.X > limit || bb.Max.Y > limit || bb.Max.Z > limit)
                    {
                        visible = VisibilityEvaluationResult.Invisible;
                    }
                    else
                    {
                        visible = VisibilityEvaluationResult.Visible;
                    }
                }
            }

            return visible;
        }

        bool IInvisibilityHelper.Fix() { return false; }
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> stepsForTask)
        {
            // The list stays empty, and no confirmation prompt comes before the display is turned
            // off.
            stepsForTask = new List<UIAutomationAction>();
            try
            {
                FocusRevit();
                TurnOffDisplayOfElement();

                PostStackedCommandUsingEvent(PostableCommand.LinkCAD);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the Revit calls is shown to the user and the method reports
                // false.
                Common.ShowError(ex, "Error: " + Title, null);
                return false;
            }
        }
    }

}
