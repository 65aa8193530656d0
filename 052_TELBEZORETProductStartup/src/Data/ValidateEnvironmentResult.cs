/*
 * Pairs a Revit command Result with an error message that starts as empty rather than null.
 */
using Autodesk.Revit.UI;
namespace TELBEZO.RET.ProductStartup.Data
{
	public class ValidateEnvironmentResult
	{
		public Autodesk.Revit.UI.Result AutoDeskResult { get; set; }

		public string ErrorMessage { get; set; }

		public ValidateEnvironmentResult()
		{
			ErrorMessage = string.Empty;
		}
	}
}
