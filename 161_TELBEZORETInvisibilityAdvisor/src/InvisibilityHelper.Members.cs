using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// The names the diagnosis helpers give the base class's state and steps, written from their callers.
	/// Each helper names the advised element, the advised view, the document, its title and the shared
	/// steps (dialogs, posted commands, geometry checks) in its own words; these members hand each name on
	/// to the base member that does that work, or do it where the base class has none.
	/// </summary>
	internal partial class InvisibilityHelper
	{
		#region The advised element, view and document

		protected IAElement TheElement => selectedElement;
		protected IAElement LinkElement => selectedElement;
		protected IAElement Element => selectedElement;
		protected IAElement element => selectedElement;
		protected IAElement AdvisorElement => selectedElement;
		protected IAElement _invisibleIAElement => selectedElement;
		protected IAElement dataSetElement => selectedElement;
		protected IAElement _obj => selectedElement;
		protected IAElement iaelCriterion => selectedElement;
		protected IAElement m_pElement => selectedElement;
		protected IAElement _iaElement => selectedElement;
		protected IAElement ActiveIssue => selectedElement;
		protected IAElement IAElement => selectedElement;
		protected IAElement _advisedElement => selectedElement;
		protected IAElement adapterControl => selectedElement;
		protected IAElement eHelper => selectedElement;
		protected IAElement _invisibleElement => selectedElement;

		protected IAView TheActiveView => iaView;
		protected IAView IAView => iaView;
		protected IAView View => iaView;
		protected IAView view => iaView;
		protected IAView AdvisorView => iaView;
		protected IAView _containerIAView => iaView;
		protected IAView _view => iaView;
		protected IAView iaviView => iaView;
		protected IAView m_pView => iaView;
		protected IAView _iaView => iaView;
		protected IAView adapterView => iaView;
		protected IAView vHelper => iaView;
		protected IAView _invalidView => iaView;
		internal IAView ActiveOrRelevantSuiteView => iaView;

		/// <summary>The helper itself holds the view it advises on.</summary>
		protected InvisibilityHelper _baseInvisibilityAdvisor => this;

		/// <summary>The advised element itself (not its wrapper).</summary>
		protected Element CoreAnalyzedElement => selectedElement.m_element;

		/// <summary>The advised view itself (not its wrapper).</summary>
		protected View SideView => iaView.revitView;

		/// <summary>The view, or its template, whose visibility settings decide the element's visibility.</summary>
		protected View ViewOrTemplate => GetViewToUnhideElementIn();
		protected View SelectedTemplate => GetViewToUnhideElementIn();
		protected View _GetViewOrTemplate() => GetViewToUnhideElementIn();

		/// <summary>Whether the element's visibility is decided by a view template rather than the view.</summary>
		protected bool IsTemplateIssue() => GetViewToUnhideElementIn().IsTemplate;

		protected Document GetDocument() => Document;
		protected Document _GetDocument() => Document;
		protected Document RevitDocument() => Document;
		protected Document CurrentDocument() => Document;
		protected Document GetActiveDocument() => Document;
		protected Document GetSelectedElementDoc() => Document;
		protected Document revitActiveDocument => Document;
		protected Document _doc => Document;
		protected Document _activeDocument => Document;
		protected Document _uiDomFileName => Document;
		/// <summary>The session documents are opened in.</summary>
		protected UIApplication _uiDoc => RevitApplication;

		protected bool IsEvaluatableElement() => selectedElement.IsElementValid();
		protected bool IsValidView() => iaView.IsStillValid();

		#endregion

		#region Title and transaction names

		private string _helperTitle = string.Empty;

		/// <summary>The helper's title, under each name a helper gives it.</summary>
		internal string Title { get => _helperTitle; set => _helperTitle = value; }
		protected string _title { get => _helperTitle; set => _helperTitle = value; }
		protected string title { get => _helperTitle; set => _helperTitle = value; }
		protected string m_sTitle { get => _helperTitle; set => _helperTitle = value; }
		protected string strTitle { get => _helperTitle; set => _helperTitle = value; }
		protected string _fullTitle { get => _helperTitle; set => _helperTitle = value; }
		protected string _reason { get => _helperTitle; set => _helperTitle = value; }

		protected const string PERFORM_INVIS_HELP_TITLE = "Invisibility Advisor";

		/// <summary>The name of a transaction a helper runs: the advisor's and the helper's.</summary>
		protected string GetTransactionName() => PERFORM_INVIS_HELP_TITLE + ": " + _helperTitle;
		protected string _GetTransactionName() => GetTransactionName();
		protected string TransactionName() => GetTransactionName();
		protected string Actions_Label() => GetTransactionName();
		protected string NameForTransactionInRevit() => GetTransactionName();
		protected string GetCommandName() => GetTransactionName();
		protected string BeautifiedAction() => GetTransactionName();
		protected string GetSolutionAssistTransactionName() => GetTransactionName();
		protected string MakeRevisibleTransactionName => GetTransactionName();

		/// <summary>The window the lists of views are picked in.</summary>
		protected string strListAutomationId => Common.GetText(1330);

		#endregion

		#region Asking the user

		/// <summary>The warning a helper shows before it changes what the view shows; Ok or Cancel.</summary>
		protected TaskDialogResult ShowTaskDialog() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowKaboomMessage() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowFixDialog() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowRepairPromptMessageBox() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowResultsAskUser() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowResolveQuestionDialog() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult Establish_Confidence() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ConfirmFixingEvent() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ConfirmTempOperation() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ExecuteTaskDialogWarning() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult DoFixForFamily() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ApplyOffsetUpdate() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowYesNoForModification() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowParameterInfoDialog() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowFixConfirmationDialog() => ShowVisibilityDisruptionWarning();
		protected TaskDialogResult ShowDefaultFixTaskDialog() => ShowVisibilityDisruptionWarning();
		protected TaskDialog GetRetTaskDialog() => GetInvisibilityWarningDialog();
		protected TaskDialog CreateBasicTaskDialog() => GetInvisibilityWarningDialog();

		/// <summary>Asks whether to go ahead with the change the helper proposes; Yes or No.</summary>
		protected TaskDialogResult RemediatePrompt()
		{
			TaskDialog dialog = GetInvisibilityWarningDialog();
			dialog.MainInstruction = _helperTitle;
			dialog.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
			return dialog.Show();
		}

		protected TaskDialogResult ShowQueryDialog() => RemediatePrompt();

		#endregion

		#region Revit commands, selection and windows

		protected void _PostCommand(PostableCommand command) => PostRevitCommand(command);
		protected void PostCommand(PostableCommand command) => PostRevitCommand(command);
		protected void HelperMethodPostCommand(PostableCommand command) => PostRevitCommand(command);
		protected void ClickThisPostableCommand(PostableCommand command) => PostRevitCommand(command);
		protected void ProgramaticallyRunCommand(PostableCommand command) => PostRevitCommand(command);
		protected void _PostApplicationCommand(PostableCommand command) => PostRevitCommand(command);
		protected void PostStackedCommandUsingEvent(PostableCommand command) => PostRevitCommand(command);
		protected void AddUIAutomationAction(PostableCommand command) => PostRevitCommand(command);
		protected void AddShowHiddenLinesByCategoryCommand(PostableCommand command) => PostRevitCommand(command);
		protected void SelectJoinsTab(PostableCommand command) => PostRevitCommand(command);
		protected void dynamicViewScreenWait(PostableCommand command) => PostRevitCommand(command);
		protected void HelperMethodPopOutVisibilityDialog() => PostRevitCommand(PostableCommand.VisibilityOrGraphics);
		protected void LaunchVisibilitySettingsDialog() => PostRevitCommand(PostableCommand.VisibilityOrGraphics);
		protected void HelperMethodPopOutRevitLinksDialog() => PostRevitCommand(PostableCommand.ManageLinks);
		protected void FixProjectPhase() => PostRevitCommand(PostableCommand.Phases);

		protected void HelperMethodSelectElements(List<ElementId> ids) => SelectElements(ids);
		protected void SelectElementsInProjectBrowser(List<ElementId> ids) => SelectElements(ids);
		protected void MoveViewportInDrawingSheetToFront(List<ElementId> ids) => SelectElements(ids);
		protected void OverrideModelObjectVisibility(List<ElementId> ids) => SelectElements(ids);
		protected void SelectElementAndFocusRevit() => SelectSelectedElement();
		protected void CheckForEventNameGenerationResultsFileError() => SelectSelectedElement();
		protected void SetLineworkActions() => SelectSelectedElement();
		protected void CloseActiveView(ElementId viewId) => SelectElement(viewId);
		protected void AddActiveViewToIgnore(ElementId viewId) => SelectElement(viewId);
		protected void _OpenSettings_OwnerView(ElementId viewId) => SelectElement(viewId);

		protected void ActivateView() => ActivateAdvisorView();
		protected void FocusRevit() => ActivateAdvisorView();
		protected void CreateActionUnhideParameters() => ActivateAdvisorView();
		protected void _PrepareForCommand() => ActivateAdvisorView();
		protected void AddActivateViewAction() => ActivateAdvisorView();
		protected void AddStartBlockAction() => ActivateAdvisorView();
		protected void RaiseDataCollectionFailedEvent() => ActivateAdvisorView();
		protected void _AutomateApplyOverrideToSelected_OriginalView() => ActivateAdvisorView();

		/// <summary>Activates the advised view and selects the element in it.</summary>
		protected void ShowElementInRelatedView()
		{
			ActivateAdvisorView();
			SelectSelectedElement();
		}

		protected void CloseNetworkNeighborViews() => ShowElementInRelatedView();
		protected void CropRegionActions() => ShowElementInRelatedView();
		protected void FixPhaseOfteElement() => ShowElementInRelatedView();

		/// <summary>Shows Revit's Properties palette, where the view's and element's settings are changed.</summary>
		protected void OpenPropertiesPalette()
		{
			RevitApplication.GetDockablePane(DockablePanes.BuiltInDockablePanes.PropertiesPalette).Show();
		}

		protected void OpenViewProperties() => OpenPropertiesPalette();
		protected void ShowViewProperties() => OpenPropertiesPalette();
		protected void LaunchViewPropertiesDialog() => OpenPropertiesPalette();
		protected void ShowSectionOptions() => OpenPropertiesPalette();
		protected void UndockAddInProperties() => OpenPropertiesPalette();
		protected void AddViewPropertiesAction() => OpenPropertiesPalette();
		protected void AddPhaseParameterAction() => OpenPropertiesPalette();
		protected void AddEndBlockAction() => OpenPropertiesPalette();
		protected void SelectPartsVisibilityParameter() => OpenPropertiesPalette();
		protected void _SaveSettings_OriginalView() => OpenPropertiesPalette();
		protected void HelperMethodPopOutViewProperties(List<ElementId> ids) => OpenPropertiesPalette();

		/// <summary>Opens the advised view's properties with the view selected (Project Browser).</summary>
		protected void SelectViewInProjectBrowser()
		{
			SelectElement(iaView.revitView.Id);
			OpenPropertiesPalette();
		}

		protected void FixViewPhase() => SelectViewInProjectBrowser();
		protected void FixPropertyDiscipline() => SelectViewInProjectBrowser();
		protected void FixPropertyDetailLevel() => SelectViewInProjectBrowser();
		protected void AddSelectViewportAction() => SelectViewInProjectBrowser();

		/// <summary>Isolates the elements temporarily in the active view.</summary>
		protected void IsolateElements(List<ElementId> ids)
		{
			UIDocument.ActiveView.IsolateElementsTemporary(ids);
		}

		/// <summary>Selects the element and posts Revit's Hide in View command for it.</summary>
		protected void TurnOffDisplayOfElement()
		{
			SelectSelectedElement();
			PostRevitCommand(PostableCommand.HideElements);
		}

		/// <summary>Tells the user which elements were selected as hiding the advised one.</summary>
		protected void ReportOverriddenModelObjects(List<ElementId> ids)
		{
			TaskDialog.Show(_helperTitle, string.Join(", ", (ids ?? new List<ElementId>()).Select(id => id.ToString())));
		}

		/// <summary>Activates the advised view and returns the view, or template, whose settings decide.</summary>
		protected View SelectActiveView()
		{
			ActivateAdvisorView();
			return GetViewToUnhideElementIn();
		}

		/// <summary>The name of the view the element was looked for in.</summary>
		protected string GetInvisibilityViewSheet() => iaView.Name;

		#endregion

		#region Guided fixes (the steps in Revit's dialogs)

		protected void _AddOverridesActions(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void ExpandRelevantTreeNodes_VG_Overrides_Host_Link(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void AddVisibilityGraphicsActions(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void AddSetElementVisibilityAction(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void PerformAndAppendUIAutomationActionForElementProperty(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void AddPropertyRowFilterUIAutomation(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void AddParameterValueActions(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void AddEditRevitDataTextFieldUIAutomationAction(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void AddViewSpecificOption(List<UIAutomationAction> actions, BuiltInParameter parameter, string secondStep, bool onlyForTemplateView) => TryMakingSelectedElementVisible(actions, parameter, secondStep, onlyForTemplateView);
		protected void _AddPerformFixActions(List<UIAutomationAction> actions) => BypassRevitVisibilityDialog(actions);
		protected void HelperMethodPopOutVisibilityDialogInMGForActions(List<UIAutomationAction> actions) => BypassRevitVisibilityDialog(actions);
		protected void OpenManageLinksTab(List<UIAutomationAction> actions) => BypassRevitVisibilityDialog(actions, "Revit Links");

		#endregion

		#region Settings and checks

		protected static void _ForEachCategory(Category category, Action<Category> action) => IterateCategoryTree(category, action);
		protected static void ExecuteForElemCompoundCategories(Category category, Action<Category> action) => IterateCategoryTree(category, action);
		protected static void OnCategoryFound(Category category, Action<Category> action) => IterateCategoryTree(category, action);

		protected VisibilityEvaluationResult _GetVisibilityEvaluationResultForSetting(OverrideGraphicSettings overrides) => CheckOverrideSettings(overrides);
		protected VisibilityEvaluationResult EvaluateOverrides(OverrideGraphicSettings overrides) => CheckOverrideSettings(overrides);
		protected OverrideGraphicSettings _GetVisibilitySettingThatsAlwaysVisible(OverrideGraphicSettings overrides) => GetNTransparentOverrides(overrides);
		protected OverrideGraphicSettings EnableFilterSurface_Cut_Overrides(OverrideGraphicSettings overrides) => GetNTransparentOverrides(overrides);

		protected View GetControllingView(BuiltInParameter parameter) => GetParameterControllerView(parameter);
		protected View GetOwnerView(BuiltInParameter parameter) => GetParameterControllerView(parameter);
		protected View RetrieveViewWhoseInvisibleElementIsCategoricallyHiddenForInputtedElement(BuiltInParameter parameter) => GetParameterControllerView(parameter);
		protected static View GetControllingView(View view, BuiltInParameter parameter) => GetParameterControllerView(view, parameter);

		protected WorksetId GetWorksetId() => GetSelectedElementWorkset();
		protected WorksetId GetElementWorksetId() => GetSelectedElementWorkset();
		protected ElementOnPhaseStatus GetIACreatedAndDemolishedResult() => CheckVisiblityParameterValue();

		protected VisibilityEvaluationResult CheckParameterGraphicSettings() => EvaluateCropping();
		protected VisibilityEvaluationResult EvaluateByGeometry() => EvaluateClipping();

		/// <summary>
		/// Unknown, unless the element is a sketch line (it is being sketched): then the check does not
		/// apply.
		/// </summary>
		protected VisibilityEvaluationResult UnknownOrNotApplicableBecauseElementIsBeingSketched()
		{
			return selectedElement.GetCategoryId().IntegerValue == (int)BuiltInCategory.OST_SketchLines
				? VisibilityEvaluationResult.NotApplicable
				: VisibilityEvaluationResult.Unknown;
		}

		protected List<XYZ> GetXYZCornersOfBoundingBoxInShardParamTerms() => GetRelevantClipPointsForClipping();
		protected List<XYZ> CollectCornersOfBoundingBoxRelativeToView() => GetRelevantClipPointsForClipping();
		protected List<XYZ> GetElementCornerPoints() => GetRelevantClipPointsForClipping();
		protected List<XYZ> SectionViewSymbolCorners() => GetRelevantClipPointsForClipping();
		protected List<XYZ> GetCropRegionCorners() => GetRelevantClipPointsForCropping();

		protected List<ElementId> GetAnnotationsInView(ElementFilter filter) => GetOverlappingElements(filter);
		protected List<ElementId> GetElementIdsInView(ElementFilter filter) => GetOverlappingElements(filter);
		protected List<ElementId> CollectObscuringModelElements(ElementFilter filter) => GetOverlappingElements(filter);

		protected static List<List<UV>> GetUVsInAnnotationNotOutsideBoundingBox(ElementId elementId, IAView atView) => GetProjectedRegions(elementId, atView);
		protected static List<List<UV>> GetCurveLoops(ElementId elementId, IAView atView) => GetProjectedRegions(elementId, atView);

		protected static bool HelperMethodDoPolygonsOverlap(Dictionary<ElementId, List<List<UV>>> idsAndRegions, List<XYZ> points, Transform transform, out List<ElementId> revealingIds) => ArePointsCoveredByRegions(idsAndRegions, points, transform, out revealingIds);
		protected static bool ElementObscured(Dictionary<ElementId, List<List<UV>>> idsAndRegions, List<XYZ> points, Transform transform, out List<ElementId> revealingIds) => ArePointsCoveredByRegions(idsAndRegions, points, transform, out revealingIds);

		protected static bool TryMinimizingObscuringModelElements(View3D view, List<ElementId> categoriesToSeek, List<XYZ> points, out List<ElementId> ids) => CheckEach3DViewPointAgainstCategories(view, categoriesToSeek, points, out ids);
		protected static bool TryMinimizingObscuringModelElements(IAView view, List<ElementId> categoriesToSeek, List<XYZ> points, out List<ElementId> ids) => CheckEachViewPointAgainstUsingTemporary3DView(view, categoriesToSeek, points, out ids);

		protected static ClippedViewerLocation ElementClippedByViewDepth(double viewMaxZ, XYZ viewOrigin, XYZ viewDirection, List<XYZ> points) => CheckIfClippedByCropViewer(viewMaxZ, viewOrigin, viewDirection, points);
		protected static ClippedViewerLocation GetClippedViewerLocation(double viewMaxZ, XYZ viewOrigin, XYZ viewDirection, List<XYZ> points) => CheckIfClippedByCropViewer(viewMaxZ, viewOrigin, viewDirection, points);
		protected static ClippedViewerLocation CheckXYZWRTViewRange(double viewMaxZ, XYZ viewOrigin, XYZ viewDirection, List<XYZ> points) => CheckIfClippedByCropViewer(viewMaxZ, viewOrigin, viewDirection, points);

		protected static FamilyElementVisibility GetFamilyElementVisibility(Element element) => GetFamilyVisibility(element);
		protected static bool AreViewsSame(Element element, View view) => CheckIfOrientationVisible(element, view);
		protected static Document GetParentDocumentFromElementInLinkInstance(Document document, RevitLinkInstance linkInstance) => GetLinkedDoc(document, linkInstance);

		protected static bool IsParallel(XYZ vector1, XYZ vector2) => AreVectorsParallel(vector1, vector2);

		/// <summary>Whether the vectors are at right angles (neither is the zero vector).</summary>
		protected static bool IsPerpendicular(XYZ vector1, XYZ vector2)
		{
			if (vector1.IsAlmostEqualTo(XYZ.Zero) || vector2.IsAlmostEqualTo(XYZ.Zero))
			{
				return false;
			}
			return Math.Abs(vector1.Normalize().DotProduct(vector2.Normalize())) < 1e-9;
		}

		/// <summary>The lowest and highest Z of the points.</summary>
		protected static void GetBottomAndTop(List<XYZ> points, out double bottom, out double top) => ProjectPointsToPlane(points, out top, out bottom);

		/// <summary>Whether the element's height range meets the view's, whichever way round each range's ends come.</summary>
		protected static bool IsVisible(double top, double bottom, double viewTop, double viewBottom) =>
			ContainsAny(Math.Min(viewTop, viewBottom), Math.Max(viewTop, viewBottom), Math.Min(top, bottom), Math.Max(top, bottom));

		/// <summary>How a line colour stands against the view's background.</summary>
		protected enum ColorIntensity
		{
			/// <summary>Too close to the background to be seen.</summary>
			Dark,
			/// <summary>Stands out from the background.</summary>
			Light
		}

		/// <summary>
		/// Dark when the colour differs from the background by no more than the tolerance (the sum of the
		/// red, green and blue differences); Light otherwise, or when either colour is not set.
		/// </summary>
		protected static ColorIntensity _ColorCompare(Color background, Color color, int tolerance)
		{
			if (background == null || color == null || !background.IsValid || !color.IsValid)
			{
				return ColorIntensity.Light;
			}
			int difference = Math.Abs(background.Red - color.Red) + Math.Abs(background.Green - color.Green) + Math.Abs(background.Blue - color.Blue);
			return difference <= tolerance ? ColorIntensity.Dark : ColorIntensity.Light;
		}

		#endregion
	}
}
