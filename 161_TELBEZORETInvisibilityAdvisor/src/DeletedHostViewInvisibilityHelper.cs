/*
 * Detects a view-specific element that is hidden because the view owning it no longer exists in
 * the document. Evaluate returns NotApplicable for an invalid view or element, or for an element
 * that is not view-specific. It returns Visible when the view shows the element. Otherwise it
 * looks up OwnerViewId and returns Invisible when that id is invalid or resolves to nothing or to
 * a non-View element, and Visible otherwise. No fix or automation actions are offered.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using TELBEZO.Util;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class DeletedHostViewInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DeletedHostViewInvisibilityHelper(IAElement element, IAView view) : base(element, view)
		{
			this.title = "RET.IA.Diag.000194".Localize((object)null);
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
				return "RET.IA.Diag.000194".Localize((object)null);
			}
		}

		string IInvisibilityHelper.FixDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.HostViewDeleted;
			}
		}

		string IInvisibilityHelper.EvaluationMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "RET.IA.Diag.000194".Localize((object)null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
		{
			VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;
			if (!this.view.IsValid() || !this.element.IsValid())
			{
				result = VisibilityEvaluationResult.NotApplicable;
			}
			else if (!this.element.RevitElement.ViewSpecific)
			{
				// Only view-specific elements carry an owner view id worth checking, so other
				// elements fall outside this helper.
				result = VisibilityEvaluationResult.NotApplicable;
			}
			else if (this.view.IsElementVisible(this.element))
			{
				result = VisibilityEvaluationResult.Visible;
			}
			else if (this.element.RevitElement.OwnerViewId.Equals(ElementId.InvalidElementId))
			{
				// An invalid owner id is treated as a lost host view, not as an unknown case.
				result = VisibilityEvaluationResult.Invisible;
			}
			else
			{
				// Document.GetElement returns null when no element with that id exists, which the
				// next test treats like a non-View element.
				Element element = this.GetDocument().GetElement(this.element.RevitElement.OwnerViewId);
				if (element == null || !(element is View))
				{
					result = VisibilityEvaluationResult.Invisible;
				}
				else
				{
					// The owner view still exists, so this helper has found no cause. Visible here
					// means "not this problem", not that the view shows the element.
					result = VisibilityEvaluationResult.Visible;
				}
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
			// No automation is offered, so actions is null rather than an empty list, and callers
			// must check the return value before using it.
			actions = null;
			return false;
		}
	}
}
