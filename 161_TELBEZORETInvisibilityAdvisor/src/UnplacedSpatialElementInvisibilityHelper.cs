/*
 * Detects rooms, spaces and areas that have no location and helps the user place them. Evaluate
 * looks only at whether the spatial element has a location. Fix does nothing.
 * TryGetAutomationActions does not ask the user first: it undocks the add-in properties, posts the
 * placement command that matches the element's type, and returns a pause followed by a click on
 * the placement group of the ribbon.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class UnplacedSpatialElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal UnplacedSpatialElementInvisibilityHelper(IAElement element, IAView view)
            : base(element, view)
        {
            // The same text also serves as FixDescription.
            this.Title = Resources.NotPlaced;
        }
        
        #region IInvisibilityHelper

        string IInvisibilityHelper.Title => Title;

        bool IInvisibilityHelper.IsApplicable => false;

        bool IInvisibilityHelper.CanFix => true;

        string IInvisibilityHelper.Description => Resources.UnplacedSpatialElementWhenTip;

        string IInvisibilityHelper.FixDescription => Resources.NotPlaced;

        string IInvisibilityHelper.EvaluationMessage => Resources.UnplacedSpatialElementWhenTip;

        /// <summary>
        /// A room, space or area that was never placed has no location: no view shows it. Any other
        /// element is not this helper's concern.
        /// </summary>
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // The pattern match both filters the element and binds it, so non-spatial elements
            // return early.
            if (!(Element.Element is SpatialElement spatialElement))
            {
                return VisibilityEvaluationResult.NotApplicable;
            }
            // A null Location gives Invisible; any location at all gives Visible.
            return spatialElement.Location == null ? VisibilityEvaluationResult.Invisible : VisibilityEvaluationResult.Visible;
        }

        bool IInvisibilityHelper.Fix()
        {
            // Always false; placing the element is left to the automation path.
            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> solution)
        {
            // The list is created first so the out value is never null, even when the method
            // returns false from the catch.
            solution = new List<UIAutomationAction>();

            try
            {
                UndockAddInProperties();
                
                // A 500 pause with no control path is queued first, ahead of any click.
                solution.Add(new UIAutomationAction(String.Empty, UIAutomationActionType.Pause, null, false, 500));
                
                // Room is tested before Space and Area. Each posts its own placement command and
                // then queues the same click on "RibbonPlaceControlGroup" in
                // "RibbonUserAssistanceTab".
                if (Element.Element is Autodesk.Revit.DB.Architecture.Room)
                {
                    PostCommand(PostableCommand.Room);
                    solution.Add(new UIAutomationAction(String.Empty,
                        UIAutomationActionType.ClickControl, 
                        new List<string>() 
                        { 
                            ControlType.TabControl, 
                            "RibbonUserAssistanceTab",
                            ControlType.Group, 
                            "RibbonPlaceControlGroup"
                        }, 
                        false, 
                        100));
                }
                else if (Element.Element is Space)
                {
                    PostCommand(PostableCommand.Space);
                    solution.Add(new UIAutomationAction(String.Empty,
                        UIAutomationActionType.ClickControl,
                        new List<string>()
                        {
                            ControlType.TabControl,
                            "RibbonUserAssistanceTab",
                            ControlType.Group,
                            "RibbonPlaceControlGroup"
                        },
                        false,
                        100));                    
                }
                else if (Element.Element is Area)
                {
                    PostCommand(PostableCommand.Area);
                    solution.Add(new UIAutomationAction(String.Empty,
                        UIAutomationActionType.ClickControl,
                        new List<string>()
                        {
                            ControlType.TabControl,
                            "RibbonUserAssistanceTab",
                            ControlType.Group,
                            "RibbonPlaceControlGroup"
                        },
                        false,
                        100));
                }

                // True is returned for any spatial element; for one that is not a room, space or
                // area, the list holds only the pause.
                return true;
            }
            catch (Exception ex)
            {
                // something went wrong
                Common.ShowError(ex, CommonDialogWindows.FixabilityProblemText + Title);
                // Failures are reported with the fixability text plus Title, and false is returned
                // with whatever actions were already added.
                return false;
            }
        }

        #endregion
    }
}
