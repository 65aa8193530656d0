/*
 * Event handlers for a Windows Forms window. Removing sequence info asks for confirmation first,
 * then passes AddInRevitCommand.RemoveDocumentSequenceInfo to
 * OAGIIOHNNMEKIJKGOPOMNFCJPNAMKHMDMMLA, which is also how the storage check is sent as
 * AddInRevitCommand.CheckStorage. The run menu item and run button share one call and one error
 * report through Common, with the form as owner. Export asks for a file name and hands it,
 * together with the result of PKJPLDCGHEODBFBINNEBFLLOHILOEMGCNMEC, to FabSheets. Dispose releases
 * one owned field before the base form.
 */
using System;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.FabSheets
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Code.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<Pending>")]
        private void removeSequenceInfoButton_Click(object sender, System.EventArgs e)
		{
			// The command is sent only if the user answers Yes; a No answer returns here and
			// nothing is sent.
			if (System.Windows.Forms.MessageBox.Show(this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18290) + System.Environment.NewLine + System.Environment.NewLine + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18502), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18608), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
			{
				return;
			}
			// This dispatcher also handles the storage check, so both requests travel the same
			// path.
			OAGIIOHNNMEKIJKGOPOMNFCJPNAMKHMDMMLA(AddInRevitCommand.RemoveDocumentSequenceInfo);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Code.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<Pending>")]
		private void runMenuItem_Click(object sender, System.EventArgs e)
		{
			// The menu item and the button run identical code, so a change to one should be copied
			// to the other.
			try
			{
				KHHKCAAAAMPMMHNGCHKDBAEJLOGMGBBJBGPD();
			}
			catch (System.Exception ex)
			{
				// The exception, a message looked up by key 18678 and this form go to Common to be
				// reported, so the user never sees an unhandled exception.
				Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18678), this);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Code.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<Pending>")]
		private void runButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				KHHKCAAAAMPMMHNGCHKDBAEJLOGMGBBJBGPD();
			}
			catch (System.Exception ex)
			{
				Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18678), this);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
		private void checkStorage_Handler(object sender, System.EventArgs e)
		{
			try
			{
				// While IAKDKNFHLJHADNPDBHEGMNLLIDBFLKHDEDHD is true the check is skipped, so no
				// command is sent.
				if (!IAKDKNFHLJHADNPDBHEGMNLLIDBFLKHDEDHD)
				{
					OAGIIOHNNMEKIJKGOPOMNFCJPNAMKHMDMMLA(AddInRevitCommand.CheckStorage);
				}
			}
			catch
			{
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "<Pending>")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
		private void exportButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18710);
				saveFileDialog.FileName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18744);
				// Only an OK result writes anything; on cancel the export is skipped.
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// PKJPLDCGHEODBFBINNEBFLLOHILOEMGCNMEC is evaluated only after the user
					// confirms a file name.
					FabSheets.NPIPGJOGBJPCMLLCAGIHBPNOEEABDAODOGAJ(saveFileDialog.FileName, PKJPLDCGHEODBFBINNEBFLLOHILOEMGCNMEC());
				}
			}
			catch (System.Exception ex)
			{
				// Export errors use key 18796, not the key used by the run handlers.
				Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18796), this);
			}

		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
		private void requestSupportMenuItem_Click(object sender, System.EventArgs e)
		{
			// The menu item and the button pass the same support type and owner.
			Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.RequestSupport_Logging_MinLogging, this);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
		private void requestSupportButton_Click(object sender, System.EventArgs e)
		{
			Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.RequestSupport_Logging_MinLogging, this);
		}

		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "<Pending>")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "<Pending>")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>")]
		protected override void Dispose(bool disposing)
		{
			// The field is disposed only on an explicit Dispose call and only if it was set. After
			// that, base.Dispose always runs.
			if (disposing && OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
			{
				OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
