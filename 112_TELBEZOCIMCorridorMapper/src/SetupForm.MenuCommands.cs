/*
 * Menu and button handlers for the setup form. They open the user guide, the about box, options,
 * videos, feedback pages, licensing and support contact, and they release state when the form
 * closes. RunAutoCADAction lets a callback work in the drawing: it disables controls, starts
 * editor user interaction, locks the active document and minimizes the form, then restores
 * everything afterwards. On close, the form releases unmanaged resources, disposes
 * EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI and empties the DrawingSource caches.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Windows;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.CommonDialogs;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.CodeDom;
using Autodesk.AutoCAD.ApplicationServices;
using System.Diagnostics;
using TELBEZO.Analytics.Client;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using TELBEZO.Accounts.Shared;

namespace TELBEZO.CIM.CorridorMapper
{
	public partial class SetupForm : Form
	{
		/// <summary>
		/// Both keys go into the about box data and to the matching AboutForm URL builders, so the
		/// about box and the menu items use the same keys.
		/// </summary>
		private const string FeatureRequestKey = "FEATURE_REQUEST_KEY";
		private const string BugReportKey = "BUG_REPORT_KEY";

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button1_Click(object sender, EventArgs e)
		{
			// Any exception from Close is swallowed, so this button never reports an error.
			try
			{
				Close();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AboutCivil3DMaceUserGuideCommand_Click()
		{
			UserGuideFunctions.ShowUserGuide(Common.GetUserGuidePath(), this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AboutCivil3DMaceCommand_Click()
		{
			var latestInstallerDownloadUrl = string.Empty;
			var buyNowUrl = Common.GetLicenseClient().GetBuyNowUrl();

			{
				// The URL starts empty and is replaced by whatever the license client returns.
				latestInstallerDownloadUrl = Common.GetLicenseClient().GetLatestInstallerDownloadUrl();
			}

			var control = new AboutForm(new AboutFormData(Common.GetProductName(), Common.GetProductTitle(), Common.GetProductVersion(), Common.GetProductEdition(), Common.GetProductDescription(), Common.GetUserGuidePath(), Assembly.GetExecutingAssembly(), latestInstallerDownloadUrl, buyNowUrl, FeatureRequestKey, BugReportKey) { ProductFamily = ProductFamily.Products });

			control.ShowDialog(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WatchAVideoOnHowToUseCorridorMapperCommand_Click()
		{
			// There is no try/catch here, so a failure goes to the caller;
			// ViewTechnicalSupportResourcesCommand_Click wraps this call and reports the failure.
			Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OptionsToolStripMenuItem_Click()
		{
			try
			{
				OptionsForm optionsForm = new OptionsForm();

				optionsForm.ShowDialog(this);
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, "SetupForm::OptionsToolStripMenuItem_Click", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReportABugEnhancementRequestOrSuggestionCommand_Click()
		{
			// Like the other URL handlers, this has no exception handling of its own.
			Process.Start(AboutForm.UpdateRequestFeatureURL(FeatureRequestKey, Common.GetProductName(), Assembly.GetExecutingAssembly()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReportABugCommand_Click()
		{
			Process.Start(AboutForm.UpdateReportBugURL(BugReportKey, Common.GetProductName(), Common.GetProductVersion(), Assembly.GetExecutingAssembly()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setupForm_FormClosing(object sender, FormClosedEventArgs e)
		{
			Common.ReleaseUnmanagedResources();
			// Setting the field to null after disposal means a later pass skips it instead of
			// disposing it twice.
			if (EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI != null)
			{
				EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.Dispose();
				EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI = null;
			}
			// Empties all three caches, so no cached alignments, corridors or profiles remain
			// after the form closes.
			DrawingSource.CachedAlignments.Clear();
			DrawingSource.CachedCorridors.Clear();
			DrawingSource.CachedProfiles.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuyNowBuyCivil3DMaceOnlineCommand_Click(object sender, EventArgs e)
		{
			try
			{
				EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, "SetupForm::BuyNowBuyCorridorMapperOnlineCommand_Click", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ViewTechnicalSupportResourcesCommand_Click(object sender, EventArgs e)
		{
			try
			{
				// Reuses the video handler, so technical support resources open the same videos
				// URL.
				WatchAVideoOnHowToUseCorridorMapperCommand_Click();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, "SetupForm::ViewTechnicalSupportResourcesCommand_Click", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ContactTELBEZOSupportMenuItem_Click(object sender, EventArgs e)
		{
			Common.ContactSupport(TELBEZOSupportType.InTouch, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunAutoCADAction(Form form, Action action)
		{
			// The starting window state is saved here so the finally block can put it back after
			// the action minimizes the form.
			var oldFormState = form.WindowState;

			try
			{
				EnableControls(false);
				// Passes this form's handle, which may differ from the form argument. The using
				// block ends the interaction even if the action throws.
				using (EditorUserInteraction editorUserInteraction = DrawingSource.GetActiveDocument().Editor.StartUserInteraction(Handle))
				{
					using (DrawingSource.GetActiveDocument().LockDocument())
					{
						// The document is locked for the whole action. Focus moves to the drawing
						// view before the form is minimized.
						Utils.SetFocusToDwgView();
						form.WindowState = FormWindowState.Minimized;
						action();
					}
					// End is reached only when the action succeeds; otherwise disposal by the
					// using block closes the interaction.
					editorUserInteraction.End();
				}
			}
			catch (Exception ex)
			{
				// A null owner is passed because the form may be minimized at this point.
				Common.HandleException(ex, "SetupForm::RunAutoCADFindAction", null);
			}
			finally
			{
				// If the form was closed or disposed during the action, it is not shown again and
				// controls stay disabled.
				if (form != null && !form.IsDisposed)
				{
					EnableControls(nowEnabled: true);
					form.Show();
					form.WindowState = oldFormState;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnableControls(bool nowEnabled)
		{
			try
			{
				if (!nowEnabled)
				{
					Cursor.Current = Cursors.WaitCursor;
				}
				else
				{
					Cursor.Current = Cursors.Default;
				}
				Cursor.Show();
			}
			catch
			{
			}
			try
			{
				// Only this one control is toggled, and any exception is ignored, like the cursor
				// change above.
				CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH.Enabled = nowEnabled;
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CenterVertically(Control control)
		{
			if (control != null)
			{
				// For example, a parent client height of 300 and a control height of 100 give Top
				// = 100. A null control is left alone.
				var clientRectangle = control.Parent.ClientRectangle;

				{
					control.Top = (clientRectangle.Height - control.Height) / 2;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC is disposed only on an explicit dispose, not
			// from a finalizer path.
			if (disposing && OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
			{
				OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
