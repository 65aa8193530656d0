/*
 * Works out why a chosen element may not show in a Revit view and helps bring it back. Geometric
 * tests project bounding-box points into the view's elevation plane and check them against crop
 * loops, the crop box and view depth, using a quadrant-winding point-in-polygon test. Other tests
 * compare graphic overrides, display style, phase and family visibility flags. Fixes post Revit
 * commands and queue UI Automation actions that FindTarget later replays with simulated clicks and
 * key presses. Instance members work on the element and view given to the constructor, while the
 * static element gatherer reads linked models through a cache that is reset on each run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Application = System.Windows.Forms.Application;
using Cursor = System.Windows.Forms.Cursor;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// Helper class built for caching fields and shorthand using on frequently used anonymous methods
	/// </summary>
	internal partial class InvisibilityHelper
	{
		/// <summary>
		/// Caption text that WarningCheckboxCaption exposes; the constructor sets it to empty.
		/// </summary>
		protected string warningCheckboxText;
		/// <summary>
		/// The element under investigation; set once in the constructor, and most instance checks
		/// read it.
		/// </summary>
		protected IAElement selectedElement;
		/// <summary>
		/// The view being advised on; it supplies the UI document, transforms, crop data and
		/// display settings to the instance methods.
		/// </summary>
		protected IAView iaView;
		internal static char placeholderChar = (char)7;
		/// <summary>
		/// Compares elements so that Except in GetAllInScopeElements can drop document elements
		/// already returned from the view.
		/// </summary>
		internal static ElementEqualityComparer idEqualityComparer = new ElementEqualityComparer();

		#region Win32

		/// <summary>
		/// Elements of each loaded link, keyed by link type name; GetAllInScopeElements replaces it
		/// at the start of each enumeration and GetLinkedElements fills it.
		/// </summary>
		private static Dictionary<string, List<IAElement>> LinkedModelElementsCache = new Dictionary<string, List<IAElement>>();
		/// <summary>
		/// Queues a window message and returns without waiting for it to be handled;
		/// SendKeyboardCommand uses it for key down and key up.
		/// </summary>
		[DllImport("USER32.DLL")]
		public static extern bool PostMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
		

		/// <summary>
		/// The Win32 keyboard message codes posted by SendKeyboardCommand.
		/// </summary>
		enum KEYBOARD_MSG : uint
		{
			WM_KEYDOWN = 0x100,
			WM_KEYUP = 0x101
		}

		/// <summary>
		/// Called with map type 0 to turn a key code into the scan code that goes into the keyboard
		/// message lParam.
		/// </summary>
		[DllImport("USER32.DLL")]
		private static extern uint MapVirtualKey(uint uCode, uint uMapType);
		/// <summary>
		/// Moves the screen cursor; PressMouse calls it before sending the button events.
		/// </summary>
		[DllImport("USER32.DLL", EntryPoint = "SetCursorPos")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool SetCursorPos(Int32 x, Int32 y);
		/// <summary>
		/// Sends synthetic mouse input at the current cursor position; PressMouse sends a press and
		/// a release.
		/// </summary>
		[DllImport("USER32.DLL", EntryPoint = "mouse_event")]
		public static extern void mouse_event(Int32 dwFlags, Int32 X, Int32 Y, Int32 dwData, Int32 dwExtraInfo);

		#endregion

		/// <summary>
		/// Creates the helper for an element in a view
		/// </summary>
		/// <param name="selectedElement"></param>
		/// <param name="iaView"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InvisibilityHelper(IAElement selectedElement, IAView iaView)
		{
			// Both references are kept for the helper's lifetime; no instance method replaces
			// them.
			this.selectedElement = selectedElement;
			this.iaView = iaView;
			warningCheckboxText = string.Empty;
		}
		/// <summary>
		/// Runs a revit command.
		/// </summary>
		/// <param name="command"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PostRevitCommand(PostableCommand command)
		{
			// PostCommand only queues the command, and Revit runs it after the current API call
			// returns, so work that must act on the opened dialog is queued as UI Automation
			// actions instead.
			RevitCommandId id = RevitCommandId.LookupPostableCommandId(command);
			RevitApplication.PostCommand(id);
		}
		/// <summary>
		/// Selects the specified elements
		/// </summary>
		/// <param name="toSelect"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SelectElements(List<ElementId> toSelect)
		{
			// A null or empty list leaves the current selection unchanged rather than clearing it.
			if (toSelect != null &&
				toSelect.Count > 0)
			{
				UIDocument.Selection.SetElementIds(toSelect);
			}
		}
		/// <summary>
		/// Selects the specified element
		/// </summary>
		/// <param name="c"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SelectElement(ElementId c)
		{
			SelectElements(new List<ElementId>() { c });
		}
		/// <summary>
		/// Selects the selected element
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SelectSelectedElement()
		{
			// A view-specific element is handled through its host view; if that host view is null
			// nothing is selected.
			if (selectedElement.ViewSpecific())
			{
				if (selectedElement.HostView != null)
				{
					SelectElement(selectedElement.HostView.Id);
				}
			}
			else
			{
				SelectElement(selectedElement.RepresentedBy.Id);
			}
		}
		/// <summary>
		/// Unhides the specified elements
		/// </summary>
		/// <param name="toUnhide"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void UnHideElements(List<ElementId> toUnhide)
		{
			if (toUnhide != null &&
				toUnhide.Count > 0)
			{
				// Only ids that still resolve in the document are passed on to ShowElements.
				List<ElementId> ids = new List<ElementId>();
				foreach (var item in toUnhide)
				{
					if (Document.GetElement(item) != null)
					{
						ids.Add(item);
					}
				}
				UIDocument.ShowElements(ids);
			}
		}
		/// <summary>
		/// Unhide the specified element
		/// </summary>
		/// <param name="c"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void UnHideElement(ElementId c)
		{
			UnHideElements(new List<ElementId>() { c });
		}
		/// <summary>
		/// Unhide the selected element
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void UnHideSelectedElement()
		{
			// Same routing as SelectSelectedElement: host view for view-specific elements,
			// otherwise the represented element.
			if (selectedElement.ViewSpecific())
			{
				if (selectedElement.HostView != null)
				{
					UnHideElement(selectedElement.HostView.Id);
				}
			}
			else
			{
				UnHideElement(selectedElement.RepresentedBy.Id);
			}
		}
		/// <summary>
		/// Activates the view being advised on
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ActivateAdvisorView()
		{
			ActivateView(iaView.Element);
		}
		/// <summary>
		/// Makes the specified view the active one, unless it already is
		/// </summary>
		/// <param name="view"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ActivateView(View view)
		{
			// Compares ids so that the view is only reassigned when it differs from the active
			// one, or when there is no active view.
			if (UIDocument.ActiveView == null || UIDocument.ActiveView.Id != view.Id)
			{
				UIDocument.ActiveView = view;
			}
		}
		/// <summary>
		/// Shows help for this tool
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ShowHelp()
		{
			// The help image form is shown modeless, then the Properties palette is opened next to
			// it.
			new HelperImageForm(Resources1.stillHelpImage).Show();
			RevitApplication.GetDockablePane(DockablePanes.BuiltInDockablePanes.PropertiesPalette).Show();
		}

		/// <summary>
		/// Gets the caption of the warning check box
		/// </summary>
		protected string WarningCheckboxCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Concatenating with an empty string turns a null field into an empty caption, so
				// callers never get null.
				return "" + warningCheckboxText;
			}
		}

		/// <summary>
		/// Creates the dialog warning that a change may make the element invisible
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TaskDialog GetInvisibilityWarningDialog()
		{
			// The dialog is built but not shown; the caller decides buttons and calls Show.
			TaskDialog td = new TaskDialog("Proceed?");
			td.MainContent = "Changes to element projection lines or transparency will usually cause it to be invisible" +
							"\n To see the element, it will be necessary to reverse the action.";
			td.ExpandedContent =
				$"\nElement Id: {this.selectedElement.UniqueString}" + Environment.NewLine +
				$"\nView: {this.iaView.UniqueString}" + Environment.NewLine +
				"\nProceed?";
			return td;
		}
		/// <summary>
		/// Checks if a warning should be show and shows it
		/// </summary>
		/// <returns>The user's answer, or Ok when no warning is shown</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TaskDialogResult ShowVisibilityDisruptionWarning()
		{
			// When the user has turned warnings off, no dialog appears and Ok is returned so
			// callers go ahead.
			if (UserSettings.GetUserSettings().ShowWarningForVisibilityChanges)
			{
				TaskDialog td = new TaskDialog("PROCEED?");
				td.MainInstruction =
						"Some changes to element projection lines or transparency will usually cause it to be invisible." +
						"\nTo see the element, it will be necessary to reverse the action.";
				td.MainContent = "";
				td.ExpandedContent =
									$"\nElement Id: {this.selectedElement.UniqueString}" + Environment.NewLine +
									$"\nView: {this.iaView.UniqueString}";
				td.ExtraCheckBoxText = Resources1.warningCheckboxText;
				td.CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel;

				TaskDialogResult result = td.Show();
				// The setting is only turned off and saved when the user ticked the box and
				// pressed Ok; ticking it and cancelling keeps future warnings.
				if (result == TaskDialogResult.Ok && td.WasExtraCheckBoxChecked())
				{
					UserSettings.GetUserSettings().ShowWarningForVisibilityChanges = false;
					UserSettings.GetUserSettings().Save();
				}
				return result;
			}
			return TaskDialogResult.Ok;
		}

		/// <summary>
		/// Tries to make the selected element visible by modifying it's Visible, Workset parameters or view templated
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void TryMakingSelectedElementVisible(List<UIAutomationAction> actions, BuiltInParameter bltInParam = BuiltInParameter.INVALID, string secondStep = null, bool onlyForTemplateView = true)
		{
			View theView;
			// With no parameter given, the controlling view is chosen from the element's category
			// type; otherwise from the given parameter.
			if(bltInParam == BuiltInParameter.INVALID)
			{
				theView = GetViewToUnhideElementIn();
			}
			else
			{
				theView = GetParameterControllerView(bltInParam);
			}
			// If the advised view itself controls the setting, or a template is accepted here
			// because onlyForTemplateView is false, Visibility/Graphics is opened directly on the
			// advised view.
			if (theView.Id.Equals(iaView.Element.Id) ||
				(!onlyForTemplateView && theView.IsTemplate))
			{
				ActivateAdvisorView();
				PostRevitCommand(PostableCommand.VisibilityOrGraphics);
			}
			else
			{
				// A template is selected rather than activated; an ordinary controlling view is
				// made active before Manage View Templates is posted.
				if (theView.IsTemplate)
				{
					SelectElement(theView.Id);
				}
				else
				{
					ActivateView(theView);
				}
				PostRevitCommand(PostableCommand.ManageViewTemplates);
				// These queued actions pick the controlling view's name in a list and then click a
				// control; in FindTarget the second hierarchy entry is the searched name and the
				// last two are pixel offsets of 41 from its left and top.
				actions.Add(new UIAutomationAction("Hide Category Options", UIAutomationActionType.SelectFromList, new List<string> { theView.Name }, false, 100));
				actions.Add(new UIAutomationAction("Hide Category Options", UIAutomationActionType.ClickControl, new List<string> { null, "ButtonTypeId", "41", "41" }, false, 500));
			}
			// Without an explicit tab the tab is chosen from the element's kind; with one, that
			// tab is selected directly.
			if (string.IsNullOrEmpty(secondStep))
			{
				CheckForAdvancedVisibilitySettings(actions);
			}
			else
			{
				BypassRevitVisibilityDialog(actions, secondStep);
			}
		}

		/// <summary>
		/// Adds UIAutomation action to elements parameters were Linked with visibility
		/// </summary>
		/// <param name="actions"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CheckForAdvancedVisibilitySettings(List<UIAutomationAction> actions)
		{
			// Checks run in order import, family instance, link, then category type; model
			// categories and unmatched types queue no tab action.
			if (selectedElement.RepresentedBy is ImportInstance)
			{
				BypassRevitVisibilityDialog(actions, "Imported Category Visibility");
			}
			else if (selectedElement.RepresentedBy is FamilyInstance)
			{
				BypassRevitVisibilityDialog(actions, "Family Visibility");
			}
			else if (selectedElement.RepresentedBy is RevitLinkInstance)
			{
				BypassRevitVisibilityDialog(actions, "Link Visibility");
			}
			else 
			{
				switch (selectedElement.GetCategoryType())
				{
					case CategoryType.AnalyticalModel:
						BypassRevitVisibilityDialog(actions, "Analytical Visibility");
						break;
					case CategoryType.Annotation:
						BypassRevitVisibilityDialog(actions, "Annotation Category Visibility");
						break;
					case CategoryType.Model:
						//settings left default...
						break;
				}
			}
		}
		/// <summary>
		/// Takes automation actions to bypass the VC settings dialog then selects a tab within it
		/// </summary>
		/// <param name="actions"></param>
		/// <param name="tab"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void BypassRevitVisibilityDialog(List<UIAutomationAction> actions, string tab)
		{
			// Queues one SelectTab action aimed at the Visibility/Graphic Overrides window.
			actions.Add(new UIAutomationAction("Visibility/Graphic Overrides", UIAutomationActionType.SelectTab, new List<string> { tab }, false, 100));
		}
		/// <summary>
		/// Takes automation actions to bypass the VC settings dialog then selects the relevant tab within it
		/// </summary>
		/// <param name="actions"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void BypassRevitVisibilityDialog(List<UIAutomationAction> actions)
		{
			// Uses different tab captions from CheckForAdvancedVisibilitySettings; model
			// categories and other category types queue nothing.
			if (selectedElement.RepresentedBy is ImportInstance)
			{
				actions.Add(new UIAutomationAction("Visibility/Graphic Overrides", UIAutomationActionType.SelectTab, new List<string> { "Imported Categories" }, false, 100));
			}
			else
			{
				switch (selectedElement.GetCategoryType())
				{
					case CategoryType.AnalyticalModel:
						actions.Add(new UIAutomationAction("Visibility/Graphic Overrides", UIAutomationActionType.SelectTab, new List<string> { "Analytical Model Categories" }, false, 100));
						break;
					case CategoryType.Annotation:
						actions.Add(new UIAutomationAction("Visibility/Graphic Overrides", UIAutomationActionType.SelectTab, new List<string> { "Annotation Categories" }, false, 100));
						break;
				}
			}
		}
		/// <summary>
		/// Recursively iterates category hierarchy and runs an action for each
		/// </summary>
		/// <param name="c"></param>
		/// <param name="action"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static void IterateCategoryTree(Category c, Action<Category> action)
		{
			// Direct subcategories come first, then the category and each ancestor; for a
			// subcategory S of P the action sees S's own subcategories, then S, then P.
			foreach (Category subCate in c.SubCategories)
			{
				action.Invoke(subCate);
			}
			while (c != null)
			{
				action.Invoke(c);
				c = c.Parent;
			}
		}
		/// <summary>
		/// Checks whether the selected element is clipped by the crop regions of the view
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected VisibilityEvaluationResult EvaluateClipping()
		{
			// Whether the element's hosting view is the active one decides which crop loops are
			// read and is passed, negated, to the clip test.
			bool hostedInView = selectedElement.ActiveIsHostingView();
			List<CurveLoop> cropLoops = iaView.GetCropLoops(hostedInView);
			// No crop loops means nothing crops the element, so it counts as visible; no
			// bounding-box points gives Unknown.
			if (cropLoops == null)
			{
				return VisibilityEvaluationResult.Visible;
			}
			else if (selectedElement.GetBoundingBoxPoints() != null)
			{
				bool clipped = false;
				foreach (CurveLoop loop in cropLoops)
				{
					// The first loop that clips the element ends the search; the elevation
					// transform brings points into the view's plane.
					if (selectedElement.IsClippedBy(loop, iaView.GetElevationTransform(), !hostedInView))
					{
						clipped = true;
						break;
					}
				}
				return clipped ? VisibilityEvaluationResult.Invisible : VisibilityEvaluationResult.Visible;
			}
			return VisibilityEvaluationResult.Unknown;
		}

		/// <summary>
		/// Checks if the project lines are drawn over the crop regions or crop box
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected VisibilityEvaluationResult EvaluateCropping()
		{
			bool view = selectedElement.ActiveIsHostingView();
			// A null boundary box means the view has no peripheral bounds to crop against, so the
			// element counts as visible.
			BoundingBoxXYZ bb = iaView.PheriferalViewBoundariesTransformed();

			if (bb == null)
			{
				return VisibilityEvaluationResult.Visible;
			}
			else if (selectedElement.GetBoundingBoxPoints() != null)
			{
				// A clip against the box gives Invisible; missing bounding-box points fall through
				// to Unknown.
				return selectedElement.IsClippedBy(bb, !view)
					? VisibilityEvaluationResult.Invisible
					: VisibilityEvaluationResult.Visible;
			}
			return VisibilityEvaluationResult.Unknown;
		}

		/// <summary>
		/// Gets points for the places where the element overlaps the crop boundary or crop box
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected List<XYZ> GetRelevantClipPointsForClipping()
		{
			// Returns an empty list when the element has no bounding-box points.
			List<XYZ> output = new List<XYZ>();
			if (selectedElement.GetBoundingBoxPoints() != null)
			{
				bool isView = selectedElement.ActiveIsHostingView();
				List<CurveLoop> cropLoops = iaView.GetCropLoops(isView);

				// With no crop loops every bounding-box point is relevant.
				if (cropLoops == null)
				{
					output.AddRange(selectedElement.GetBoundingBoxPoints());
				}
				else
				{
					var es2 = iaView.GetElevationTransform();
					List<List<UV>> points = new List<List<UV>>();
					foreach (var item in cropLoops)
					{
						// Each loop is projected to UV once before the points are tested.
						points.Add(ProjectToUV(item, es2));
					}
					foreach (XYZ ppp in selectedElement.GetBoundingBoxPoints())
					{
						// The test uses the point's X and Y after the elevation transform, but the
						// untransformed point is what is added; the break stops a point being
						// added once per loop.
						XYZ p1 = es2.OfPoint(ppp);
						UV pp = new UV(p1.X, p1.Y);
						foreach (var item in points)
						{
							if (IsPointIn(item, pp))
							{
								output.Add(ppp);
								break;
							}
						}
					}
				}
			}
			return output;
		}

		/// <summary>
		/// Gets points for the places where the element overlaps the crop boundary or crop box
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected List<XYZ> GetRelevantClipPointsForCropping()
		{
			List<XYZ> output = new List<XYZ>();
			Transform es2 = iaView.GetElevationTransform();

			// With an active crop box only points inside its XY bounds are kept; otherwise every
			// bounding-box point is returned.
			if (iaView.Element.CropBoxActive)
			{
				iaView.GetCropXYBounds(out double minX,
										out double minY,
										out double maxX,
										out double maxY);
				output = XYZsContainedWithin(selectedElement, es2, minX, minY, maxX, maxY);
			}
			else
			{
				foreach (var item in selectedElement.GetBoundingBoxPoints())
				{
					output.Add(item);
				}
			}
			return output;
		}

		/// <summary>
		/// Gets the workset for the selected element, if it has one
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected WorksetId GetSelectedElementWorkset()
		{
			WorksetId worksetId = null;
			// A view-specific element reports its host view's workset, other elements their own.
			if (selectedElement.ViewSpecific())
			{
				worksetId = selectedElement.HostView.WorksetId;
			}
			else
			{
				worksetId = selectedElement.RepresentedBy.WorksetId;
			}
			return worksetId;
		}

		/// <summary>
		/// Gets the specific view whose VC settings dominate the visibility of the selected element
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected View GetViewToUnhideElementIn()
		{
			// Import instances use the import visibility parameter; otherwise the category type
			// chooses analytical, annotation or model, and an element with no category or another
			// type keeps INVALID.
			BuiltInParameter bltInParam = BuiltInParameter.INVALID;
			if (selectedElement.RepresentedBy is ImportInstance)
			{
				bltInParam = BuiltInParameter.VIS_GRAPHICS_IMPORT;
			}
			else
			{
				Category cat = selectedElement.Category;
				if (cat != null)
				{
					switch (cat.CategoryType)
					{
						case CategoryType.AnalyticalModel:
							bltInParam = BuiltInParameter.VIS_GRAPHICS_ANALYTICAL_MODEL;
							break;
						case CategoryType.Annotation:
							bltInParam = BuiltInParameter.VIS_GRAPHICS_ANNOTATION;
							break;
						case CategoryType.Model:
							bltInParam = BuiltInParameter.VIS_GRAPHICS_MODEL;
							break;
					}
				}
			}
			return GetParameterControllerView(bltInParam);
		}
		/// <summary>
		/// Gets the view, or its template, that controls the given parameter for the advised view
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected View GetParameterControllerView(BuiltInParameter param)
		{
			return GetParameterControllerView(iaView.Element, param);
		}
		/// <summary>
		/// Gets the view, or its template, that controls the given parameter
		/// </summary>
		/// <param name="v"></param>
		/// <param name="param"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static View GetParameterControllerView(View v, BuiltInParameter param)
		{
			// A view with no template controls all its own settings.
			if (v.ViewTemplateId == ElementId.InvalidElementId)
			{
				return v;
			}
			View template = v.Document.GetElement(v.ViewTemplateId) as View;
			if (template != null)
			{
				// A parameter listed as non-controlled by the template is set on the view itself;
				// otherwise the template owns it and is returned.
				if (template.GetNonControlledTemplateParameterIds().Select(x => x.IntegerValue).Contains((int)param))
				{
					return v;
				}
				else
				{
					return template;
				}
			}
			// If the template id does not resolve to a view, the view itself is returned.
			return v;
		}

		/// <summary>
		/// Gets a copy of the override settings without transparency and line colour overrides
		/// </summary>
		/// <param name="original"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected OverrideGraphicSettings GetNTransparentOverrides(OverrideGraphicSettings original)
		{
			// Works on a copy so the caller's settings object keeps its values; surface
			// transparency goes to 0 and both line colours to an invalid colour, which removes
			// those overrides.
			OverrideGraphicSettings result = new OverrideGraphicSettings(original);
			result.SetSurfaceTransparency(0);
			result.SetCutLineColor(Autodesk.Revit.DB.Color.InvalidColorValue);
			result.SetProjectionLineColor(Autodesk.Revit.DB.Color.InvalidColorValue);
			return result;
		}

		/// <summary>
		/// Check the element visibility override settings to determine if lines are overridden in obvious ways
		/// </summary>
		/// <param name="overrides"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected VisibilityEvaluationResult CheckOverrideSettings(OverrideGraphicSettings overrides)
		{
			// No overrides counts as visible; full transparency of 100 is invisible; an unset
			// projection line colour counts as visible; only then is the line colour compared with
			// the background.
			if (overrides == null)
			{
				return VisibilityEvaluationResult.Visible;
			}
			else if (overrides.Transparency == 100)
			{
				return VisibilityEvaluationResult.Invisible;
			}
			else if (!overrides.ProjectionLineColor.IsValid)
			{
				return VisibilityEvaluationResult.Visible;
			}
			Autodesk.Revit.DB.Color viewBackground = iaView.GetViewBackground();
			return CheckOverrideSettings(overrides, viewBackground);
		}

		/// <summary>
		/// Check the element visibility override settings to determine if lines are overridden in obvious ways
		/// </summary>
		/// <param name="overrides"></param>
		/// <param name="viewBackground"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected VisibilityEvaluationResult CheckOverrideSettings(OverrideGraphicSettings overrides, Autodesk.Revit.DB.Color viewBackground)
		{
			Autodesk.Revit.DB.Color overrideProjectionLineColor = overrides.ProjectionLineColor;
			int overrideTransparency = overrides.Transparency;
			return CheckOverrideSettings(viewBackground, overrideProjectionLineColor, overrideTransparency);
		}

		/// <summary>
		/// Check the element visibility override settings to determine if lines are overridden in obvious ways
		/// </summary>
		/// <param name="viewBackground"></param>
		/// <param name="overrideProjectionLineColor"></param>
		/// <param name="overrideTransparency"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected VisibilityEvaluationResult CheckOverrideSettings(Autodesk.Revit.DB.Color viewBackground, Autodesk.Revit.DB.Color overrideProjectionLineColor, int overrideTransparency)
		{
			// A null background gives Unknown; if either colour is invalid no comparison is made
			// and the result is Visible.
			if (viewBackground == null)
			{
				return VisibilityEvaluationResult.Unknown;
			}
			else if (viewBackground.IsValid && overrideProjectionLineColor.IsValid)
			{
				// Line colour equal to the background hides the element in wireframe and
				// hidden-line styles; shaded styles also treat transparency 100 as invisible. For
				// a white background (255,255,255) and a white line override in HLR the result is
				// Invisible; other display styles always give Visible.
				switch (iaView.Element.DisplayStyle)
				{
					case DisplayStyle.Wireframe:
					case DisplayStyle.HLR:

						if (overrideProjectionLineColor.Red == viewBackground.Red &&
							overrideProjectionLineColor.Green == viewBackground.Green &&
							overrideProjectionLineColor.Blue == viewBackground.Blue)
						{
							return VisibilityEvaluationResult.Invisible;
						}
						break;
					case DisplayStyle.Realistic:
					case DisplayStyle.RealisticWithEdges:
					case DisplayStyle.FlatColors:
					case DisplayStyle.Shading:
					case DisplayStyle.ShadingWithEdges:
						if ((overrideProjectionLineColor.Red == viewBackground.Red &&
							overrideProjectionLineColor.Green == viewBackground.Green &&
							overrideProjectionLineColor.Blue == viewBackground.Blue)
							|| overrideTransparency == 100)
						{
							return VisibilityEvaluationResult.Invisible;
						}
						break;
				}

			}
			return VisibilityEvaluationResult.Visible;
		}
		/// <summary>
		/// Gets the ids of the view's elements that pass the filter, excluding the selected element
		/// </summary>
		/// <param name="filter"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected List<ElementId> GetOverlappingElements(ElementFilter filter)
		{
			// Every element the view reports is tested against the filter, and the selected
			// element's id is removed so it is not reported as overlapping itself.
			Func<Autodesk.Revit.DB.Element, bool> leftSide = x => filter.PassesFilter(x);
			Func<Autodesk.Revit.DB.Element, ElementId> rightSide = x => x.Id;
			var ids = iaView.GetViewElements().Where(leftSide).Select(rightSide).ToList();
			if (ids.Contains(selectedElement.RepresentedBy.Id))
			{
				ids.Remove(selectedElement.RepresentedBy.Id);
			}
			return ids;
		}

		/// <summary>
		/// Gets the phase status of the element for the phase of the view
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ElementOnPhaseStatus CheckVisiblityParameterValue()
		{
			// Views without a phase parameter give None; a view-specific element is judged by its
			// host view's phase status.
			var phaseParam = iaView.Element.get_Parameter(BuiltInParameter.VIEW_PHASE);
			if (phaseParam == null)
			{
				return ElementOnPhaseStatus.None;
			}
			if (!selectedElement.ViewSpecific())
			{
				return selectedElement.RepresentedBy.GetPhaseStatus(phaseParam.AsElementId());
			}
			return selectedElement.HostView.GetPhaseStatus(phaseParam.AsElementId());
		}

		#region APIVersionDependent

		/// <summary>
		/// Reads a property of the element by name, returning the default value on failure
		/// </summary>
		/// <param name="element"></param>
		/// <param name="property"></param>
		/// <returns></returns>
		internal static T GetPropertyValue<T>(Autodesk.Revit.DB.Element element, string property)
		{
			// Reads the property by reflection, including non-public ones; any failure, such as a
			// missing property or a failed cast to T, returns default(T).
			T output = default(T);
			try
			{
				output = (T)element.GetType().InvokeMember(property,
															BindingFlags.Instance |
															BindingFlags.Public |
															BindingFlags.NonPublic | 
															BindingFlags.GetProperty, null, element, null);
			}
			catch
			{
			}
			
			return output;
		}
		#endregion

		/// <summary>
		/// Checks that the vectors are equal or opposite
		/// </summary>
		/// <param name="vector1"></param>
		/// <param name="vector2"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static bool AreVectorsParallel(XYZ vector1, XYZ vector2)
		{
			// A zero-length vector has no direction, so it is never parallel.
			if (vector1.IsAlmostEqualTo(XYZ.Zero) || vector2.IsAlmostEqualTo(XYZ.Zero))
			{
				return false;
			}

			XYZ a = vector1.Normalize();
			XYZ b = vector2.Normalize();
			// After normalising, equal or exactly opposite directions count; (0,0,2) and (0,0,-5)
			// give true.
			return a.IsAlmostEqualTo(b) || a.Negate().IsAlmostEqualTo(b);
		}

		/// <summary>
		/// Checks if the projected vectors are equal or opposite
		/// </summary>
		/// <param name="vector1"></param>
		/// <param name="vector2"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static bool AreProjectVectorsParallel(XYZ vector1, XYZ vector2)
		{
			// Z is dropped before the test, so (1,0,5) and (-2,0,0) count as parallel, while any
			// vertical vector projects to zero and gives false.
			return AreVectorsParallel(new XYZ(vector1.X, vector1.Y, 0),
										new XYZ(vector2.X, vector2.Y, 0));
		}

		/// <summary>
		/// Moves the cursor to the point and clicks the left mouse button
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PressMouse(int x, int y)
		{
			// The cursor is placed both through Win32 and through WinForms before the click.
			SetCursorPos(x, y);
			Cursor.Position = new System.Drawing.Point(x, y);
			// 0x02 then 0x04 are the Win32 left-button down and up flags, giving one full left
			// click at the point.
			mouse_event(0x02, x, y, 0, 0);
			mouse_event(0x04, x, y, 0, 0);
		}
		/// <summary>
		/// Sends a keyboard command
		/// </summary>
		/// <param name="hWnd"></param>
		/// <param name="c"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SendKeyboardCommand(IntPtr hWnd, char c)
		{
			// The scan code from MapVirtualKey is placed in bits 16 and up of lParam, with a
			// repeat count of 1 in the low bits.
			uint vkKey = MapVirtualKey((uint)c, 0);
			// Modified VK (Up/Down) codes 
			uint lParamDown = 0x00000001 | (vkKey << 16);
			// The key-up value also sets the top two bits of lParam, as Win32 expects for a
			// released key.
			uint lParamUp = 0xC0000001 | (vkKey << 16);

			PostMessage(hWnd, (uint)KEYBOARD_MSG.WM_KEYDOWN, c, lParamDown);
			PostMessage(hWnd, (uint)KEYBOARD_MSG.WM_KEYUP, c, lParamUp);
		}
		/// <summary>
		/// Sends a string of characters as keyboard commands
		/// </summary>
		/// <param name="c"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SendKeyboardString(string c)
		{
			// Every character goes to the current process's main window as its own posted down/up
			// pair; the messages are queued, not waited for.
			var hWnd = Process.GetCurrentProcess().MainWindowHandle;
			foreach (var item in c)
			{
				SendKeyboardCommand(hWnd, item);
			}
		}

		

		/// <summary>
		/// Performs a UI automation action and returns the element it acted on
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="s"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AutomationElement FindTarget(AutomationElement parent, UIAutomationAction s)
		{
			// The search starts from the process main window unless a combo-box action supplies
			// the element found by an earlier action.
			AutomationElement mainWin = AutomationElement.FromHandle(Process.GetCurrentProcess().MainWindowHandle);
			if (parent == null || !s._isComboBox)
			{
				parent = mainWin;
			}
			// A named target window is looked up first; if it is not found, no action runs and
			// null is returned.
			if (!string.IsNullOrEmpty(s._targetElement))
			{
				parent = FindWindow(parent, s._targetElement);
			}
			if (parent != null)
			{
				// Pause does nothing; SelectFromList acts but leaves the returned element as the
				// window; the other acting cases return the element they found, which may be null.
				switch (s._uiAction)
				{
					case UIAutomationActionType.Pause:
						break;
					case UIAutomationActionType.SelectTab:
						parent = SelectTab(parent, s._targetHierarchy.First());
						break;
					case UIAutomationActionType.SendKeys:
						foreach (var key in s._targetHierarchy)
						{
							// SendWait blocks until each key string has been processed by the
							// receiving window.
							System.Windows.Forms.SendKeys.SendWait(key);
						}
						break;
					case UIAutomationActionType.SelectFromList:
						SelectListItem(parent, s._targetHierarchy.First());
						break;
					case UIAutomationActionType.ClickControl:
						// ClickControl needs four hierarchy entries: control type, name, X offset
						// and Y offset.
						parent = ClickControl(parent, s._targetHierarchy[0], s._targetHierarchy[1], s._targetHierarchy[2], s._targetHierarchy[3]);
						break;
					case UIAutomationActionType.SelectGridRow:
						parent = SelectDataGridRow(parent, s._targetHierarchy.First());
						break;
					case UIAutomationActionType.ClickButton:
						// A button click uses the first hierarchy entry as the name and fixed
						// offsets of 41 pixels from the control's top-left corner.
						parent = ClickControl(parent, "ButtonTypeId", s._targetHierarchy[0], "41", "41");
						break;
				}
			}
			return parent;
		}
		/// <summary>
		/// Click a tab
		/// </summary>
		/// <param name="mainWindow"></param>
		/// <param name="tabName"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static AutomationElement SelectTab(AutomationElement mainWindow, string tabName)
        {
			// Only the first tab control under the window is searched for the named tab.
			PropertyCondition pc = new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.Tab);
			AutomationElement tabControl = mainWindow.FindFirst(TreeScope.Descendants, pc);
			return GetDescendantAndSelect(tabControl, tabName);
		}

        /// <summary>
        /// Select list item
        /// </summary>
        /// <param name="mainWindow"></param>
        /// <param name="itemName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AutomationElement SelectListItem(AutomationElement mainWindow, string itemName)
        {
            // Each list control is tried in turn and the first that contains the named item wins;
            // null if none does.
            PropertyCondition pc = new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.List);
            var lists = mainWindow.FindAll(TreeScope.Descendants, pc);
            foreach (var item in lists)
            {
                var list = (AutomationElement)item;
	            var found = GetDescendantAndSelect(list, itemName);
	            if (found != null)
	            {
		            return found;
	            }
            }
            return null;
        }

		/// <summary>
		/// Select data grid row
		/// </summary>
		/// <param name="mainWindow"></param>
		/// <param name="itemName"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static AutomationElement SelectDataGridRow(AutomationElement mainWindow, string itemName)
		{
			// Same search as SelectListItem, but over data grid controls.
			PropertyCondition pc = new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.DataGrid);
			var lists = mainWindow.FindAll(TreeScope.Descendants, pc);
			foreach (var item in lists)
			{
				var list = (AutomationElement)item;
				var found = GetDescendantAndSelect(list, itemName);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
        private static AutomationElement ClickControl(AutomationElement mainWindow, string controlTypeId, string firstCoordinates, string secondCoordinates, string thirdCoordinates)
        {
            // The name parameter is passed as the descendant's name and the control type as its
            // localized control type; the remaining two strings are click offsets.
            AutomationElement control = GetDescendant(mainWindow, firstCoordinates, controlTypeId);
            ClickControl(secondCoordinates, thirdCoordinates, control);

            return control;
        }

        /// <summary>
        /// Click
        /// </summary>
        /// <param name="control"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClickControl(string coordinate1, string coordinate2, AutomationElement control)
        {
            if (control != null)
            {
                System.Windows.Rect r = control.Current.BoundingRectangle;
                // An offset starting with # is a fraction of the control's size, otherwise pixels:
                // for Left 100 and width 200, "#0.25" gives x 150 and "41" gives 141.
                int x = (int)(r.Left + (coordinate1.StartsWith("#") == true ? Convert.ToDouble(coordinate1.Substring(1)) * (r.Right - r.Left) : Convert.ToDouble(coordinate1)));
                int y = (int)(r.Top + (coordinate2.StartsWith("#") == true ? Convert.ToDouble(coordinate2.Substring(1)) * (r.Bottom - r.Top) : Convert.ToDouble(coordinate2)));
                PressMouse(x, y);

            }
        }

        /// <summary>
        /// Finds a descendant by name and selects it
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AutomationElement GetDescendantAndSelect(AutomationElement parent, string name, string withControlType = null)
        {
            return Select(GetDescendant(parent, name, withControlType));
        }
        /// <summary>
        /// Finds a descendant by name, optionally restricted to a control type
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AutomationElement GetDescendant(AutomationElement parent, string name, string withControlType = null)
        {
            AutomationElement window = null;
            // A trailing * with a control type makes a case-insensitive prefix match, so "Link*"
            // would match "Link Visibility"; without a control type the * stays part of an exact
            // name.
            if (name.EndsWith("*") && !string.IsNullOrEmpty(withControlType))
            {
                name = name.TrimEnd('*');
                var all =
                    parent.FindAll(TreeScope.Descendants, new PropertyCondition(AutomationElement.LocalizedControlTypeProperty, withControlType));
                foreach (AutomationElement item in all)
                {
                    var info = item.Current;
                    if (info.Name.StartsWith(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        window = item;
                        break;
                    }
                }
            }
            else
            {
                // Exact name match, narrowed by localized control type when one is given; the
                // first match in the subtree is returned.
                System.Windows.Automation.Condition condition = new PropertyCondition(AutomationElement.NameProperty, name);
                if (!string.IsNullOrEmpty(withControlType))
                {
                    condition = new AndCondition(new PropertyCondition(AutomationElement.LocalizedControlTypeProperty,
                        withControlType),
                        condition);
                }
                window = parent.FindFirst(TreeScope.Descendants, condition);
            }
            return window;
        }
        /// <summary>
        /// Selects the element and clicks it
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AutomationElement Select(AutomationElement window)
        {
            // The element is selected through its selection pattern and then also clicked at its
            // clickable point.
            if (window != null)
            {
                (window.GetCurrentPattern(SelectionItemPattern.Pattern) as SelectionItemPattern).Select();
                var location = window.GetClickablePoint();
                PressMouse((int)location.X, (int)location.Y);
            }
            return window;
        }

        /// <summary>
        /// Finds a window by its name, or the start of its name
        /// </summary>
        /// <param name="mainWindow"></param>
        /// <param name="windowName"></param>
        /// <returns></returns>
        private static AutomationElement FindWindow(AutomationElement mainWindow, string windowName)
        {
            // Up to ten attempts are made, each trying an exact window name and then a
            // case-sensitive prefix.
            int num = 0;
            while (num < 10)
            {
                AutomationElement automationElement = mainWindow.FindFirst(TreeScope.Descendants, new AndCondition(new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.Window), new PropertyCondition(AutomationElement.NameProperty, windowName)));
                if (automationElement == null)
                {
                    foreach (AutomationElement automationElement2 in mainWindow.FindAll(TreeScope.Descendants, new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.Window)))
                    {
                        if (automationElement2.Current.Name.StartsWith(windowName))
                        {
                            automationElement = automationElement2;
                            break;
                        }
                    }
                }
                if (automationElement != null)
                {
                    return automationElement;
                }
                num++;
                // DoEvents lets pending messages run between attempts so that a dialog still
                // opening can appear; after ten misses null is returned.
                System.Windows.Forms.Application.DoEvents();
            }
            return null;
        }

        /// <summary>
        /// Gets the document of the advised view
        /// </summary>
        /// <returns></returns>
        protected Document Document
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The document is always the one behind the advised view's UI document.
				return UIDocument.Document;
			}
        } 

        /// <summary>
        /// Gets the UI document of the advised view
        /// </summary>
        /// <returns></returns>
        protected UIDocument UIDocument
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return iaView.UIDocument;
			}
        }

        /// <summary>
        /// Gets the revit application
        /// </summary>
        /// <returns></returns>
        protected Autodesk.Revit.UI.UIApplication RevitApplication
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Taken from Common each time rather than stored.
				return Common.GetUIApplication();
			}
        }
		
		/// <summary>
		/// Gets the document elements overlapping the given view and if so desired all elements in a selection box that overlaps the view
		/// </summary>
		/// <param name="uiDocument"></param>
		/// <param name="pickedBox"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IEnumerable<IAElement> GetAllInScopeElements(UIDocument uiDocument, PickedBox pickedBox = null)
		{
			// This is an iterator, so the cache reset, the search and the final selection change
			// only happen as callers enumerate it, and only in that order.
			LinkedModelElementsCache = new Dictionary<string, List<IAElement>>();
			View activeView = uiDocument.ActiveGraphicalView;
			var iaView = new IAView(activeView, uiDocument);
			var filterList = GetElementClassAndCategoryFilter();
			var selectedIds = uiDocument.Selection.GetElementIds();
			bool checkElements = false;
			if (pickedBox != null)
			{
				iaView.SetFromPickedBox(pickedBox);
				// Partial inclusion is allowed when the box diagonal points more than 90 degrees
				// away from the view's right direction; right (1,0,0) with Max minus Min of
				// (-4,2,0) gives about 153 degrees, so true.
				checkElements = activeView.RightDirection.AngleTo(pickedBox.Max - pickedBox.Min) > Math.PI / 2;
				// The selection is rebuilt from the elements found inside the box.
				selectedIds = new List<ElementId>();
				var filteredElementCollector = new FilteredElementCollector(uiDocument.Document)
												.WhereElementIsNotElementType()
												.WherePasses(filterList);
				// Document elements passing the filter but not already returned by the view; they
				// are marked Found instead of Visible.
				var viewSpecificElements = filteredElementCollector
									   .Except(iaView.GetViewElements(), idEqualityComparer);
				foreach (var viewSpecificElement in iaView.GetViewElements())
				{
					IAElement e1 = new IAElement(viewSpecificElement, ElementStatusInView.Visible);
					// A link's own elements are yielded before the link instance itself is tested.
					if (viewSpecificElement is RevitLinkInstance)
					{
						foreach (var item in GetLinkedElements(e1, filterList, iaView, checkElements))
						{
							yield return item;
						}
					}
					// Elements outside the picked box are skipped and not added to the selection.
					if (e1.InView(iaView, checkElements))
					{
						selectedIds.Add(viewSpecificElement.Id);
						yield return e1;
					}
				}
				foreach (var viewSpecificElement in viewSpecificElements)
				{
					IAElement e1 = new IAElement(viewSpecificElement, ElementStatusInView.Found);
					if (viewSpecificElement is RevitLinkInstance)
					{
						foreach (var item in GetLinkedElements(e1, filterList, iaView, checkElements))
						{
							yield return item;
						}
					}
					if (e1.InView(iaView, checkElements))
					{
						selectedIds.Add(viewSpecificElement.Id);
						yield return e1;
					}
				}
				// Runs only when enumeration reaches the end, so a caller that stops early leaves
				// the selection untouched.
				uiDocument.Selection.SetElementIds(selectedIds);
			}
			else
			{
				foreach (var viewSpecificElement in iaView.GetViewElements())
				{
					IAElement e1 = new IAElement(viewSpecificElement, ElementStatusInView.Visible);
					// Without a picked box every view element is returned, and links are only
					// searched when the user setting asks for it.
					if (UserSettings.GetUserSettings().AlwyasSearchWithinLinks &&
						viewSpecificElement is RevitLinkInstance)
					{
						foreach (var item in GetLinkedElements(e1, filterList))
						{
							yield return item;
						}
					}
					yield return e1;
				}
			}
		}
		/// <summary>
		/// Returns the document elements from links that lie within the view
		/// </summary>
		/// <param name="linkInstanceElement"></param>
		/// <param name="filter"></param>
		/// <param name="iaView"></param>
		/// <param name="partialInclusionAllowed"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IEnumerable<IAElement> GetLinkedElements(IAElement linkInstanceElement, ElementFilter filter, IAView iaView, bool partialInclusionAllowed)
		{
			// Only linked elements that fall in the view, fully or, when allowed, partly, are
			// passed through.
			foreach (var item in GetLinkedElements(linkInstanceElement, filter))
			{
				if (item.InView(iaView, partialInclusionAllowed))
				{
					yield return item;
				}
			}
		}
		/// <summary>
		/// Returns all document elements from links
		/// </summary>
		/// <param name="linkInstanceElement"></param>
		/// <param name="filter"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IEnumerable<IAElement> GetLinkedElements(IAElement linkInstanceElement, ElementFilter filter)
		{
			var revitLinkInstance = linkInstanceElement.RepresentedBy as RevitLinkInstance;
			RevitLinkType revitLinkType = GetLinkType(revitLinkInstance.Document, revitLinkInstance);
			// Each link type is read once per run; later link instances of the same type reuse the
			// cached list.
			if (!LinkedModelElementsCache.ContainsKey(revitLinkType.Name))
			{
				//add an empty list so we won't end up doing this again if the code breaks half way, to avoid some risk of an endless loop
				LinkedModelElementsCache.Add(revitLinkType.Name, new List<IAElement>());
				// The linked document is found among open documents by title, so an unloaded link
				// yields nothing.
				Document linkedDoc = GetLinkedDoc(revitLinkInstance.Document.Application, revitLinkType);
				if (linkedDoc != null)
				{
					var linkedCollector = new FilteredElementCollector(linkedDoc);
					LinkedModelElementsCache[revitLinkType.Name].AddRange(
																linkedCollector
																.WhereElementIsNotElementType()
																.WherePasses(filter)
																.Select(x => new IAElement(revitLinkInstance.Document, x, revitLinkInstance))
					);
				}
			}
			foreach (var item in LinkedModelElementsCache[revitLinkType.Name])
			{
				// Non-view-specific linked elements are also recorded on the link's element as
				// each item is yielded during enumeration.
				if (!item.RepresentedBy.ViewSpecific)
				{
					linkInstanceElement.AdditionalElements.Add(item);
				}
				yield return (item);
			}
		}
		/// <summary>
		/// Gets a filter based on property set for visibility setting of category and element class filters
		/// </summary>
		/// <returns></returns>
		internal static ElementFilter GetElementClassAndCategoryFilter()
		{
			// Every part filter is built inverted, so the AND keeps only elements in none of the
			// listed categories and of none of the listed classes.
			List<ElementFilter> partFilters = new List<ElementFilter>();

			foreach (var c in ModelCategories())
			{
				partFilters.Add(new ElementCategoryFilter(c, true));
			}
			foreach (Type type in GetClasses())
			{
				partFilters.Add(new ElementClassFilter(type, true));
			}
			return new LogicalAndFilter(partFilters);
		}
		/// <summary>
		/// Categories excluded from the element search
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<BuiltInCategory> ModelCategories()
		{
			// Categories whose elements are left out of the search; two are given by raw numeric
			// value.
			return new List<BuiltInCategory>
			{
				(BuiltInCategory)(-2000112),
				BuiltInCategory.OST_Viewers,
				BuiltInCategory.OST_Cameras,
				BuiltInCategory.OST_Materials,
				(BuiltInCategory)(-2000081),
				BuiltInCategory.OST_Views,
				BuiltInCategory.OST_SketchLines
			};
		}
		/// <summary>
		/// Element classes excluded from the element search
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<System.Type> GetClasses()
		{
			// Classes left out of the search; ElementType and View are among them, so types and
			// views never appear.
			return new List<Type>
			{
				typeof(Autodesk.Revit.DB.Analysis.AnalysisDisplayStyle),
				typeof(Autodesk.Revit.DB.Analysis.ConceptualSurfaceType),
				typeof(Autodesk.Revit.DB.Analysis.EnergyDataSettings),
				typeof(Autodesk.Revit.DB.Analysis.MassLevelData),
				typeof(Autodesk.Revit.DB.Analysis.MassSurfaceData),
				typeof(Autodesk.Revit.DB.Analysis.SpatialFieldManager),
				typeof(Autodesk.Revit.DB.AppearanceAssetElement),
				typeof(Autodesk.Revit.DB.AreaScheme),
				typeof(Autodesk.Revit.DB.AreaVolumeSettings),
				typeof(Autodesk.Revit.DB.Control),
				typeof(Autodesk.Revit.DB.DefaultDivideSettings),
				typeof(Autodesk.Revit.DB.DesignOption),
				typeof(Autodesk.Revit.DB.Electrical.CableTraySettings),
				typeof(Autodesk.Revit.DB.Electrical.CableTraySizes),
				typeof(Autodesk.Revit.DB.Electrical.ConduitSettings),
				typeof(Autodesk.Revit.DB.Electrical.ConduitSizeSettings),
				typeof(Autodesk.Revit.DB.Structure.StructuralConnectionSettings),
				typeof(Autodesk.Revit.DB.Electrical.ElectricalDemandFactorDefinition),
				typeof(Autodesk.Revit.DB.Electrical.ElectricalLoadClassification),
				typeof(Autodesk.Revit.DB.Electrical.ElectricalSetting),
				typeof(Autodesk.Revit.DB.ElementType),
				typeof(Autodesk.Revit.DB.ExportDGNSettings),
				typeof(Autodesk.Revit.DB.ExportDWGSettings),
				typeof(Autodesk.Revit.DB.ExtensibleStorage.DataStorage),
				typeof(Autodesk.Revit.DB.FabricationConfiguration),
				typeof(Autodesk.Revit.DB.NestedFamilyTypeReference),
				typeof(Autodesk.Revit.DB.ParameterElement),
				typeof(Autodesk.Revit.DB.ViewNavigationToolSettings),
				typeof(Autodesk.Revit.DB.Analysis.EnergyAnalysisDetailModel),
				typeof(Autodesk.Revit.DB.Family),
				typeof(Autodesk.Revit.DB.FillPatternElement),
				typeof(Autodesk.Revit.DB.FilterElement),
				typeof(Autodesk.Revit.DB.GraphicsStyle),
				typeof(Autodesk.Revit.DB.LinePatternElement),
				typeof(Autodesk.Revit.DB.Material),
				typeof(Autodesk.Revit.DB.Mechanical.DuctSettings),
				typeof(Autodesk.Revit.DB.Mechanical.DuctSizeSettings),
				typeof(Autodesk.Revit.DB.NumberingSchema),
				typeof(Autodesk.Revit.DB.NumberSystem),
				typeof(Autodesk.Revit.DB.PartMaker),
				typeof(Autodesk.Revit.DB.Phase),
				typeof(Autodesk.Revit.DB.PhaseFilter),
				typeof(Autodesk.Revit.DB.Plumbing.PipeSettings),
				typeof(Autodesk.Revit.DB.PrintSetting),
				typeof(Autodesk.Revit.DB.ProjectInfo),
				typeof(Autodesk.Revit.DB.PropertyLine),
				typeof(Autodesk.Revit.DB.PropertySetElement),
				typeof(Autodesk.Revit.DB.Revision),
				typeof(Autodesk.Revit.DB.RevisionSettings),
				typeof(Autodesk.Revit.DB.StartingViewSettings),
				typeof(Autodesk.Revit.DB.Structure.ReinforcementSettings),
				typeof(Autodesk.Revit.DB.Structure.StructuralSettings),
				typeof(Autodesk.Revit.DB.SunAndShadowSettings),
				typeof(Autodesk.Revit.DB.View),
                typeof(Autodesk.Revit.DB.ViewSheetSet),
				typeof(Autodesk.Revit.DB.WorksetDefaultVisibilitySettings),
				typeof(Autodesk.Revit.DB.WorksharingDisplaySettings)
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static List<IAView> GetActiveViews(UIDocument uiDocument)
		{
			// Views are kept only if a UI view is currently open for them.
			List<ElementId> openViewIds = uiDocument.GetOpenUIViews().Select(uiv => uiv.ViewId).ToList();
			return GetAllViews(uiDocument.Document)
									.Where(v => openViewIds.Contains(v.Id))
									.Select(v => new IAView(v, uiDocument)).ToList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IEnumerable<View> GetAllViews(Document document)
		{
			FilteredElementCollector collector = new FilteredElementCollector(document);
			ElementFilter filter = new LogicalAndFilter(
													new LogicalOrFilter(
														new ElementCategoryFilter(BuiltInCategory.OST_Views),
														new ElementCategoryFilter(BuiltInCategory.OST_Sheets)),
													new ElementClassFilter(typeof(Autodesk.Revit.DB.View))
													);
			// Views or sheets of class View, excluding templates and any view type not in this
			// list.
			return collector.WherePasses(filter).
				WhereElementIsNotElementType().
				Cast<View>().
				Where(v => !v.IsTemplate &&
					(v.ViewType == ViewType.AreaPlan ||
					v.ViewType == ViewType.CeilingPlan ||
					v.ViewType == ViewType.Elevation ||
					v.ViewType == ViewType.EngineeringPlan ||
					v.ViewType == ViewType.FloorPlan ||
					v.ViewType == ViewType.Section ||
					v.ViewType == ViewType.ThreeD ||
					v.ViewType == ViewType.DrawingSheet ||
					v.ViewType == ViewType.Detail));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetViewDisplayString(ViewType vType)
		{
			string output = string.Empty;
			// Some types map to resource strings, three to an empty string, and all others to the
			// enum name.
			switch (vType)
			{
				case ViewType.ThreeD:
					output = Resources1._3DViewDisplay;
					break;
				case ViewType.FloorPlan:
					output = Resources1.floorPlan;
					break;
				case ViewType.AreaPlan:
					output = "";
					break;
				case ViewType.EngineeringPlan:
					output = "";
					break;
				case ViewType.CeilingPlan:
					output = Resources1.ceilingPlanDisplay;
					break;
				case ViewType.DrawingSheet:
					output = "";
					break;
				default:
					output = vType.ToString();
					break;
			}
			return output;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static double GetLevelElevation(Document aViewDocument, ElementId levelId)
		{
			// Returns 0.0 when the id is not a level, which cannot be told apart from a level at
			// elevation zero.
			Level baseCpLevel = aViewDocument.GetElement(levelId) as Level;
			if (baseCpLevel != null)
			{
				return baseCpLevel.Elevation;
			}
			return 0.0;
		}
		/// <summary>
		/// Gets the highest and lowest Z values of the points
		/// </summary>
		/// <param name="pts"></param>
		/// <param name="zMax"></param>
		/// <param name="zMin"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static void ProjectPointsToPlane(List<XYZ> pts, out double zMax, out double zMin)
		{
			// Only the highest and lowest Z are computed; an empty list leaves zMax at
			// double.MinValue and zMin at double.MaxValue.
			zMax = double.MinValue;
			zMin = double.MaxValue;
			foreach (XYZ pp in pts)
			{
				if (pp.Z > zMax)
				{
					zMax = pp.Z;
				}
				if (pp.Z < zMin)
				{
					zMin = pp.Z;
				}
			}
		}
		/// <summary>
		/// Checks if there is an intersection between two ranges
		/// </summary>
		/// <param name="rangeMin"></param>
		/// <param name="rangeMax"></param>
		/// <param name="levelMin"></param>
		/// <param name="levelMax"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ContainsAny(double rangeMin, double rangeMax, double levelMin, double levelMax)
		{
			// Inclusive overlap: ranges 0..10 and 10..20 touch, so this returns true.
			return rangeMin <= levelMax && rangeMax >= levelMin;
		}
		/// <summary>
		/// Checks if the second range lies within the first
		/// </summary>
		/// <param name="minRange1"></param>
		/// <param name="maxRange1"></param>
		/// <param name="minRange2"></param>
		/// <param name="maxRange2"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool RangesOverlap(double minRange1, double maxRange1, double minRange2, double maxRange2)
		{
			// Inclusive containment of the second range in the first: (0,10,2,5) is true,
			// (0,10,5,12) is false.
			return minRange2 >= minRange1 && maxRange2 <= maxRange1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Document GetLinkedDoc(Document doc, RevitLinkInstance revitLinkInstance)
		{	
			// The linked document is found by matching its title to the link type name.
			RevitLinkType revitLinkType = GetLinkType(doc, revitLinkInstance);

			return GetLinkedDoc(doc.Application, revitLinkType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static RevitLinkType GetLinkType(Document doc, RevitLinkInstance revitLinkInstance)
		{
			return doc.GetElement(revitLinkInstance.GetTypeId()) as RevitLinkType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Document GetLinkedDoc(Autodesk.Revit.ApplicationServices.Application app, RevitLinkType revitLinkType)
		{
			foreach (Document doc in app.Documents)
			{
				// The first open document with that title wins; null when none is open.
				if (doc.Title.Equals(revitLinkType.Name))
				{
					return doc;
				}
			}
			return null;
		}

		/// <summary>
		/// Checks where the points lie relative to the view depth along the view direction
		/// </summary>
		/// <param name="ViewMaxZ"></param>
		/// <param name="viewOrigin"></param>
		/// <param name="viewDirection"></param>
		/// <param name="pts"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static ClippedViewerLocation CheckIfClippedByCropViewer(double ViewMaxZ, XYZ viewOrigin, XYZ viewDirection, List<XYZ> pts)
		{
			// An empty point list gives None; otherwise the result starts from Unknown and gains a
			// flag for each kind of position seen.
			ClippedViewerLocation output = ClippedViewerLocation.None;
			if (pts.Count > 0)
			{
				bool inRange = false;
				bool displaced = false;
				bool behind = false;
				foreach (XYZ p in pts)
				{
					// Signed distance of the point along the view direction from the origin:
					// negative is behind, above ViewMaxZ is beyond, otherwise in range. With
					// ViewMaxZ 10, distances -1 and 5 give Behind and InRange.
					double distToView = viewDirection.DotProduct(p.Subtract(viewOrigin));
					behind = behind || (distToView < 0);
					displaced = displaced || (distToView > ViewMaxZ);
					inRange = inRange || (distToView >= 0 && distToView <= ViewMaxZ);
				}
				output = ClippedViewerLocation.Unknown;
				if (displaced)
				{
					output |= ClippedViewerLocation.Beyond;
				}
				if (behind)
				{
					output |= ClippedViewerLocation.Behind;
				}
				if (inRange)
				{
					output |= ClippedViewerLocation.InRange;
				}
			}
			return output;
		}
		/// <summary>
		/// Returns the point locations of all points contained when projected to the crop view. Either crop boundary or crop box
		/// </summary>
		/// <param name="selectedElement"></param>
		/// <param name="toCropView"></param>
		/// <param name="minV"></param>
		/// <param name="minW"></param>
		/// <param name="maxV"></param>
		/// <param name="maxW"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static List<XYZ> XYZsContainedWithin(IAElement selectedElement, Transform toCropView,
						double minV, double minW, double maxV, double maxW)
		{
			// Bounds are inclusive and tested on the transformed X and Y, while the untransformed
			// points are returned.
			List<XYZ> output = new List<XYZ>();
			foreach (var p in selectedElement.GetBoundingBoxPoints())
			{
				XYZ pt = toCropView.OfPoint(p);
				if (pt.X >= minV &&
					pt.X <= maxV &&
					pt.Y >= minW &&
					pt.Y <= maxW)
				{
					output.Add(p);
				}
			}
			return output;
		}

		/// <summary>
		/// Iterates in 3d view assembles a list of pts which are intersected by an element
		/// </summary>
		/// <param name="threeDView"></param>
		/// <param name="categoriesToSeek"></param>
		/// <param name="pts"></param>
		/// <param name="els"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static bool CheckEach3DViewPointAgainstCategories(View3D threeDView, List<ElementId> categoriesToSeek, List<XYZ> pts, out List<ElementId> els)
		{
			els = new List<ElementId>();
			// No points means no rays, which is reported as not visible.
			if (pts.Count == 0)
			{
				return false;
			}
			bool visible = false;
			Autodesk.Revit.DB.ReferenceIntersector referenceIntersector = new Autodesk.Revit.DB.ReferenceIntersector(categoriesToSeek.ToList(), FindReferenceTarget.Element, threeDView);
			XYZ viewDirection = threeDView.ViewDirection;
			// Link geometry is hit as well, so element ids from linked models appear in the
			// output.
			referenceIntersector.FindReferencesInRevitLinks = true;
			//we don't want to compare more than 5000 points, mistakes are possible but we must scale this back
			int step = Math.Max(1, pts.Count / 5000);
			// For 12000 points the step is 2, so 6000 rays are cast from indices 0, 2 and on; up
			// to 9999 points every one is tested.
			for (int index = 0; index < pts.Count; index += step)
			{
				XYZ pt = pts[index];
				var refes = referenceIntersector.Find(pt, viewDirection);
				// The element counts as visible if any sampled ray from its points hits nothing
				// along the view direction.
				visible = visible || refes.Count == 0;
				foreach (Autodesk.Revit.DB.ReferenceWithContext rwIn in refes)
				{
					Reference r = rwIn.GetReference();
					// A hit inside a link reports the linked element's id, otherwise the host
					// element id; ids are collected without duplicates.
					var elementId = r.LinkedElementId == ElementId.InvalidElementId ? r.ElementId : r.LinkedElementId;
					if (!els.Contains(elementId))
					{
						els.Add(elementId);
					}
				}
			}
			return visible;
		}
		/// <summary>
		/// Backup method when 3D view point collisions fail to work, this create a temporary 3D view to process elements
		/// </summary>
		/// <param name="iaView"></param>
		/// <param name="categoriesToSeek"></param>
		/// <param name="pts"></param>
		/// <param name="els"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static bool CheckEachViewPointAgainstUsingTemporary3DView(IAView iaView, List<ElementId> categoriesToSeek, List<XYZ> pts, out List<ElementId> els)
		{
			Document doc = iaView.Element.Document;
			Dictionary<ElementId, ElementId> tempToRealMap = new Dictionary<ElementId, ElementId>();
			bool clipped = false;
			using (Transaction t = new Transaction(doc))
			{
				// Everything done to the temporary view is rolled back at the end, so the document
				// keeps no trace of it.
				t.Start("TemporaryTrans");
				View3D temp3dView = View3D.CreateIsometric(doc, GetFirstFamilyTypeForViewType(doc, ViewType.ThreeD).Id);
				// The temporary view takes the advised view's origin and up direction, with the
				// reversed view direction as its forward direction.
				ViewOrientation3D oldOrientation = new ViewOrientation3D(iaView.Element.Origin, iaView.Element.UpDirection, iaView.ViewDirectionReversed());
				temp3dView.SetOrientation(oldOrientation);
				// Category hiding and overrides are copied only where the temporary view allows
				// them.
				foreach (Category item in doc.Settings.Categories)
				{
					if (temp3dView.CanCategoryBeHidden(item.Id))
					{
						temp3dView.SetCategoryHidden(item.Id, iaView.Element.GetCategoryHidden(item.Id));
					}
					if (temp3dView.IsCategoryOverridable(item.Id))
					{
						temp3dView.SetCategoryOverrides(item.Id, iaView.Element.GetCategoryOverrides(item.Id));
					}
				}
				// The advised view's crop box becomes the temporary view's section box so rays see
				// the same extent.
				if (iaView.Element.CropBoxActive)
				{
					temp3dView.IsSectionBoxActive = true;
					temp3dView.SetSectionBox(iaView.Element.CropBox);
				}
				// Filters are skipped in family documents; otherwise each filter is added with its
				// visibility and overrides.
				if (!doc.IsFamilyDocument)
				{
					foreach (ElementId item in iaView.Element.GetFilters())
					{
						temp3dView.AddFilter(item);
						temp3dView.SetFilterVisibility(item, iaView.Element.GetFilterVisibility(item));
						temp3dView.SetFilterOverrides(item, iaView.Element.GetFilterOverrides(item));
					}
				}
				// Workset visibility and worksharing display are copied only for workshared
				// documents.
				if (doc.IsWorkshared)
				{
					temp3dView.SetWorksharingDisplayMode(iaView.Element.GetWorksharingDisplayMode());
					foreach (var item in new FilteredWorksetCollector(doc).OfKind(WorksetKind.UserWorkset))
					{
						temp3dView.SetWorksetVisibility(item.Id, iaView.Element.GetWorksetVisibility(item.Id));
					}
				}
				// Remaining parameter values are copied over, including any view template
				// assignment.
				CopyParameterValues(iaView.Element, temp3dView);
				if (temp3dView.ViewTemplateId != ElementId.InvalidElementId)
				{
					temp3dView.SetNonControlledTemplateParameterIds(iaView.Element.GetNonControlledTemplateParameterIds());
				}
				// The document is regenerated so the copied settings are applied before rays are
				// cast.
				doc.Regenerate();
				clipped = CheckEach3DViewPointAgainstCategories(temp3dView, categoriesToSeek.Union(tempToRealMap.Keys).ToList(), pts, out els);
				t.RollBack();
			}
			return clipped;
		}

		/// <summary>
		/// Check a 3D or plan element like a family's visibility with respect to view orientation
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static FamilyElementVisibility GetFamilyVisibility(Autodesk.Revit.DB.Element element)
		{
			if (element == null)
			{
				// The given text is passed as the parameter name of the exception.
				throw new ArgumentNullException("Element with empty document context");
			}
			FamilyElementVisibility visibility = null;
			// Element kinds that expose visibility directly are tried first; other elements fall
			// back to their visibility parameters.
			var importedElement = element as Autodesk.Revit.DB.ImportInstance;
			if (importedElement != null)
			{
				visibility = importedElement.GetVisibility();
			}
			else
			{
				Autodesk.Revit.DB.SymbolicCurve symbolicElement = element as Autodesk.Revit.DB.SymbolicCurve;
				if (symbolicElement != null)
				{
					visibility = symbolicElement.GetVisibility();
				}
				else 
				{
					Autodesk.Revit.DB.ModelText textElement = element as Autodesk.Revit.DB.ModelText;
					if (textElement != null)
					{
						visibility = textElement.GetVisibility();
					}
					else
					{
						Autodesk.Revit.DB.ModelCurve curveElement = element as Autodesk.Revit.DB.ModelCurve;
						if (curveElement != null)
						{
							visibility = curveElement.GetVisibility();
						}
						else
						{
							Autodesk.Revit.DB.ReferencePoint pointElement = element as Autodesk.Revit.DB.ReferencePoint;
							if (pointElement != null)
							{
								visibility = pointElement.GetVisibility();
							}
							else
							{
								Autodesk.Revit.DB.GenericForm formElement = element as Autodesk.Revit.DB.GenericForm;
								if (formElement != null)
								{
									visibility = formElement.GetVisibility();
								}
								else
								{
									Autodesk.Revit.DB.CurveByPoints pointCurveElement = element as Autodesk.Revit.DB.CurveByPoints;
									if (pointCurveElement != null)
									{
										visibility = pointCurveElement.GetVisibility();
									}
								}
							}
						}
					}
				}
			}
			if (visibility == null)
			{
				// The parameters are tried in this order and the first one found is used; if none
				// has a value the result stays null.
				Autodesk.Revit.DB.Parameter param = element.get_Parameter(BuiltInParameter.GEO_VISIBILITY);
				if (param == null)
				{
					param = element.get_Parameter(BuiltInParameter.DWG_LINK_VISIBILITY);
				}
				if (param == null)
				{
					param = element.get_Parameter(BuiltInParameter.IFC_VISIBILITY);
				}
				if (param != null && param.HasValue)
				{
					// The integer is read as visibility flags: the model flag selects Model or
					// ViewSpecific type, and the detail-level flags are copied for both.
					ElementVisibility paramValue = (ElementVisibility)param.AsInteger();
					FamilyElementVisibilityType vType = paramValue.HasFlag(ElementVisibility.IsModel) ? FamilyElementVisibilityType.Model : FamilyElementVisibilityType.ViewSpecific;
					visibility = new FamilyElementVisibility(vType);
					visibility.IsShownInCoarse = paramValue.HasFlag(ElementVisibility.IsShownInCoarse);
					visibility.IsShownInFine = paramValue.HasFlag(ElementVisibility.IsShownInFine);
					visibility.IsShownInMedium = paramValue.HasFlag(ElementVisibility.IsShownInMedium);
					// View orientation flags are only copied for model visibility.
					if (visibility.VisibilityType == FamilyElementVisibilityType.Model)
					{
						visibility.IsShownInFrontBack = paramValue.HasFlag(ElementVisibility.IsShownInFrontBack);
						visibility.IsShownInLeftRight = paramValue.HasFlag(ElementVisibility.IsShownInLeftRight);
						visibility.IsShownInPlanRCPCut = paramValue.HasFlag(ElementVisibility.IsShownInPlanRCPCut);
						visibility.IsShownInTopBottom = paramValue.HasFlag(ElementVisibility.IsShownInTopBottom);
						if (vType == FamilyElementVisibilityType.ViewSpecific)
						{
							visibility.IsShownOnlyWhenCut = paramValue.HasFlag(ElementVisibility.IsShownOnlyWhenCut);
						}
					}
				}
			}
			return visibility;
		}

		/// <summary>
		/// Checks if the element is visible due to the view orientation
		/// </summary>
		/// <param name="element"></param>
		/// <param name="v"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static bool CheckIfOrientationVisible(Autodesk.Revit.DB.Element element, View v)
		{
			bool orientationImplies = false;
			// With no visibility information the element is never judged visible by orientation.
			FamilyElementVisibility v2 = GetFamilyVisibility(element);
			if (v2 != null)
			{
				XYZ dir = v.ViewDirection;
				ViewType type = v.ViewType;
				if (element is Autodesk.Revit.DB.SymbolicCurve)
				{
					// Symbolic curves need the view direction to lie along an axis within 1e-9;
					// (0,-1,0) with front/back shown gives true.
					orientationImplies =
						(v2.IsShownInTopBottom && Math.Abs(Math.Abs(dir.Z) - 1) < 1e-09) ||
						(v2.IsShownInFrontBack && Math.Abs(Math.Abs(dir.Y) - 1) < 1e-09) ||
						(v2.IsShownInLeftRight && Math.Abs(Math.Abs(dir.X) - 1) < 1e-09);
				}
				else
				{
					// Other elements are visible in any 3D view; front/back and left/right only
					// need a nonzero Y or X component, so (0.6,-0.8,0) passes front/back.
					orientationImplies = (type == ViewType.ThreeD) ||
						(v2.IsShownInTopBottom && Math.Abs(Math.Abs(dir.Z) - 1) < 1e-09) ||
						(v2.IsShownInFrontBack && (dir.Y != 0)) ||
						(v2.IsShownInLeftRight && (dir.X != 0));
				}
			}
			return orientationImplies;
		}

		/// <summary>
		/// Gets the first view family type for a view type
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="vType"></param>
		/// <param name="typeName"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static ViewFamilyType GetFirstFamilyTypeForViewType(Document doc, ViewType vType, string typeName = null)
		{
			if (doc == null)
			{
				throw new ArgumentNullException("Document context null");
			}
			// All view family types are loaded, then narrowed to the family matching the view
			// type.
			List<ViewFamilyType> fTypes = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.ViewFamilyType)).
				Cast<Autodesk.Revit.DB.ViewFamilyType>().ToList();
			ViewFamily requiredViewFamily = ViewFamily.Invalid;
			switch (vType)
			{
				case ViewType.AreaPlan:
					requiredViewFamily = ViewFamily.AreaPlan;
					break;
				case ViewType.CeilingPlan:
					requiredViewFamily = ViewFamily.CeilingPlan;
					break;
				case ViewType.ColumnSchedule:
					requiredViewFamily = ViewFamily.GraphicalColumnSchedule;
					break;
				case ViewType.CostReport:
					requiredViewFamily = ViewFamily.CostReport;
					break;
				case ViewType.Detail:
					requiredViewFamily = ViewFamily.Detail;
					break;
				case ViewType.DraftingView:
					requiredViewFamily = ViewFamily.Drafting;
					break;
				case ViewType.DrawingSheet:
					requiredViewFamily = ViewFamily.Sheet;
					break;
				case ViewType.Elevation:
					requiredViewFamily = ViewFamily.Elevation;
					break;
				case ViewType.EngineeringPlan:
					requiredViewFamily = ViewFamily.StructuralPlan;
					break;
				case ViewType.FloorPlan:
					requiredViewFamily = ViewFamily.FloorPlan;
					break;
				case ViewType.Legend:
					requiredViewFamily = ViewFamily.Legend;
					break;
				case ViewType.LoadsReport:
					requiredViewFamily = ViewFamily.LoadsReport;
					break;
				case ViewType.PanelSchedule:
					requiredViewFamily = ViewFamily.PanelSchedule;
					break;
				case ViewType.PresureLossReport:
					requiredViewFamily = ViewFamily.PressureLossReport;
					break;
				case ViewType.Rendering:
					requiredViewFamily = ViewFamily.ImageView;
					break;
				case ViewType.Schedule:
					requiredViewFamily = ViewFamily.Schedule;
					break;
				case ViewType.Section:
					requiredViewFamily = ViewFamily.Section;
					break;
				case ViewType.ThreeD:
					requiredViewFamily = ViewFamily.ThreeDimensional;
					break;
				case ViewType.Walkthrough:
					requiredViewFamily = ViewFamily.Walkthrough;
					break;
				case ViewType.Undefined:
				// Unmapped types look for the Invalid family.
				default:
					requiredViewFamily = ViewFamily.Invalid;
					break;
			}
			List<ViewFamilyType> possibleFamilyTypes = fTypes.
				Where(vft => vft.ViewFamily == requiredViewFamily).ToList();
			if (possibleFamilyTypes.Count > 0)
			{
				if (string.IsNullOrEmpty(typeName))
				{
					// With no name the first type of the family is returned.
					return possibleFamilyTypes.First();
				}
				// A case-insensitive name match is preferred, otherwise the first of the family.
				ViewFamilyType output = possibleFamilyTypes.
					FirstOrDefault(vvft => string.Equals(vvft.Name,
															typeName,
																StringComparison.InvariantCultureIgnoreCase)) ??
										possibleFamilyTypes.
											FirstOrDefault();
				if (output == null)
				{
					output = possibleFamilyTypes.First().Duplicate(typeName) as Autodesk.Revit.DB.ViewFamilyType;
				}
				return output;
			}
			// Null when the document has no type of the required family.
			return null;
		}
		/// <summary>
		/// Copies the parameters of one element to another
		/// </summary>
		/// <param name="baseElement"></param>
		/// <param name="toElement"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static void CopyParameterValues(Autodesk.Revit.DB.Element baseElement, Autodesk.Revit.DB.Element toElement)
		{
			foreach (Autodesk.Revit.DB.Parameter p in baseElement.Parameters)
			{
				// Parameters are matched by definition; missing or read-only targets are skipped.
				Autodesk.Revit.DB.Parameter match = toElement.get_Parameter(p.Definition);
				if (match != null && !match.IsReadOnly)
				{
					switch (p.StorageType)
					{
						case StorageType.Double:
							match.Set(p.AsDouble());
							break;
						case StorageType.ElementId:
							match.Set(p.AsElementId());
							break;
						case StorageType.Integer:
							match.Set(p.AsInteger());
							break;
						case StorageType.String:
						case StorageType.None:
						default:
							// String, None and any other storage type are written as strings.
							match.Set(p.AsString());
							break;
					}
				}
			}
		}
		/// <summary>
		/// Gets all bounding box points
		/// </summary>
		/// <param name="bb"></param>
		/// <returns></returns>
		internal static List<XYZ> GetPoints(BoundingBoxXYZ bb)
		{
			var xyzs = new List<XYZ>();
			// Uses Min and Max without applying the box's Transform, so the corners are in the
			// box's own coordinates.
			double[] xyzx = { bb.Min.X, bb.Max.X };
			double[] xyzy = { bb.Min.Y, bb.Max.Y };
			double[] xyzz = { bb.Min.Z, bb.Max.Z };
			
			//8 points in the bounding box
			foreach (double xx in xyzx)
			{
				foreach (double yy in xyzy)
				{
					foreach (double zz in xyzz)
					{
						// X varies slowest and Z fastest: for Min (0,0,0) and Max (1,2,3) the
						// first points are (0,0,0), (0,0,3), (0,2,0).
						xyzs.Add(new XYZ(xx, yy, zz));
					}
				}
			}
			return xyzs;
		}
		/// <summary>
		/// Gets the outlines of an element projected onto the view plane; filled region boundaries or the bounding rectangle
		/// </summary>
		/// <param name="elementId"></param>
		/// <param name="atView"></param>
		/// <returns></returns>
		protected static System.Collections.Generic.List<System.Collections.Generic.List<Autodesk.Revit.DB.UV>> GetProjectedRegions(Autodesk.Revit.DB.ElementId elementId, IAView atView)
		{
			var element = atView.UIDocument.Document.GetElement(elementId);
			List<List<UV>> output = new List<List<UV>>();
			// A filled region gives one UV loop per boundary, so holes come back as extra loops.
			if (element is Autodesk.Revit.DB.FilledRegion)
			{
				foreach (var curves in (element as Autodesk.Revit.DB.FilledRegion).GetBoundaries())
				{
					output.Add(ProjectToUV(curves, atView.GetElevationTransform()));
				}
			}
			else
			{
				// Other elements use their view bounding box, reduced to its projected rectangle;
				// without a box the list is empty.
				var bb = element.get_BoundingBox(atView.Element);
				if (bb != null)
				{
					double x, y, v, w;
					GetProjectedBounds(InvisibilityHelper.GetPoints(bb), atView.GetElevationTransform(), out x, out y, out v, out w);
					// Corners run (minX,minY), (maxX,minY), (maxX,maxY), (minX,maxY).
					List<UV> cl2 = new List<UV>() {
						new UV(x, y),
						new UV(v, y),
						new UV(v, w),
						new UV(x, w),
						};
					output.Add(cl2);
				}
			}
			return output;
		}

		/// <summary>
		/// Checks if every point falls inside at least one of the regions, and collects the ids of the regions covering them
		/// </summary>
		/// <param name="idsAndRegions"></param>
		/// <param name="pts"></param>
		/// <param name="eqTransform"></param>
		/// <param name="revealingIds"></param>
		/// <returns></returns>
		protected static bool ArePointsCoveredByRegions(
						System.Collections.Generic.Dictionary<Autodesk.Revit.DB.ElementId, System.Collections.Generic.List<System.Collections.Generic.List<Autodesk.Revit.DB.UV>>> idsAndRegions,
						System.Collections.Generic.List<Autodesk.Revit.DB.XYZ> pts, Autodesk.Revit.DB.Transform eqTransform, out System.Collections.Generic.List<Autodesk.Revit.DB.ElementId> revealingIds)
		{
			// No points returns false with no ids.
			revealingIds = new List<ElementId>();
			if (pts.Count == 0)
			{
				return false;
			}
			bool crossed = true;
			foreach (XYZ ptX in pts)
			{
				XYZ ptEq = eqTransform.OfPoint(ptX);
				var ptUV = new UV(ptEq.X, ptEq.Y);
				bool evenCount2 = false;
				foreach (var cropLoops in idsAndRegions.Keys)
				{
					int count = 0;
					// Counts the element's loops that contain the point.
					foreach (var loopItem in idsAndRegions[cropLoops])
					{
						if (IsPointIn(loopItem, ptUV))
						{
							count++;
						}
					}
					// An odd count means the point lies inside that element's area; a point inside
					// both an outer loop and one hole counts 2 and is not covered by that element.
					var evenCount = ((count % 2) != 0);
					evenCount2 = evenCount2 || evenCount;
					if (evenCount && !revealingIds.Contains(cropLoops))
					{
						revealingIds.Add(cropLoops);
					}
				}
				// The result stays true only if every point is covered by at least one element.
				crossed &= evenCount2;
			}
			return crossed;
		}
		#region Math with UVs
		/// <summary>
		/// Quadrant of v around baselevel: 0 above-right, 1 above and left or level, 2 below-left,
		/// 3 below-right; points on the dividing lines go to the lower or left side.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int UVCompareQuadrant(UV v, UV baselevel)
		{
			if (v.U > baselevel.U)
			{
				if (v.V > baselevel.V)
				{
					return 0;
				}
				else
				{
					return 3;
				}
			}
			else
			{
				if (v.V > baselevel.V)
				{
					return 1;
				}
				else
				{
					return 2;
				}
			}
		}

		/// <summary>
		/// U where the line through ptI and ptJ meets V equal to selectedLevel; it is only called
		/// for a two-quadrant jump, where the two V values lie on opposite sides of that level and
		/// so differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double UVxFromYWithBaseLevel(UV ptI, UV ptJ, double selectedLevel)
		{
			return ptJ.U - (ptJ.V - selectedLevel) * ((ptI.U - ptJ.U) / (ptI.V - ptJ.V));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void UVProjectChange(ref int deltaQuadrant, UV ptP, UV ptI, UV ptJ)
		{
			// A jump of plus or minus 3 is a single step across quadrant 0 and 3, so it becomes
			// minus or plus 1.
			switch (deltaQuadrant)
			{
				case 3:
					deltaQuadrant = -1;
					break;
				case -3:
					deltaQuadrant = 1;
					break;
				case 2:
				case -2:
					// For a jump of two quadrants the sign is chosen by where the edge crosses the
					// point's V level compared with the point's U.
					if (UVxFromYWithBaseLevel(ptI, ptJ, ptP.V) > ptP.U)
					{
						deltaQuadrant = -deltaQuadrant;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Quadrant-winding point-in-polygon test; the loop needs at least one point and is closed
		/// back to its first point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsPointIn(List<UV> cLoopUVs, UV pointUV)
		{
			int quadrant = UVCompareQuadrant(cLoopUVs.First(), pointUV);
			int crossNum = 0;
			for (int i = 0, l = cLoopUVs.Count; i < l; i++)
			{
				var ptI = cLoopUVs[i];
				// The last edge joins the final point back to the first.
				var ptJ = cLoopUVs[((i + 1) < l) ? (i + 1) : 0];
				int otherQ = UVCompareQuadrant(ptJ, pointUV);
				int deltaQuad = otherQ - quadrant;
				UVProjectChange(ref deltaQuad, pointUV, ptI, ptJ);
				crossNum += deltaQuad;
				quadrant = otherQ;
			}
			// Only a net turn of plus or minus 4 counts as inside. Square (0,0),(2,0),(2,2),(0,2)
			// with point (1,1) sums 1+1+1+1 = 4, true; point (3,1) sums 0-1+0+1 = 0, false.
			return (crossNum == 4 || crossNum == -4);
		}
		#endregion


		/// <summary>
		/// Checks if the points lie within the view bounds
		/// </summary>
		/// <param name="iaView"></param>
		/// <param name="partialInclusionAllowed"></param>
		/// <param name="points"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInView(IAView iaView, bool partialInclusionAllowed, List<XYZ> points)
		{
			// Points are tested against the view's XY bounds, then judged full or partial.
			var containment = IsInView(iaView, points);
			return ShouldBeIncluded(partialInclusionAllowed, containment);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInView(Autodesk.Revit.DB.CurveLoop curveLoop, Autodesk.Revit.DB.Transform transform, bool partialInclusionAllowed, List<XYZ> points)
		{
			ContainementStatus containment = IsInView(curveLoop, transform, points);
			return ShouldBeIncluded(partialInclusionAllowed, containment);
		}
		/// <summary>
		/// Decides from the containment status whether the points count as inside
		/// </summary>
		/// <param name="partialInclusionAllowed"></param>
		/// <param name="containmentStatus"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ShouldBeIncluded(bool partialInclusionAllowed, ContainementStatus containmentStatus)
		{ 
			// With partial inclusion either full or partial containment passes; otherwise only
			// full containment does, and Unknown never passes.
			if (partialInclusionAllowed)
			{
				return containmentStatus == ContainementStatus.FullyContained ||
					containmentStatus == ContainementStatus.PartiallyContained;
			}
			else
			{
				return containmentStatus == ContainementStatus.FullyContained;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ContainementStatus IsInView(IAView iaView, List<XYZ> points)
		{
			bool contained = false;
			bool uncontained = false;
			foreach (XYZ p in points)
			{
				// Each point is moved into the elevation plane before the bounds test.
				var g = IsInView(iaView, iaView.GetElevationTransform().OfPoint(p));
				contained |= g;
				uncontained = uncontained || !g;
				// Once points both inside and outside have been seen, the answer is Partial and
				// the rest are skipped.
				if (contained && uncontained)
				{
					break;
				}
			}
			// An empty list leaves both flags false and gives Unknown.
			return GetContainmentStats(contained, uncontained);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ContainementStatus IsInView(Autodesk.Revit.DB.CurveLoop curveLoop, Autodesk.Revit.DB.Transform transform, List<XYZ> points)
		{
			// The loop is projected once and each point is tested after the same transform.
			var loopPoints = ProjectToUV(curveLoop, transform);
			bool contained = false;
			bool uncontained = false;
			foreach (XYZ p in points)
			{
				XYZ prc = transform.OfPoint(p);
				var internalToRegion = IsPointIn(loopPoints, new UV(prc.X, prc.Y));
				contained |= internalToRegion;
				uncontained = uncontained || !internalToRegion;
				if (contained && uncontained)
				{
					break;
				}
			}
			return GetContainmentStats(contained, uncontained);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ContainementStatus IsInView(Autodesk.Revit.DB.BoundingBoxXYZ boundingBoxWithinView, List<XYZ> points)
		{
			bool contained = false;
			bool uncontained = false;
			// Points are moved into the box's own space with the inverse transform, then checked
			// on all three axes inclusively.
			Transform t = boundingBoxWithinView.Transform.Inverse;
			foreach (XYZ p in points)
			{
				var pc = t.OfPoint(p);
				var internalToBoundingBox = pc.X >= boundingBoxWithinView.Min.X &&
					pc.X <= boundingBoxWithinView.Max.X &&
					pc.Y >= boundingBoxWithinView.Min.Y &&
					pc.Y <= boundingBoxWithinView.Max.Y &&
					pc.Z >= boundingBoxWithinView.Min.Z &&
					pc.Z <= boundingBoxWithinView.Max.Z;
				contained |= internalToBoundingBox;
				uncontained = uncontained || !internalToBoundingBox;
				if (contained && uncontained)
				{
					break;
				}
			}
			return GetContainmentStats(contained, uncontained);
		}
		/// <summary>
		/// Returns the points that, once transformed, fall within the curve loop
		/// </summary>
		/// <param name="croppedRegion"></param>
		/// <param name="transform"></param>
		/// <param name="points"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static List<XYZ> ProjectTransformed(Autodesk.Revit.DB.CurveLoop croppedRegion, Autodesk.Revit.DB.Transform transform, 
														List<XYZ> points)
		{
			// Keeps the original points whose transformed X and Y fall inside the projected loop.
			var loopPoints = ProjectToUV(croppedRegion, transform);
			List<XYZ> result = new List<XYZ>();
			foreach (XYZ p in points)
			{
				XYZ prc = transform.OfPoint(p);
				if (IsPointIn(loopPoints, new UV(prc.X, prc.Y)))
				{
					result.Add(p);
				}
			}
			return result;
		}

		/// <summary>
		/// Projects a curve loop to UV points using the transform; lines by their start points, other curves tessellated
		/// </summary>
		/// <param name="curveLoop"></param>
		/// <param name="transform"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static List<UV> ProjectToUV(Autodesk.Revit.DB.CurveLoop curveLoop, Autodesk.Revit.DB.Transform transform)
		{
			List<UV> output = new List<UV>();
			foreach (Curve curve in curveLoop)
			{
				// In a closed loop each line's end is the next curve's start, so only start points
				// are needed; four lines forming a square give its four corners.
				if (curve is Line)
				{
					XYZ start = transform.OfPoint(curve.GetEndPoint(0));
					output.Add(new UV(start.X, start.Y));
				}
				else
				{
					IList<XYZ> tessellated = curve.Tessellate();
					// The last tessellated point is skipped because it is the next curve's start.
					for (int i = 0; i < tessellated.Count - 1; i++)
					{
						XYZ pt = transform.OfPoint(tessellated[i]);
						output.Add(new UV(pt.X, pt.Y));
					}
				}
			}
			return output;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ContainementStatus GetContainmentStats(bool contained, bool uncontained)
		{
			// Seeing both kinds gives Partial, only inside gives Full, only outside gives Not, and
			// seeing nothing gives Unknown.
			if (contained && uncontained)
			{
				return ContainementStatus.PartiallyContained;
			}
			else if (contained)
			{
				return ContainementStatus.FullyContained;
			}
			else if (uncontained)
			{
				return ContainementStatus.NotContained;
			}
			return ContainementStatus.Unknown;
		}

		/// <summary>
		/// Checks if the point lies within the view's XY bounds
		/// </summary>
		/// <param name="iaView"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsInView(IAView iaView, XYZ point)
		{
			// Inclusive test against the view's stored XY bounds; the point must already be in the
			// view's coordinates.
			return point.X >= iaView.MinX &&
				point.X <= iaView.MaxX &&
				point.Y >= iaView.MinY &&
				point.Y <= iaView.MaxY;
		}


		/// <summary>
		/// Gets the XY bounds of the points after applying the transform
		/// </summary>
		/// <param name="points"></param>
		/// <param name="transform"></param>
		/// <param name="minX"></param>
		/// <param name="minY"></param>
		/// <param name="maxX"></param>
		/// <param name="maxY"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void GetProjectedBounds(List<XYZ> points, Transform transform, 
			out double minX, out double minY, out double maxX, out double maxY)
		{
			// Starts from opposite extremes, so an empty list returns min values above max values.
			minX = double.MaxValue;
			minY = double.MaxValue;
			maxX = double.MinValue;
			maxY = double.MinValue;
			foreach (var v in points)
			{
				var p = transform.OfPoint(v);
				if (minX > p.X)
				{
					minX = p.X;
				}
				if (minY > p.Y)
				{
					minY = p.Y;
				}
				if (maxX < p.X)
				{
					maxX = p.X;
				}
				if (maxY < p.Y)
				{
					maxY = p.Y;
				}
			}
		}
	}
}
