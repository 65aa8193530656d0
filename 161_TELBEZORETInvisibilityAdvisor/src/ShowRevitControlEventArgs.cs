using System;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Represents the event argument class that is passed via the ShowRevitControl choking
    /// point event.
    /// </summary>
    public class ShowRevitControlEventArgs : EventArgs
    {
        #region 'private Member Variables'
        /// <summary>
        /// The list is kept in the order it was given, because the steps that show a control only
        /// work when replayed in sequence.
        /// </summary>
        internal List<UIAutomationAction> automationActions;
        #endregion


        #region 'constructors & destructors'
        /// <summary>
        /// Initializes a new instance of the ShowRevitControlEventArgs class.
        /// </summary>
        /// <param name="automationActions">
        /// The UI automation actions in the accurate order
        /// that are required to show a control in the Revit UI.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ShowRevitControlEventArgs(List<UIAutomationAction> automationActions)
        {
            // The list is stored as given, not copied, so later changes to it by the caller are
            // seen by the handlers.
            this.automationActions = automationActions;
        }
        #endregion
    }
}
