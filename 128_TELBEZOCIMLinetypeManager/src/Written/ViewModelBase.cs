using TELBEZO.Util.WPF;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// Base of the add-in's view models (written from their callers and the windows): change notification under the
    /// name they call, readiness, the progress of a step as the status bar shows it, and the user's request to stop.
    /// It holds no WPF type, so the view models load where WPF doesn't.
    /// </summary>
    internal abstract class ViewModelBase : ViewModelObject
    {
        private bool ready = true;

        public bool Ready
        {
            get => ready;
            set
            {
                ready = value;
                RaisePropertyChanged(nameof(Ready));
            }
        }

        /// <summary>Set by the windows' cancel buttons; passed on to the running step through its progress events.</summary>
        public bool CancelRequested { get; set; }

        /// <summary>-1 while the amount of work is unknown.</summary>
        public int ProgressPercent { get; private set; } = -1;

        public string ProgressMessage { get; private set; } = string.Empty;

        public string ProgressDetail { get; private set; } = string.Empty;

        public bool ProgressVisible => ProgressPercent >= 0 && ProgressPercent < 100;

        internal void OnPropertyChanged(string propertyName) => RaisePropertyChanged(propertyName);

        /// <summary>Handler of ProgressReporter's events: shows the step and asks it to stop when the user did.</summary>
        internal void ReportProgress(object sender, ProgressEventArgs e)
        {
            LoadShapes(e.ProgressPercent, e.ProgressMessage, e.ProgressDetail, e.ForceUiUpdate);
            if (CancelRequested)
            {
                e.Cancel = true;
            }
        }

        /// <summary>Shows a step's progress; with forceUiUpdate the window is redrawn at once.</summary>
        internal void LoadShapes(int percent, string message, string detail, bool forceUiUpdate)
        {
            ProgressPercent = percent;
            ProgressMessage = message;
            ProgressDetail = detail;
            RaisePropertyChanged(nameof(ProgressPercent));
            RaisePropertyChanged(nameof(ProgressMessage));
            RaisePropertyChanged(nameof(ProgressDetail));
            RaisePropertyChanged(nameof(ProgressVisible));
            if (forceUiUpdate)
            {
                UIHelpers.DoEvents();
            }
        }

        /// <summary>Ends the step's progress display and clears a cancel request.</summary>
        internal void StopPreviewingImages()
        {
            CancelRequested = false;
            LoadShapes(100, string.Empty, string.Empty, false);
        }
    }
}
