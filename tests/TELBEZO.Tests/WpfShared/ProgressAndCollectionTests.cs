using System.Collections.Generic;
using System.Linq;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Collections;
using TELBEZO.Wpf.Shared.Models;
using Xunit;

namespace TELBEZO.Tests.WpfShared
{
    // Only the parts of TELBEZO.Wpf.Shared that run without WPF (WPF does not run under Mono).
    public class ProgressAndCollectionTests
    {
        private class Helper : ProgressReporter
        {
            internal static void Report(ProgressEventArgs e, string message, int percent)
            {
                RaiseProgressEvent(e, message, "detail", percent);
            }
        }

        [Fact]
        public void ProgressReachesListenersAndCancelHoldsOnlyForCancellableSteps()
        {
            List<string> seen = new List<string>();
            ProgressEventHandler listener = (s, e) =>
            {
                seen.Add(e.ProgressMessage + ":" + e.ProgressPercent);
                e.Cancel = true;
            };
            ProgressReporter.ProgressEvent += listener;
            try
            {
                ProgressEventArgs plain = new ProgressEventArgs();
                Assert.Equal(-1, plain.ProgressPercent);
                Helper.Report(plain, "Copying", 40);
                Assert.False(plain.Cancel);

                ProgressEventArgs cancellable = new ProgressEventArgs(cancellable: true);
                Helper.Report(cancellable, "Exporting", 70);
                Assert.True(cancellable.Cancel);
            }
            finally
            {
                ProgressReporter.ProgressEvent -= listener;
            }
            Assert.Equal(new[] { "Copying:40", "Exporting:70" }, seen);
        }

        [Fact]
        public void RangesRaiseOneResetAndRemoveFirstOccurrences()
        {
            ObservableRangeCollection<string> items = new ObservableRangeCollection<string>(new[] { "a", "b", "a" });
            List<string> actions = new List<string>();
            items.CollectionChanged += (s, e) => actions.Add(e.Action.ToString());

            items.AddRange(new[] { "c", "d" });
            items.RemoveRange(new[] { "a", "x" });
            items.AddRange(null);

            Assert.Equal(new[] { "b", "a", "c", "d" }, items);
            Assert.Equal(new[] { "Reset", "Reset" }, actions);

            items.Reset(new[] { "z" });
            Assert.Equal(new[] { "z" }, items);
        }

        [Fact]
        public void ItemsWithTheSameNameAreOneInHashSetsAndDistinct()
        {
            SelectableCheckableItem[] items = { new SelectableCheckableItem { Name = "Sheets" }, new SelectableCheckableItem { Name = "Sheets" } };

            Assert.Single(new HashSet<SelectableCheckableItem>(items));
            Assert.Single(items.Distinct());
        }
    }
}
