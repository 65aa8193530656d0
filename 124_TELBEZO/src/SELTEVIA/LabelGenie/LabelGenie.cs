using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.Util;

namespace TELBEZO.SELTEVIA.LabelGenie {
	/// <summary>
	/// Provides the core logic of the application.
	/// </summary>
	internal class LabelGenie : ProgressReporter {
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LabelGenie() {
		}

		/// <summary>
		/// Utility method that shows a message box with input value in it.
		/// </summary>
		/// <param name="a_Value">Message box will contain this value.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowAlert(object a_Value) {
			// Formatting with "{0}" turns a null value into an empty message instead of throwing.
			MessageBox.Show(String.Format("{0}", a_Value));
		}
	}
}
