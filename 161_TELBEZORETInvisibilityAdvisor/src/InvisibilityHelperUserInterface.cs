using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// The results window's panel for one diagnosis: the helper's title, what it found and the Fix and
    /// Show buttons. Both buttons run on Revit's API thread through the panel's external event
    /// (InvisibilityHelperCommandHandler), which calls ApplyFix or ReportEvaluations.
    /// </summary>
    internal class InvisibilityHelperUserInterface : UserControl
    {
        private const int CollapsedHeight = 30;
        private const int ExpandedHeight = 96;

        private readonly IInvisibilityHelper _helper;
        private readonly ExternalEvent _externalEvent;
        internal readonly AddInRevitCommandInfo _cmdInfo = new AddInRevitCommandInfo();
        private readonly Button _collapseButton = new Button();
        private readonly Label _titleLabel = new Label();
        private readonly Label _descriptionLabel = new Label();
        private readonly Button _fixButton = new Button();
        private readonly Button _showButton = new Button();
        private bool _collapsed = true;

        /// <summary>Raised when the panel is opened or closed, so the results window can restack the panels.</summary>
        internal event EventHandler CollapsedChanged;

        /// <summary>Raised when a Fix or Show request is handed to Revit.</summary>
        internal event EventHandler ExternalEventRequested;

        /// <summary>Raised when the automation steps that show the setting in Revit are ready.</summary>
        internal event EventHandler<ShowRevitControlEventArgs> ShowRevitWindowRequested;

        /// <summary>Called by the command handler once Revit has run the request.</summary>
        internal EventHandler ExternalEventCompleted;

        internal InvisibilityHelperUserInterface(IInvisibilityHelper helper)
        {
            _helper = helper;
            _externalEvent = ExternalEvent.Create(new InvisibilityHelperCommandHandler(this));

            _collapseButton.SetBounds(3, 3, 24, 24);
            _collapseButton.Click += (s, e) => SetCollapsed(!_collapsed);
            _titleLabel.SetBounds(30, 3, 400, 24);
            _titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            _titleLabel.Font = new Font(Font, FontStyle.Bold);
            _titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _titleLabel.Text = helper.Title;
            _descriptionLabel.SetBounds(30, 30, 400, 30);
            _descriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _descriptionLabel.Text = helper.Description;
            _fixButton.SetBounds(30, 64, 90, 26);
            _fixButton.Text = "Fix";
            _fixButton.Enabled = helper.CanFix;
            _fixButton.Click += (s, e) => RequestCommand(AddInRevitCommand.Fix);
            new ToolTip().SetToolTip(_fixButton, helper.FixDescription);
            _showButton.SetBounds(126, 64, 90, 26);
            _showButton.Text = "Show";
            _showButton.Click += (s, e) => RequestCommand(AddInRevitCommand.Show);
            Controls.AddRange(new Control[] { _collapseButton, _titleLabel, _descriptionLabel, _fixButton, _showButton });
            BorderStyle = BorderStyle.FixedSingle;
            Width = 440;
            ApplyCollapsed();
        }

        internal string GetTitle() => _titleLabel.Text;

        internal void SetTitle(string title) { _titleLabel.Text = title; }

        internal void SetTitleColor(Color color) { _titleLabel.ForeColor = color; }

        internal bool CanFix() => _helper.CanFix;

        internal void SetCollapsed(bool collapsed)
        {
            if (_collapsed == collapsed) return;
            _collapsed = collapsed;
            ApplyCollapsed();
            CollapsedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the helper's fix, then evaluates again and shows what the element's state is now.
        /// </summary>
        internal bool ApplyFix()
        {
            if (!_helper.Fix()) return false;
            VisibilityEvaluationResult result = _helper.Evaluate();
            _descriptionLabel.Text = _helper.EvaluationMessage + " (" + result + ")";
            _fixButton.Enabled = result == VisibilityEvaluationResult.Invisible && _helper.CanFix;
            return true;
        }

        /// <summary>
        /// Asks the helper for the automation steps that show the setting in Revit's dialogs and hands
        /// them to the results window.
        /// </summary>
        internal void ReportEvaluations()
        {
            if (_helper.TryGetAutomationActions(out List<UIAutomationAction> actions))
            {
                ShowRevitWindowRequested?.Invoke(this, new ShowRevitControlEventArgs(actions));
            }
        }

        private void RequestCommand(AddInRevitCommand command)
        {
            _cmdInfo.SetCommand(command);
            ExternalEventRequested?.Invoke(this, EventArgs.Empty);
            _externalEvent.Raise();
        }

        private void ApplyCollapsed()
        {
            _collapseButton.Text = _collapsed ? "+" : "-";
            _descriptionLabel.Visible = _fixButton.Visible = _showButton.Visible = !_collapsed;
            Height = _collapsed ? CollapsedHeight : ExpandedHeight;
        }
    }
}
