/*
 * Keeps the progress and status state that WPF views bind to, plus a licensing visibility flag.
 * UpdateProgressState chooses one of three display modes from the percent: indeterminate below 0,
 * determinate from 0 to 99, and hidden at 100 or more. SetStatus writes the message and then
 * either arms a DispatcherTimer, whose tick restores "Ready", or disables it. Most property
 * setters raise no notification, so assigning them directly does not refresh the view; the update
 * methods raise the notifications explicitly after assigning.
 */
#pragma warning disable TELBEZO001
#pragma warning disable TELBEZO002
#pragma warning disable TELBEZO155
#pragma warning disable TELBEZO160

using TELBEZO.Analytics;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.UserControls;
using TELBEZO.Util.WPF;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace TELBEZO.CIM.AutoGrader
{
	public class ViewModelBase:INotifyPropertyChanged
	{
		public const string Preparing_Message = "Preparing...";

		public const string Processing_Message = "Processing...";

		public const string Ready_Message = "Ready";

		private bool ready;

		/// <summary>
		/// Public so the view can set it. OnProgressChanged reads it only for cancellable progress,
		/// and it is cleared only when an indeterminate phase starts.
		/// </summary>
		public bool CancelRequested;

		private Visibility progressBarVisibility;

		private Visibility cancelVisibility;

		private int progressPercent;

		private bool isProgressBarIndeterminate;

		private string progressMessage;

		private string progressDetail;

		private DispatcherTimer statusTimer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ViewModelBase()
		{
			ready = true;
			progressBarVisibility = Visibility.Collapsed;
			cancelVisibility = Visibility.Collapsed;
			// -1 matches the indeterminate range that UpdateProgressState uses for negative
			// percents.
			progressPercent = -1;
			progressMessage = "Ready";
			progressDetail = string.Empty;
			statusTimer = new DispatcherTimer();
			// The handler is attached once, so the timer's Interval and enabled state alone decide
			// when the status resets.
			statusTimer.Tick += new EventHandler(OnStatusTimerTick);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaisePropertyChanged(string property)
		{
			// Does nothing when there are no subscribers. A null name, as ViewModelMain passes,
			// tells WPF bindings to refresh every property.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Visibility LicensingVisibility
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Recomputed on each read, but nothing here raises a notification for it, so the
				// view sees a licensing change only after a refresh raised elsewhere.
				if (Common.IsLicensed())
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		public bool Ready
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ready;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ready = value;
				RaisePropertyChanged("Ready");
			}
		}

		public Visibility ProgressBarVisibility
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return progressBarVisibility;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				progressBarVisibility = value;
			}
		}

		public Visibility CancelVisibility
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cancelVisibility;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cancelVisibility = value;
			}
		}

		public int ProgressPercent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return progressPercent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				progressPercent = value;
			}
		}

		public bool IsProgressBarIndeterminate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isProgressBarIndeterminate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isProgressBarIndeterminate = value;
			}
		}

		public string ProgressMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return progressMessage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				progressMessage = value;
			}
		}

		public string ProgressDetail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return progressDetail;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				progressDetail = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStatusTimerTick(object sender, EventArgs args)
		{
			// Passing 0 disables the timer, so each armed reset fires only once.
			SetStatus("Ready", string.Empty, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnProgressChanged(object sender, ProgressEventArgs args)
		{
			// The flag is read before UpdateProgressState, which clears CancelRequested for
			// negative percents. This ordering lets a cancel requested earlier still reach
			// args.Cancel on an indeterminate report.
			bool cancel = (args.Cancellable && CancelRequested);
			UpdateProgressState(args.ProgressPercent, args.ProgressMessage, args.ProgressDetail, args.ForceUIUpdate, args.Cancellable);
			args.Cancel = cancel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FinishProgress()
		{
			// A value of 101 falls into the "hidden" branch. "Processing..." becomes "Ready"
			// straight away, while any other message stays for the timer delay before it resets to
			// "Ready".
			UpdateProgressState(101, (ProgressMessage == "Processing...") ? "Ready" : ProgressMessage, string.Empty);
			Ready = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateProgressState(int progressPrecent, string progressMessage, string progressDetail, bool forceUIUpdate = false, bool cancellable = false)
		{
			int num = 0;
			// Example: -1 gives a spinning bar, 40 gives a bar at 40 percent, and 100 or more
			// hides the bar and schedules the reset.
			if (progressPrecent < 0)
			{
				ProgressBarVisibility = Visibility.Visible;
				CancelVisibility = (cancellable ? Visibility.Visible : Visibility.Collapsed);
				IsProgressBarIndeterminate = true;
				CancelRequested = false;
				RaisePropertyChanged("IsProgressBarIndeterminate");
			}
			else if (progressPrecent < 100)
			{
				ProgressBarVisibility = Visibility.Visible;
				CancelVisibility = (cancellable ? Visibility.Visible : Visibility.Collapsed);
				IsProgressBarIndeterminate = false;
				ProgressPercent = progressPrecent;
				RaisePropertyChanged("IsProgressBarIndeterminate");
				RaisePropertyChanged("ProgressPercent");
			}
			else
			{
				ProgressBarVisibility = Visibility.Collapsed;
				CancelVisibility = Visibility.Collapsed;
				// This is the delay in milliseconds (11 seconds) before the status returns to
				// "Ready".
				num = 11000;
			}
			RaisePropertyChanged("ProgressBarVisibility");
			RaisePropertyChanged("CancelVisibility");
			SetStatus(progressMessage, progressDetail, num);
			if (forceUIUpdate)
			{
				// The message pump runs only when the caller sets forceUIUpdate.
				global::TELBEZO.Util.WPF.UIHelpers.DoEvents();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetStatus(string message, string detail, int resetDelay = 0)
		{
			ProgressMessage = message;
			ProgressDetail = detail;
			RaisePropertyChanged("ProgressMessage");
			RaisePropertyChanged("ProgressDetail");
			if (resetDelay > 0)
			{
				// Calling Stop and then Start restarts the countdown, so a new message gets the
				// full delay instead of whatever an earlier one had left.
				statusTimer.IsEnabled = true;
				statusTimer.Interval = new TimeSpan(0, 0, 0, 0, resetDelay);
				statusTimer.Stop();
				statusTimer.Start();
			}
			else
			{
				// Any status update with no delay, including every progress report below 100,
				// cancels a pending reset to "Ready".
				statusTimer.IsEnabled = false;
			}
		}
	}
}
