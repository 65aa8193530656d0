using System;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// The event arguments class for the <see cref="SheetGenerator.Progress"/> event.
	/// </summary>
	internal class ProgressEventArgs : EventArgs
	{
		/// <summary>
		/// Constructs an instance of the <see cref="ProgressEventArgs"/> class.
		/// </summary>
		internal ProgressEventArgs()
		{
			// Defaults mean nothing to show: -1 hides the progress bar and empty strings hide both
			// labels.
			Cancel = false;
			// Any value other than -1 is shown as a percentage.
			ProgressPercent = -1;
			ProgressMessage = string.Empty;
			ProgressDetail = string.Empty;
		}

		/// <summary>
		/// Gets or sets the flag that indicates whether or not the user canceled the sheet
		/// generation process.
		/// </summary>
		public bool Cancel { get; set; }

		/// <summary>
		/// Gets the percentage of progress to report, or -1 if the progress bar is not
		/// currently visible.
		/// </summary>
		public int ProgressPercent { get; internal set; }

		/// <summary>
		/// Gets the message to display in the label above the progress bar, or an empty
		/// string to hide it.
		/// </summary>
		public string ProgressMessage { get; internal set; }

		/// <summary>
		/// Gets the message to display in the label below the progress bar, or an empty
		/// string to hide it.
		/// </summary>
		public string ProgressDetail { get; internal set; }
	}
}
