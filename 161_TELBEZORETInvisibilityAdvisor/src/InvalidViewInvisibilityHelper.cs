/*
 * Reports the whole check as Invisible when the view fails IsValid, and as NotApplicable
 * otherwise. The element passed to the base constructor is never read here. Title, Description and
 * EvaluationMessage share one localization key. No fix and no automation actions are offered.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using TELBEZO.Util;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class InvalidViewInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InvalidViewInvisibilityHelper(IAElement element, IAView view) : base(element, view)
		{
			this.title = "RET.IA.Diag.000226".Localize((object)null);
		}

		string IInvisibilityHelper.Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.title;
			}
		}

		bool IInvisibilityHelper.IsApplicable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		bool IInvisibilityHelper.CanFix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		string IInvisibilityHelper.Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "RET.IA.Diag.000226".Localize((object)null);
			}
		}

		string IInvisibilityHelper.FixDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ViewDeleted;
			}
		}

		string IInvisibilityHelper.EvaluationMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "RET.IA.Diag.000226".Localize((object)null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
		{
			VisibilityEvaluationResult result = VisibilityEvaluationResult.NotApplicable;
			// Only the view is tested, so the element's state cannot change the outcome. For
			// example, a valid element in an invalid view still gives Invisible, and an invalid
			// element in a valid view gives NotApplicable.
			if (!this.view.IsValid())
			{
				result = VisibilityEvaluationResult.Invisible;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IInvisibilityHelper.Fix()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions)
		{
			// Null actions together with false tell callers there is nothing to automate.
			actions = null;
			return false;
		}
	}
}
