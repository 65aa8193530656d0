using System.Collections.Generic;
using TELBEZO.Revit.WPF;
using TELBEZO.Util;
using Xunit;

namespace TELBEZO.Tests.Revit
{
    /// <summary>
    /// The add-in view model base of TELBEZO.Revit below its window: how a progress event of a
    /// running step passes on the user's cancel.
    /// </summary>
    public class AddInViewModelTests
    {
        private class ViewModel : RevitAddInBareViewModelBase
        {
            internal readonly List<string> Changed = new List<string>();
            internal int QueueClears;

            internal ViewModel() { PropertyChanged += (s, e) => Changed.Add(e.PropertyName); }

            protected override void SetNextCommandToProcess(RevitAddInRelayCommandBase commandToProcess)
            {
                if (commandToProcess == null) QueueClears++;
            }

            internal ProgressEventArgs Report(int percent, bool cancellable)
            {
                ProgressEventArgs e = new ProgressEventArgs(false, cancellable) { ProgressPercent = percent };
                HelperClass_ProgressEvent(this, e);
                return e;
            }
        }

        [Fact]
        public void CancelStopsACancellableStepAndLeavesACommandQueuedLaterAlone()
        {
            ViewModel model = new ViewModel();
            model.CancelRequested = true;
            Assert.True(model.Report(-1, true).Cancel);
            Assert.Contains(nameof(model.IsProgressBarIndeterminate), model.Changed);

            // A step that can't be cancelled starts a new phase: the request is dropped, and a command
            // queued after it is not cleared again.
            model.CancelRequested = true;
            int clears = model.QueueClears;
            Assert.False(model.Report(-1, false).Cancel);
            Assert.Equal(clears, model.QueueClears);
            Assert.False(model.CancelRequested);
        }
    }
}
