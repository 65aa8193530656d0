/*
 * Holds bindable progress state: maximum, current value, indeterminate flag and message. Reset
 * starts a run and Step advances it. Each write to Progress briefly pumps the current dispatcher
 * so the UI can repaint while work runs on that same thread.
 */
using TELBEZO.C3D.Shared.ViewModels;
using System.Windows.Threading;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class ProgressNotifier : CivilViewModelBase
    {
        /// <summary>
        /// Max starts at 1 rather than 0, so the range is nonzero before Reset is called.
        /// </summary>
        private int _Max = 1;
        private int _Progress;
        private bool _IsIndeterminate;
        private string _ProgressMessage;

        public ProgressNotifier() : base(Commands.CivilAddIn, "Progress Notifier", null)
        {
        }

        public int Max { get => _Max; private set { _Max = value; RaisePropertyChanged(nameof(Max)); } }
        public int Progress
        {
            get => _Progress;
            internal set
            {
                _Progress = value;
                RaisePropertyChanged(nameof(Progress));
                var frame = new DispatcherFrame();
                // The queued callback ends the nested frame once the dispatcher reaches Render
                // priority. Work queued at that priority or higher, including layout and
                // rendering, runs first.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(parameter =>
                {
                    frame.Continue = false;
                    return null;
                }), null);
                Dispatcher.PushFrame(frame);
            }
        }
        public bool IsIndeterminate { get => _IsIndeterminate; set { _IsIndeterminate = value; RaisePropertyChanged(nameof(IsIndeterminate)); } }
        public string ProgressMessage { get => _ProgressMessage; set { _ProgressMessage = value; RaisePropertyChanged(nameof(ProgressMessage)); } }

        public void Reset(int max)
        {
            IsIndeterminate = false;
            // Max is set before Progress, so a progress value of 0 is always inside the new range.
            Max = max;
            Progress = 0;
            ProgressMessage = "";
        }

        public void Step(string message = null)
        {
            // A null message keeps the previous text; the increment then triggers the repaint.
            ProgressMessage = message ?? ProgressMessage;
            Progress++;
        }
    }
}
