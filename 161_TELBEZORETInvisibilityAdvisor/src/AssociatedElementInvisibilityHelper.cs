/*
 * Checks whether an element is hidden in a view because of the elements associated with it, and
 * offers to isolate and select the element together with those associates. Evaluate returns
 * NotApplicable when the view or element fails IsValid or there are no associated elements, and
 * Visible when the element itself is visible; otherwise it scans the associates.
 * TryGetAutomationActions first asks for confirmation, then builds one id list and passes it to
 * IsolateElements and then SelectElements. The action list it hands back is always empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using TELBEZO.Util;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class AssociatedElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AssociatedElementInvisibilityHelper(IAElement element, IAView view) : base(element, view)
		{
			// The title set here is also appended to the error text shown when
			// TryGetAutomationActions throws.
			this.title = "RET.IA.Diag.000181".Localize((object)null);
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
				return true;
			}
		}

		string IInvisibilityHelper.Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "RET.IA.Diag.000181".Localize((object)null);
			}
		}

		string IInvisibilityHelper.FixDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.AssociatedElement;
			}
		}

		string IInvisibilityHelper.EvaluationMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "RET.IA.Diag.000181".Localize((object)null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
		{
			VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;
			// Validity is tested first, so the later calls on element and view are reached only
			// once both pass IsValid.
			if (!this.view.IsValid() || !this.element.IsValid())
			{
				result = VisibilityEvaluationResult.NotApplicable;
			}
			else if (this.element.GetAssociatedElements().Count == 0)
			{
				result = VisibilityEvaluationResult.NotApplicable;
			}
			else if (this.view.IsElementVisible(this.element))
			{
				result = VisibilityEvaluationResult.Visible;
			}
			else
			{
				// The result starts as Visible and is lowered during the scan. A linked associate
				// turns it to Unknown and the scan goes on, while the first non-linked associate
				// that the view does not show gives Invisible and ends the loop. For example,
				// associates [linked, local visible] give Unknown, and [linked, local hidden] give
				// Invisible.
				result = VisibilityEvaluationResult.Visible;
				foreach (IAElement current in this.element.GetAssociatedElements())
				{
					if (current.IsLinked())
					{
						result = VisibilityEvaluationResult.Unknown;
					}
					else if (!this.view.IsElementVisible(current))
					{
						result = VisibilityEvaluationResult.Invisible;
						break;
					}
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
			actions = new List<UIAutomationAction>();
			bool result;
			try
			{
				if (this.ShowFixConfirmationDialog() == TaskDialogResult.Ok)
				{
					// Linked associates add the id of their link instance instead of their own,
					// and those whose LinkInstance is null are skipped.
					List<ElementId> list = new List<ElementId>();
					foreach (IAElement current in this.element.GetAssociatedElements())
					{
						if (current.IsLinked())
						{
							if (current.LinkInstance != null)
							{
								list.Add(current.LinkInstance.Id);
							}
						}
						else
						{
							list.Add(current.RevitElement.Id);
						}
					}
					// The element itself is added last, so the isolated and selected set is its
					// associates plus itself. Duplicate ids are not removed: two associates in the
					// same link add that link instance id twice.
					list.Add(this.element.RevitElement.Id);
					this.IsolateElements(list);
					this.SelectElements(list);
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception innerException)
			{
				// Any exception is reported with the title and becomes false, so the caller sees
				// the same result as a cancelled dialog.
				Common.ShowError(innerException, "RET.IA.Diag.000182".Localize((object)null) + this.title, null);
				result = false;
			}
			return result;
		}
	}
}
