/*
 * Reports why one Revit element may be invisible in one view, as a list of collapsible result
 * controls. On Shown the form fills its header labels from the element and view wrappers. It then
 * starts an evaluation, either directly in debug mode or by storing the command in commandInfo and
 * raising a Revit ExternalEvent whose handler is built around this form. EvaluateVisibility runs a
 * fixed sequence of checks through RunHelper, which adds a result control when the result
 * qualifies and advances the progress bar. Between checks it reads cancelRequested, which the
 * Cancel button sets while SetProgress pumps messages. Result controls can also minimise the form
 * and replay a queue of UI automation steps on a timer.
 */
using System;
using System.Linq;
using System.Drawing;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Automation;
using fSxStKlmqHyEdGRUYu;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	public class ResultsForm : Form
	{
		/// <summary>
		/// Created once in the constructor; RequestCommand raises it so the stored command runs in
		/// a Revit API context rather than directly from a WinForms handler.
		/// </summary>
		internal ExternalEvent externalEvent;

		/// <summary>
		/// Holds the command the next raise of externalEvent should run; RequestCommand writes it
		/// before raising.
		/// </summary>
		internal AddInRevitCommandInfo commandInfo;

		/// <summary>
		/// Target found by the previous automation step. It is passed into each FindTarget call so
		/// a step can search relative to the last one, and it is reset to null before a new queue
		/// starts.
		/// </summary>
		private AutomationElement automationElement;

		/// <summary>
		/// When true, RunHelper calls Fix on every shown helper that can fix, immediately after
		/// evaluating it.
		/// </summary>
		internal bool runActionsAutomatically;

		/// <summary>
		/// Debug mode: evaluation runs synchronously on Shown, every fixable result control is
		/// fixed, and the form closes.
		/// </summary>
		private bool forDebug;

		private IAElement element;

		private IAView view;

		/// <summary>
		/// Set only by the Cancel button and cleared at the start of each FindElement run;
		/// EvaluateVisibility returns at the next check, leaving the results added so far on the
		/// panel.
		/// </summary>
		private bool cancelRequested;

		/// <summary>
		/// Automation steps consumed front-first, one per timer tick; null or empty means nothing
		/// to replay.
		/// </summary>
		private List<UIAutomationAction> pendingAutomationActions;

		private System.ComponentModel.IContainer components;

		private Panel bottomPanel;

		private Button selectButton;

		private Panel topPanel;

		private Panel middlePanel;

		private GroupBox infoGroupBox;

		private Label viewRow5Label;

		private Label elementRow5Label;

		private Label viewRow4Label;

		private Label elementRow4Label;

		private Label viewRow3Label;

		private Label elementRow3Label;

		private Label viewIdLabel;

		private Label elementIdLabel;

		private Label viewNameLabel;

		private Label elementNameLabel;

		private PictureBox elementPictureBox;

		private Label separatorLabel;

		private Label viewRow5CaptionLabel;

		private Label elementRow5CaptionLabel;

		private Label viewRow4CaptionLabel;

		private Label elementRow4CaptionLabel;

		private Label viewRow3CaptionLabel;

		private Label elementRow3CaptionLabel;

		private Label viewIdCaptionLabel;

		private Label elementIdCaptionLabel;

		private Label viewNameCaptionLabel;

		private Label elementNameCaptionLabel;

		private Label viewHeaderLabel;

		private Label elementHeaderLabel;

		private GroupBox resultsGroupBox;

		private Button refreshButton;

		private ImageList imageList;

		private Panel resultsPanel;

		private Button cancelButton;

		private ProgressBar progressBar;

		private Label waitingLabel;

		/// <summary>
		/// Drives the automation queue. After each step its interval is replaced by that step's
		/// delay, so each delay governs the wait before the following step.
		/// </summary>
		private Timer automationTimer;

		private Button closeButton;

		/// <summary>
		/// The element and view wrappers are kept for the life of the form and reused by every
		/// refresh.
		/// </summary>
		internal ResultsForm(IAElement element, IAView view, bool forDebug)
		{
			InitializeComponent();
			this.element = element;
			this.view = view;
			this.forDebug = forDebug;
			commandInfo = new AddInRevitCommandInfo();
			externalEvent = ExternalEvent.Create(new ResultsFormCommandHandler(this));
		}

		/// <summary>
		/// Runs a requested command. The finally block re-enables the controls even after an error,
		/// so a failed command cannot leave the form locked.
		/// </summary>
		internal void ExecuteCommand(AddInRevitCommand command)
		{
			try
			{
				waitingLabel.Visible = false;
				switch (command)
				{
				case AddInRevitCommand.FindElement:
					FindElement();
					break;
				case AddInRevitCommand.SelectById:
					App.This.ShowRevitForm(Common.GetUIApplication());
					break;
				}
			}
			catch (Exception e)
			{
				Common.ShowError(e, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21522) + command.ToString(), this);
			}
			finally
			{
				SetControlsEnabled(enabled: true);
			}
		}

		/// <summary>
		/// Covers only Select, Refresh and the results panel; the Close button is enabled and
		/// disabled by SetProgress instead.
		/// </summary>
		private void SetControlsEnabled(bool enabled)
		{
			selectButton.Enabled = enabled;
			refreshButton.Enabled = enabled;
			resultsPanel.Enabled = enabled;
		}

		/// <summary>
		/// The command is stored before Raise so the handler sees it. Controls stay disabled until
		/// ExecuteCommand's finally block re-enables them.
		/// </summary>
		private void RequestCommand(AddInRevitCommand command)
		{
			commandInfo.SetCommand(command);
			waitingLabel.Visible = true;
			SetControlsEnabled(enabled: false);
			externalEvent.Raise();
		}

		/// <summary>
		/// The labels are filled before evaluation starts so the header is visible while checks
		/// run. In debug mode the external event is skipped and FindElement runs at once.
		/// </summary>
		private void ResultsForm_Shown(object sender, EventArgs e)
		{
			try
			{
				RestoreWindowSizeAndPosition();
				elementPictureBox.Image = element.GetElemTypeImage(elementPictureBox.Size);
				elementNameLabel.Text = element.m_element.Name;
				elementIdLabel.Text = element.m_element.Id.IntegerValue.ToString();
				elementRow3Label.Text = element.GetCategory();
				elementRow5Label.Text = element.GetName();
				elementRow4Label.Text = element.GetFamilyName();
				viewNameLabel.Text = ((Autodesk.Revit.DB.Element)view.revitView).Name;
				viewIdLabel.Text = ((Autodesk.Revit.DB.Element)view.revitView).Id.IntegerValue.ToString();
				viewRow3Label.Text = view.getViewTypeName();
				viewRow5Label.Text = view.getViewPhase();
				viewRow4Label.Text = view.getViewDisciplineName();
				if (forDebug)
				{
					ExecuteCommand(AddInRevitCommand.FindElement);
				}
				else
				{
					RequestCommand(AddInRevitCommand.FindElement);
				}
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21576), this);
			}
		}

		/// <summary>
		/// A failure while saving is reported, but closing goes ahead because e.Cancel is never
		/// set.
		/// </summary>
		private void ResultsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				SaveWindowSizeAndPosition();
			}
			catch (Exception ex2)
			{
				Common.ShowError(ex2, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21618), this);
			}
		}

		/// <summary>
		/// Result controls disable the form while their own external event runs and re-enable it
		/// here when it completes.
		/// </summary>
		private void HelperUI_ExternalEventCompleted(object sender, EventArgs e)
		{
			SetControlsEnabled(enabled: true);
		}

		private void HelperUI_ExternalEventRequested(object sender, EventArgs e)
		{
			SetControlsEnabled(enabled: false);
		}

		private void HelperUI_CollapsedChanged(object sender, EventArgs e)
		{
			ArrangeHelperControls();
		}

		/// <summary>
		/// Minimising brings the Revit window forward. Stopping and then starting the timer
		/// restarts its countdown, so the first step waits a full interval. With no steps the form
		/// is only minimised.
		/// </summary>
		private void HelperUI_ShowRevitWindowRequested(object sender, ShowRevitControlEventArgs e)
		{
			pendingAutomationActions = e.automationActions;
			base.WindowState = FormWindowState.Minimized;
			if (pendingAutomationActions != null && pendingAutomationActions.Count > 0)
			{
				automationElement = null;
				automationTimer.Enabled = false;
				automationTimer.Stop();
				automationTimer.Enabled = true;
				automationTimer.Start();
			}
		}

		/// <summary>
		/// The form closes first, then the SelectById command is queued through the external event.
		/// </summary>
		private void selectButton_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
				RequestCommand(AddInRevitCommand.SelectById);
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21670), this);
			}
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21670), this);
			}
		}

		private void refreshButton_Click(object sender, EventArgs e)
		{
			try
			{
				RequestCommand(AddInRevitCommand.FindElement);
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21744), this);
			}
		}

		/// <summary>
		/// Only sets the flag; work in progress stops at the next check in EvaluateVisibility.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				cancelRequested = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Takes the first step on each tick. When only one step remains, the timer stops before it
		/// runs, so no further tick fires. Example with 3 steps: ticks 1 and 2 see counts 3 and 2;
		/// tick 3 sees 1, stops and runs the last step. Any exception stops the timer and drops the
		/// remaining queue.
		/// </summary>
		private void automationTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				if (pendingAutomationActions != null && pendingAutomationActions.Count > 0)
				{
					if (pendingAutomationActions.Count == 1)
					{
						automationTimer.Stop();
						automationTimer.Enabled = false;
					}
					UIAutomationAction action = pendingAutomationActions.First();
					pendingAutomationActions.RemoveAt(0);
					automationTimer.Interval = action._milisec;
					automationElement = InvisibilityHelper.FindTarget(automationElement, action);
				}
			}
			catch
			{
				automationTimer.Stop();
				automationTimer.Enabled = false;
				pendingAutomationActions = null;
			}
		}

		/// <summary>
		/// Progress 0 shows the bar and Cancel and locks the buttons. 101 in finally hides them and
		/// unlocks the buttons whether the run finished, failed or was cancelled. 100 is set only
		/// when no exception escaped.
		/// </summary>
		private void FindElement()
		{
			try
			{
				cancelRequested = false;
				SetProgress(0);
				EvaluateVisibility();
				SetProgress(100);
			}
			catch (Exception ex)
			{
				Common.ShowError(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21810), this);
			}
			finally
			{
				SetProgress(101);
			}
		}

		/// <summary>
		/// An invalid element or view shows a dialog and closes the form. Otherwise old results are
		/// cleared and the checks run only when the active document's path equals the view
		/// document's path. The 54 checks have progress steps summing to 97, and the fallback adds
		/// 1, giving 98; FindElement then sets 100.
		/// </summary>
		private void EvaluateVisibility()
		{
			if (!element.IsElementValid())
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13994), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14526));
				Close();
				return;
			}
			if (!view.IsStillValid())
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13994), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14672));
				Close();
				return;
			}
			resultsPanel.Controls.Clear();
			element.InitSlotsAndFreeUpSpace();
			view.ResetCurrentSelections();
			List<VisibilityEvaluationResult> list = new List<VisibilityEvaluationResult>();
			global::Autodesk.Revit.UI.UIDocument uIDocument = Common.GetUIDocument(true);
			if (uIDocument != null && view.uiDoc != null && uIDocument.Document.PathName == view.uiDoc.Document.PathName)
			{
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new CategoryObjectStyleInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ObjectStyleOverridesInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new LineworkInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new CategoryObjectStyleOverridesInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new VisibilityGraphicsOverridesInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new VisibilityGraphicsOverridesTemplateInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new VisibilityOfImportedFamilies(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new VisibilityOfHiddenElementsInImportedFamilies(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new LinkTypeVisibilityGraphicsOverridesInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new LinkInstanceVisibilityGraphicsOverridesInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new LinkedFileVisibilityGraphicsOverridesInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new HiddenObjectInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ViewFiltersInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new PlanViewRangeInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new PlanRegionInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new FarClipInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new CropRegionInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new WorksetVisibilityInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new LinkWorksetOpenedStatusInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new LinkWorksetVisibilityInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new DesignOptionsInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ViewDisciplineInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new PhaseInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new PhaseFilterInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new PartSettingsInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new WorksetOpenedStatusInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ElementObscurationByModelObjectInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ElementObscurationByDetailItemInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ElementObscurationByAnnotationInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new GroupExclusionInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ViewScaleInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ViewDetailLevelInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new FamilyGraphicsInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new TwoDElementInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new AssemblySettingsInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new JoinedElementInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new VoidInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new TempHiddenElementInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ObjectExtentsInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ObjectOrientationInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ScopeBoxInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new DeletedHostViewInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new MassSettingsInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new UnplacedSpatialElementInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new SpatialElementPhaseInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new ImportLinkCoordinatesInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new SheetInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new RevisionCloudSettingsInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new SectionBoxInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new CurvedGridSectionLineCrossingInvisibilityHelper(element, view), 2));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new InvalidElementInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new InvalidLinkedElementInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new InvalidViewInvisibilityHelper(element, view), 1));
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new AssociatedElementInvisibilityHelper(element, view), 1));
				// The fallback runs only when no check produced a result that ShouldShowResult
				// accepts. It is forced so exactly one control explains the outcome: visible or
				// unknown status.
				if (list.Count((VisibilityEvaluationResult ver) => ShouldShowResult(ver)) == 0)
				{
					if (view.isVisible(element))
					{
						if (cancelRequested)
						{
							return;
						}
						list.Add(RunHelper(new VisibleElementInvisibilityHelper(element, view), 1, forceRun: true));
					}
					else
					{
						if (cancelRequested)
						{
							return;
						}
						list.Add(RunHelper(new UnknownStatusInvisibilityHelper(element, view), 1, forceRun: true));
					}
				}
			}
			else
			{
				if (cancelRequested)
				{
					return;
				}
				list.Add(RunHelper(new InvalidDocumentInvisibilityHelper(element, view), 1, forceRun: true));
			}
			// A lone result is expanded, since there is nothing to choose between.
			if (resultsPanel.Controls.Count == 1)
			{
				(resultsPanel.Controls[0] as InvisibilityHelperUserInterface).SetCollapsed(false);
			}
			// DoEvents lets pending UI work settle before and after the fixes; in debug mode the
			// form then closes on its own.
			if (forDebug)
			{
				System.Windows.Forms.Application.DoEvents();
				foreach (InvisibilityHelperUserInterface control in resultsPanel.Controls)
				{
					if (control.CanFix())
					{
						control.ApplyFix();
					}
				}
				System.Windows.Forms.Application.DoEvents();
				Close();
			}
		}

		/// <summary>
		/// Values below 101 mean a run is active; 101 hides the bar and unlocks the buttons.
		/// DoEvents repaints and lets a Cancel click be processed during the synchronous
		/// evaluation, and cancellation depends on it.
		/// </summary>
		private void SetProgress(int progress)
		{
			if (progress < 101)
			{
				progressBar.Value = progress;
				progressBar.Visible = true;
				cancelButton.Visible = true;
				refreshButton.Enabled = false;
				selectButton.Enabled = false;
				closeButton.Enabled = false;
			}
			else
			{
				progressBar.Visible = false;
				cancelButton.Visible = false;
				refreshButton.Enabled = true;
				selectButton.Enabled = true;
				closeButton.Enabled = true;
			}
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Evaluate always runs, and its result is returned even when not displayed so the caller
		/// can count results. forceRun bypasses the display filter. Unknown and CannotBeEvaluated
		/// results are marked inconclusive. The progress value is capped at 100, the bar's default
		/// maximum.
		/// </summary>
		private VisibilityEvaluationResult RunHelper(IInvisibilityHelper helper, int progressStep, bool forceRun = false)
		{
			VisibilityEvaluationResult visibilityEvaluationResult = helper.Evaluate();
			if (forceRun || ShouldShowResult(visibilityEvaluationResult))
			{
				AddHelperUserInterface(helper, visibilityEvaluationResult == VisibilityEvaluationResult.Unknown || visibilityEvaluationResult == VisibilityEvaluationResult.CannotBeEvaluated);
				if (runActionsAutomatically && helper.CanFix)
				{
					helper.Fix();
				}
			}
			SetProgress(Math.Min(100, progressBar.Value + progressStep));
			return visibilityEvaluationResult;
		}

		/// <summary>
		/// Invisible always qualifies. Unknown qualifies only when IncludeUnknownResults is on, and
		/// CannotBeEvaluated only when IncludeNonEvaluatableVisibility is on. Every other result
		/// returns false.
		/// </summary>
		private static bool ShouldShowResult(VisibilityEvaluationResult result)
		{
			if (result != VisibilityEvaluationResult.Invisible)
			{
				if (result != VisibilityEvaluationResult.Unknown || !UserSettings.GetUserSettings().IncludeUnknownResults)
				{
					return result == VisibilityEvaluationResult.CannotBeEvaluated && UserSettings.GetUserSettings().IncludeNonEvaluatableVisibility;
				}
				return true;
			}
			return true;
		}

		/// <summary>
		/// Inconclusive results get a fixed title prefix and a gray title; ArrangeHelperControls
		/// uses that prefix to move them after conclusive ones.
		/// </summary>
		private void AddHelperUserInterface(IInvisibilityHelper helper, bool inconclusive)
		{
			InvisibilityHelperUserInterface invisibilityHelperUserInterface = new InvisibilityHelperUserInterface(helper);
			if (inconclusive)
			{
				invisibilityHelperUserInterface.SetTitle(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21898) + invisibilityHelperUserInterface.GetTitle());
				invisibilityHelperUserInterface.SetTitleColor(Color.Gray);
			}
			AddHelperControl(invisibilityHelperUserInterface);
		}

		/// <summary>
		/// The width fills the panel's padded interior. Subscribing to CollapsedChanged makes every
		/// expand or collapse trigger a re-layout.
		/// </summary>
		private void AddHelperControl(InvisibilityHelperUserInterface control)
		{
			resultsPanel.Controls.Add(control);
			control.Parent = resultsPanel;
			control.CollapsedChanged += HelperUI_CollapsedChanged;
			control.ExternalEventRequested += HelperUI_ExternalEventRequested;
			control.ExternalEventCompleted += HelperUI_ExternalEventCompleted;
			control.ShowRevitWindowRequested += HelperUI_ShowRevitWindowRequested;
			control.Width = resultsPanel.Width - resultsPanel.Padding.Left - resultsPanel.Padding.Right;
			control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ArrangeHelperControls();
		}

		/// <summary>
		/// Two passes over the same controls: titles without the inconclusive prefix first, then
		/// those with it, with tab order following placement. The start is offset by the scroll
		/// position because locations in a scrolled AutoScroll panel are relative to the visible
		/// area. Example: padding 3, scrolled 40, so the first control goes at -37.
		/// </summary>
		private void ArrangeHelperControls()
		{
			resultsPanel.SuspendLayout();
			int tabIndex = 0;
			int top = resultsPanel.Padding.Top - resultsPanel.VerticalScroll.Value;
			foreach (InvisibilityHelperUserInterface control in resultsPanel.Controls)
			{
				if (!control.GetTitle().StartsWith(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21898)))
				{
					control.TabIndex = tabIndex++;
					top = PlaceHelperControl(top, control);
				}
			}
			foreach (InvisibilityHelperUserInterface control2 in resultsPanel.Controls)
			{
				if (control2.GetTitle().StartsWith(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21898)))
				{
					control2.TabIndex = tabIndex++;
					top = PlaceHelperControl(top, control2);
				}
			}
			resultsPanel.ResumeLayout();
		}

		/// <summary>
		/// Controls are stacked with a gap equal to the top padding. Example: top 3 and height 60
		/// give the next control top 66.
		/// </summary>
		private int PlaceHelperControl(int top, InvisibilityHelperUserInterface control)
		{
			control.Location = new Point(resultsPanel.Padding.Left, top);
			top += control.Height + resultsPanel.Padding.Top;
			return top;
		}

		/// <summary>
		/// On a single screen, a saved X beyond the working area's right edge, or a window ending
		/// left of 0, falls back to 200,200. Zero position or size is treated as unset. Exceptions
		/// are ignored so bad settings never block opening.
		/// </summary>
		private void RestoreWindowSizeAndPosition()
		{
			try
			{
				if (UserSettings.GetUserSettings().RememberLastWindowSizeAndPosition)
				{
					if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null && (UserSettings.GetUserSettings().ResultsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width || UserSettings.GetUserSettings().ResultsFormWindowPosition.X + UserSettings.GetUserSettings().ResultsFormWindowSize.Width < 0))
					{
						base.Location = new Point(200, 200);
						return;
					}
					if (UserSettings.GetUserSettings().ResultsFormWindowPosition.X != 0 || UserSettings.GetUserSettings().ResultsFormWindowPosition.Y != 0)
					{
						base.Location = UserSettings.GetUserSettings().ResultsFormWindowPosition;
					}
					if (UserSettings.GetUserSettings().ResultsFormWindowSize.Width != 0 || UserSettings.GetUserSettings().ResultsFormWindowSize.Height != 0)
					{
						base.Size = UserSettings.GetUserSettings().ResultsFormWindowSize;
					}
				}
				else
				{
					base.Location = new Point(200, 200);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Saved only in the Normal state, so minimised or maximised bounds never overwrite the
		/// stored ones.
		/// </summary>
		private void SaveWindowSizeAndPosition()
		{
			try
			{
				if (WindowState == FormWindowState.Normal)
				{
					UserSettings.GetUserSettings().ResultsFormWindowPosition = base.Location;
					UserSettings.GetUserSettings().ResultsFormWindowSize = base.Size;
					UserSettings.GetUserSettings().Save();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Disposes the designer container that owns the image list and timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Cancel and the progress bar start hidden, and Refresh, Select and
		/// Close start disabled until SetProgress(101) enables them. The timer's initial interval
		/// is 300 ms.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ResultsForm));
			bottomPanel = new Panel();
			cancelButton = new Button();
			progressBar = new ProgressBar();
			refreshButton = new Button();
			closeButton = new Button();
			selectButton = new Button();
			waitingLabel = new Label();
			topPanel = new Panel();
			infoGroupBox = new GroupBox();
			viewRow5Label = new Label();
			elementRow5Label = new Label();
			viewRow4Label = new Label();
			elementRow4Label = new Label();
			viewRow3Label = new Label();
			elementRow3Label = new Label();
			viewIdLabel = new Label();
			elementIdLabel = new Label();
			viewNameLabel = new Label();
			elementNameLabel = new Label();
			elementPictureBox = new PictureBox();
			separatorLabel = new Label();
			viewRow5CaptionLabel = new Label();
			elementRow5CaptionLabel = new Label();
			viewRow4CaptionLabel = new Label();
			elementRow4CaptionLabel = new Label();
			viewRow3CaptionLabel = new Label();
			elementRow3CaptionLabel = new Label();
			viewIdCaptionLabel = new Label();
			elementIdCaptionLabel = new Label();
			viewNameCaptionLabel = new Label();
			elementNameCaptionLabel = new Label();
			viewHeaderLabel = new Label();
			elementHeaderLabel = new Label();
			middlePanel = new Panel();
			resultsGroupBox = new GroupBox();
			resultsPanel = new Panel();
			imageList = new ImageList(components);
			automationTimer = new Timer(components);
			bottomPanel.SuspendLayout();
			topPanel.SuspendLayout();
			infoGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)elementPictureBox).BeginInit();
			middlePanel.SuspendLayout();
			resultsGroupBox.SuspendLayout();
			SuspendLayout();
			bottomPanel.Controls.Add(cancelButton);
			bottomPanel.Controls.Add(progressBar);
			bottomPanel.Controls.Add(refreshButton);
			bottomPanel.Controls.Add(closeButton);
			bottomPanel.Controls.Add(selectButton);
			bottomPanel.Controls.Add(waitingLabel);
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Location = new Point(0, 556);
			bottomPanel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19648);
			bottomPanel.Size = new Size(632, 52);
			bottomPanel.TabIndex = 17;
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.Image = (Image)componentResourceManager.GetObject(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21922));
			cancelButton.Location = new Point(239, 10);
			cancelButton.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21952);
			cancelButton.Size = new Size(95, 32);
			cancelButton.TabIndex = 12;
			cancelButton.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21970);
			cancelButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Visible = false;
			cancelButton.Click += cancelButton_Click;
			progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			progressBar.Location = new Point(10, 15);
			progressBar.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21982);
			progressBar.Size = new Size(223, 23);
			progressBar.TabIndex = 13;
			progressBar.Visible = false;
			refreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			refreshButton.Enabled = false;
			refreshButton.Image = (Image)componentResourceManager.GetObject(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22008));
			refreshButton.Location = new Point(335, 10);
			refreshButton.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22046);
			refreshButton.Size = new Size(95, 32);
			refreshButton.TabIndex = 12;
			refreshButton.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22072);
			refreshButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			refreshButton.UseVisualStyleBackColor = true;
			refreshButton.Click += refreshButton_Click;
			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			closeButton.Enabled = false;
			closeButton.Image = (Image)componentResourceManager.GetObject(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22098));
			closeButton.Location = new Point(527, 10);
			closeButton.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22130);
			closeButton.Size = new Size(95, 32);
			closeButton.TabIndex = 12;
			closeButton.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22150);
			closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += closeButton_Click;
			selectButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			selectButton.Enabled = false;
			selectButton.Image = (Image)componentResourceManager.GetObject(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22164));
			selectButton.Location = new Point(431, 10);
			selectButton.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22194);
			selectButton.Size = new Size(95, 32);
			selectButton.TabIndex = 12;
			selectButton.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22212);
			selectButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			selectButton.UseVisualStyleBackColor = true;
			selectButton.Click += selectButton_Click;
			waitingLabel.AutoSize = true;
			waitingLabel.Location = new Point(12, 20);
			waitingLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22224);
			waitingLabel.Size = new Size(98, 13);
			waitingLabel.TabIndex = 14;
			waitingLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22264);
			waitingLabel.Visible = false;
			topPanel.Controls.Add(infoGroupBox);
			topPanel.Dock = DockStyle.Top;
			topPanel.Location = new Point(0, 0);
			topPanel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22310);
			topPanel.Padding = new Padding(5);
			topPanel.Size = new Size(632, 136);
			topPanel.TabIndex = 18;
			infoGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			infoGroupBox.Controls.Add(viewRow5Label);
			infoGroupBox.Controls.Add(elementRow5Label);
			infoGroupBox.Controls.Add(viewRow4Label);
			infoGroupBox.Controls.Add(elementRow4Label);
			infoGroupBox.Controls.Add(viewRow3Label);
			infoGroupBox.Controls.Add(elementRow3Label);
			infoGroupBox.Controls.Add(viewIdLabel);
			infoGroupBox.Controls.Add(elementIdLabel);
			infoGroupBox.Controls.Add(viewNameLabel);
			infoGroupBox.Controls.Add(elementNameLabel);
			infoGroupBox.Controls.Add(elementPictureBox);
			infoGroupBox.Controls.Add(separatorLabel);
			infoGroupBox.Controls.Add(viewRow5CaptionLabel);
			infoGroupBox.Controls.Add(elementRow5CaptionLabel);
			infoGroupBox.Controls.Add(viewRow4CaptionLabel);
			infoGroupBox.Controls.Add(elementRow4CaptionLabel);
			infoGroupBox.Controls.Add(viewRow3CaptionLabel);
			infoGroupBox.Controls.Add(elementRow3CaptionLabel);
			infoGroupBox.Controls.Add(viewIdCaptionLabel);
			infoGroupBox.Controls.Add(elementIdCaptionLabel);
			infoGroupBox.Controls.Add(viewNameCaptionLabel);
			infoGroupBox.Controls.Add(elementNameCaptionLabel);
			infoGroupBox.Controls.Add(viewHeaderLabel);
			infoGroupBox.Controls.Add(elementHeaderLabel);
			infoGroupBox.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			infoGroupBox.Location = new Point(5, 5);
			infoGroupBox.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18750);
			infoGroupBox.Size = new Size(622, 126);
			infoGroupBox.TabIndex = 15;
			infoGroupBox.TabStop = false;
			viewRow5Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewRow5Label.AutoEllipsis = true;
			viewRow5Label.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			viewRow5Label.Location = new Point(501, 105);
			viewRow5Label.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22326);
			viewRow5Label.Size = new Size(114, 16);
			viewRow5Label.TabIndex = 18;
			viewRow5Label.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			viewRow5Label.TextAlign = ContentAlignment.MiddleLeft;
			elementRow5Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			elementRow5Label.AutoEllipsis = true;
			elementRow5Label.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			elementRow5Label.Location = new Point(155, 105);
			elementRow5Label.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22372);
			elementRow5Label.Size = new Size(272, 16);
			elementRow5Label.TabIndex = 18;
			elementRow5Label.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			elementRow5Label.TextAlign = ContentAlignment.MiddleLeft;
			viewRow4Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewRow4Label.AutoEllipsis = true;
			viewRow4Label.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			viewRow4Label.Location = new Point(501, 89);
			viewRow4Label.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22404);
			viewRow4Label.Size = new Size(114, 16);
			viewRow4Label.TabIndex = 19;
			viewRow4Label.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			viewRow4Label.TextAlign = ContentAlignment.MiddleLeft;
			elementRow4Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			elementRow4Label.AutoEllipsis = true;
			elementRow4Label.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			elementRow4Label.Location = new Point(155, 89);
			elementRow4Label.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22442);
			elementRow4Label.Size = new Size(272, 16);
			elementRow4Label.TabIndex = 19;
			elementRow4Label.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			elementRow4Label.TextAlign = ContentAlignment.MiddleLeft;
			viewRow3Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewRow3Label.AutoEllipsis = true;
			viewRow3Label.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			viewRow3Label.Location = new Point(501, 73);
			viewRow3Label.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22478);
			viewRow3Label.Size = new Size(114, 16);
			viewRow3Label.TabIndex = 20;
			viewRow3Label.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			viewRow3Label.TextAlign = ContentAlignment.MiddleLeft;
			elementRow3Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			elementRow3Label.AutoEllipsis = true;
			elementRow3Label.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			elementRow3Label.Location = new Point(155, 73);
			elementRow3Label.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22504);
			elementRow3Label.Size = new Size(272, 16);
			elementRow3Label.TabIndex = 20;
			elementRow3Label.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			elementRow3Label.TextAlign = ContentAlignment.MiddleLeft;
			viewIdLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewIdLabel.AutoEllipsis = true;
			viewIdLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			viewIdLabel.Location = new Point(501, 57);
			viewIdLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22544);
			viewIdLabel.Size = new Size(114, 16);
			viewIdLabel.TabIndex = 21;
			viewIdLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			viewIdLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementIdLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			elementIdLabel.AutoEllipsis = true;
			elementIdLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			elementIdLabel.Location = new Point(155, 57);
			elementIdLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22566);
			elementIdLabel.Size = new Size(272, 16);
			elementIdLabel.TabIndex = 21;
			elementIdLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			elementIdLabel.TextAlign = ContentAlignment.MiddleLeft;
			viewNameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewNameLabel.AutoEllipsis = true;
			viewNameLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			viewNameLabel.Location = new Point(501, 41);
			viewNameLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22594);
			viewNameLabel.Size = new Size(114, 16);
			viewNameLabel.TabIndex = 22;
			viewNameLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			viewNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementNameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			elementNameLabel.AutoEllipsis = true;
			elementNameLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			elementNameLabel.Location = new Point(155, 41);
			elementNameLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22620);
			elementNameLabel.Size = new Size(272, 16);
			elementNameLabel.TabIndex = 22;
			elementNameLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			elementNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementPictureBox.BorderStyle = BorderStyle.FixedSingle;
			elementPictureBox.Location = new Point(9, 45);
			elementPictureBox.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22652);
			elementPictureBox.Padding = new Padding(3);
			elementPictureBox.Size = new Size(72, 72);
			elementPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			elementPictureBox.TabIndex = 17;
			elementPictureBox.TabStop = false;
			separatorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			separatorLabel.BorderStyle = BorderStyle.FixedSingle;
			separatorLabel.Location = new Point(9, 32);
			separatorLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19208);
			separatorLabel.Size = new Size(606, 2);
			separatorLabel.TabIndex = 16;
			viewRow5CaptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewRow5CaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			viewRow5CaptionLabel.Location = new Point(433, 106);
			viewRow5CaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22672);
			viewRow5CaptionLabel.Size = new Size(44, 13);
			viewRow5CaptionLabel.TabIndex = 15;
			viewRow5CaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22690);
			viewRow5CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementRow5CaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			elementRow5CaptionLabel.Location = new Point(87, 106);
			elementRow5CaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22706);
			elementRow5CaptionLabel.Size = new Size(38, 13);
			elementRow5CaptionLabel.TabIndex = 15;
			elementRow5CaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22722);
			elementRow5CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			viewRow4CaptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewRow4CaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			viewRow4CaptionLabel.Location = new Point(433, 90);
			viewRow4CaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22736);
			viewRow4CaptionLabel.Size = new Size(63, 13);
			viewRow4CaptionLabel.TabIndex = 15;
			viewRow4CaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22754);
			viewRow4CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementRow4CaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			elementRow4CaptionLabel.Location = new Point(87, 90);
			elementRow4CaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22780);
			elementRow4CaptionLabel.Size = new Size(47, 13);
			elementRow4CaptionLabel.TabIndex = 15;
			elementRow4CaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22796);
			elementRow4CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			viewRow3CaptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewRow3CaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			viewRow3CaptionLabel.Location = new Point(433, 74);
			viewRow3CaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22814);
			viewRow3CaptionLabel.Size = new Size(38, 13);
			viewRow3CaptionLabel.TabIndex = 15;
			viewRow3CaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22722);
			viewRow3CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementRow3CaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			elementRow3CaptionLabel.Location = new Point(87, 74);
			elementRow3CaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22832);
			elementRow3CaptionLabel.Size = new Size(62, 13);
			elementRow3CaptionLabel.TabIndex = 15;
			elementRow3CaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22848);
			elementRow3CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			viewIdCaptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewIdCaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			viewIdCaptionLabel.Location = new Point(433, 58);
			viewIdCaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22870);
			viewIdCaptionLabel.Size = new Size(22, 13);
			viewIdCaptionLabel.TabIndex = 15;
			viewIdCaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22888);
			viewIdCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementIdCaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			elementIdCaptionLabel.Location = new Point(87, 58);
			elementIdCaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19028);
			elementIdCaptionLabel.Size = new Size(22, 13);
			elementIdCaptionLabel.TabIndex = 15;
			elementIdCaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22888);
			elementIdCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			viewNameCaptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewNameCaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			viewNameCaptionLabel.Location = new Point(433, 42);
			viewNameCaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22898);
			viewNameCaptionLabel.Size = new Size(42, 13);
			viewNameCaptionLabel.TabIndex = 15;
			viewNameCaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22916);
			viewNameCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementNameCaptionLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			elementNameCaptionLabel.Location = new Point(87, 42);
			elementNameCaptionLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19490);
			elementNameCaptionLabel.Size = new Size(56, 13);
			elementNameCaptionLabel.TabIndex = 15;
			elementNameCaptionLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22930);
			elementNameCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			viewHeaderLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewHeaderLabel.AutoSize = true;
			viewHeaderLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			viewHeaderLabel.Location = new Point(433, 17);
			viewHeaderLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22950);
			viewHeaderLabel.Size = new Size(36, 14);
			viewHeaderLabel.TabIndex = 15;
			viewHeaderLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22968);
			viewHeaderLabel.TextAlign = ContentAlignment.MiddleLeft;
			elementHeaderLabel.AutoSize = true;
			elementHeaderLabel.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			elementHeaderLabel.Location = new Point(6, 17);
			elementHeaderLabel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19062);
			elementHeaderLabel.Size = new Size(56, 14);
			elementHeaderLabel.TabIndex = 15;
			elementHeaderLabel.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22354);
			elementHeaderLabel.TextAlign = ContentAlignment.MiddleLeft;
			middlePanel.Controls.Add(resultsGroupBox);
			middlePanel.Dock = DockStyle.Fill;
			middlePanel.Location = new Point(0, 136);
			middlePanel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22980);
			middlePanel.Padding = new Padding(5);
			middlePanel.Size = new Size(632, 420);
			middlePanel.TabIndex = 19;
			resultsGroupBox.Controls.Add(resultsPanel);
			resultsGroupBox.Dock = DockStyle.Fill;
			resultsGroupBox.Font = new Font(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18482), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			resultsGroupBox.Location = new Point(5, 5);
			resultsGroupBox.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22996);
			resultsGroupBox.Padding = new Padding(5);
			resultsGroupBox.Size = new Size(622, 410);
			resultsGroupBox.TabIndex = 16;
			resultsGroupBox.TabStop = false;
			resultsGroupBox.Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23020);
			resultsPanel.AutoScroll = true;
			resultsPanel.Dock = DockStyle.Fill;
			resultsPanel.Location = new Point(5, 20);
			resultsPanel.Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23102);
			resultsPanel.Padding = new Padding(3);
			resultsPanel.Size = new Size(612, 385);
			resultsPanel.TabIndex = 0;
			imageList.ColorDepth = ColorDepth.Depth8Bit;
			imageList.ImageSize = new Size(16, 16);
			imageList.TransparentColor = Color.Transparent;
			automationTimer.Interval = 300;
			automationTimer.Tick += automationTimer_Tick;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(632, 608);
			Controls.Add(middlePanel);
			Controls.Add(bottomPanel);
			Controls.Add(topPanel);
			Icon = (Icon)componentResourceManager.GetObject(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20056));
			MinimumSize = new Size(600, 500);
			Name = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23126);
			Text = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(23152);
			FormClosing += ResultsForm_FormClosing;
			Shown += ResultsForm_Shown;
			bottomPanel.ResumeLayout(false);
			bottomPanel.PerformLayout();
			topPanel.ResumeLayout(false);
			infoGroupBox.ResumeLayout(false);
			infoGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)elementPictureBox).EndInit();
			middlePanel.ResumeLayout(false);
			resultsGroupBox.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
