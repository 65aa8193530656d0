/*
 * Implements the ISheetGeneratorForm members explicitly by passing Show, WindowState and
 * IsDisposed straight through to the underlying Form, so code that holds only the interface
 * controls the real window. UpdateLongitudinalScale looks up an alignment by the name in one text
 * box and, if that succeeds, writes a formatted scale into another text box.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.SheetGenerator.Properties;

namespace TELBEZO.CIM.SheetGenerator
{
	internal partial class ViewShapesForm : Form, ISheetGeneratorForm, IWin32Window
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ISheetGeneratorForm.Show()
		{
			base.Show();
		}

		///<inheritdoc/>
		FormWindowState ISheetGeneratorForm.WindowState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return WindowState; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { WindowState = value; }
		}

		///<inheritdoc/>
		bool ISheetGeneratorForm.IsDisposed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return IsDisposed; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateLongitudinalScale()
		{
			var alignment = SheetGenerator.GetAlignment(Document.Database, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL.Text);

			// If no alignment matches the name, or the scale lookup returns false, the target text
			// box keeps its previous text and no error is shown.
			if (null != alignment && SheetGenerator.EMJJLCDDKKPOHFNFICGCLDDFCIMFOIMCMAEG(Document, alignment, out double longitudinalScale))
			{
				BKGEPFNMAGBJIFHJCNPKKJJMONOLAKLNOMOM.Text = SheetGenerator.OKJGFFOLNEBCKMFNEMEAICCCENEHDCCGOIHH(longitudinalScale);
			}
		}
	}
}
