/*
 * Reports a linked element that fails IsValid as Invisible, and everything else, including every
 * non-linked element, as NotApplicable. This is the mirror of the non-linked check, and the view
 * plays no part. The title key differs from the key used for Description and EvaluationMessage. No
 * fix and no automation actions are offered.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using TELBEZO.Util;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class InvalidLinkedElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InvalidLinkedElementInvisibilityHelper(IAElement element, IAView view) : base(element, view)
		{
			this.title = "RET.IA.Diag.000202".Localize((object)null);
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
				// This key is not the one the constructor uses for the title.
				return "RET.IA.Diag.000212".Localize((object)null);
			}
		}

		string IInvisibilityHelper.FixDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.ElementLinkDeleted;
			}
		}

		string IInvisibilityHelper.EvaluationMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "RET.IA.Diag.000212".Localize((object)null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
		{
			VisibilityEvaluationResult result = VisibilityEvaluationResult.NotApplicable;
			// Both conditions must hold: linked and invalid gives Invisible, while linked and
			// valid, or non-linked and invalid, stays NotApplicable.
			if (this.element.IsLinked() && !this.element.IsValid())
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
			// Null actions with false mean nothing can be automated for this case.
			actions = null;
			return false;
		}
	}
}
