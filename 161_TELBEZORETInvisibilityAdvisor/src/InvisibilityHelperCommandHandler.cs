using System;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	class InvisibilityHelperCommandHandler : IExternalEventHandler
	{
		private InvisibilityHelperUserInterface _InvisibilityHelper = null;

		internal InvisibilityHelperCommandHandler(InvisibilityHelperUserInterface invisibilityHelper)
		{
			_InvisibilityHelper = invisibilityHelper;
		}

		/// <summary>
		/// Handles one pending Fix or Show request. Any other value, including None, does nothing.
		/// </summary>
		public void Execute(UIApplication app)
		{
			try
			{
				AddInRevitCommand cmd = this._InvisibilityHelper._cmdInfo.GetAndResetCommand();
				if (cmd == AddInRevitCommand.Fix)
					_InvisibilityHelper.ApplyFix();
				else if (cmd == AddInRevitCommand.Show)
					_InvisibilityHelper.ReportEvaluations();
			}
			catch(Exception ex)
			{
                Common.ShowError(ex, "9830");
			}
            finally
            {
                // If the handler has subscribed to this event, then notify that we've completed
                /*
                 * Note: this must be the last statement, because a consumer of the event
                 * may wish to subsequently dispose of this instance (following Revit's 
                 * lead of only raising the Completed event after doing all of its own 
                 * processing that may be needed).
                 */
                if (this._InvisibilityHelper.ExternalEventCompleted != null)
                {
                    this._InvisibilityHelper.ExternalEventCompleted(this, new EventArgs());
                }
            }
		}

		public string GetName()
		{
			return Common.ProductName;
		}
	}
}
