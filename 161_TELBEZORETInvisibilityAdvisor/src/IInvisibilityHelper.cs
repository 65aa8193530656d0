/*
 * Contract for one check: Evaluate yields a VisibilityEvaluationResult, text properties describe
 * it, and Fix and TryGetAutomationActions report success as a bool.
 */
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal interface IInvisibilityHelper
	{		
		string Title
		{ get; }

		bool IsApplicable
		{ get; }

		bool CanFix
		{ get; }

		string Description
		{ get; }

		string FixDescription
		{ get; }

		bool Fix();

		bool TryGetAutomationActions(out List<UIAutomationAction> actions);

		VisibilityEvaluationResult Evaluate();

		string EvaluationMessage
		{ get; }
	}
}
