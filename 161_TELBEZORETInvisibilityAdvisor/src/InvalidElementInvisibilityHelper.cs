/*
 * Reports a non-linked element that fails IsValid as Invisible, and every other case, linked
 * elements included, as NotApplicable. The view is not consulted. The title and the
 * Description/EvaluationMessage texts come from different localization keys. No fix and no
 * automation actions are offered.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using TELBEZO.Util;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class InvalidElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InvalidElementInvisibilityHelper(IAElement element, IAView view) : base(element, view)
		{
			this.title = "RET.IA.Diag.000211".Localize((object)null);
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
				// This key differs from the one used for the title in the constructor.
				return "RET.IA.Diag.000225".Localize((object)null);
			}
		}

		string IInvisibilityHelper.FixDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ElementDeleted;
			}
		}

		string IInvisibilityHelper.EvaluationMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "RET.IA.Diag.000225".Localize((object)null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
		{
			VisibilityEvaluationResult result = VisibilityEvaluationResult.NotApplicable;
			// IsLinked is tested before IsValid, so validity decides only for non-linked elements.
			// For example, non-linked and invalid gives Invisible, while linked and invalid stays
			// NotApplicable.
			if (!this.element.IsLinked() && !this.element.IsValid())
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
			// Returning false with a null list tells callers there is nothing to run.
			actions = null;
			return false;
		}
	}
}
