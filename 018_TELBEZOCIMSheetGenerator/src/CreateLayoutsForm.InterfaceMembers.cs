/*
 * Exposes the form's Show, WindowState and IsDisposed through explicit ISheetGeneratorForm
 * members, each forwarding to the inherited Form member with inlining disabled.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
	internal partial class CreateLayoutsForm : Form, ISheetGeneratorForm
	{
		#region ISheetGeneratorForm Interface Implementations

		/// <summary>
		/// Reachable only through an ISheetGeneratorForm reference; base.Show calls Form's own
		/// Show.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ISheetGeneratorForm.Show() => base.Show();

		FormWindowState ISheetGeneratorForm.WindowState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => WindowState;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => WindowState = value;
		}

		bool ISheetGeneratorForm.IsDisposed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => IsDisposed;
		}

		#endregion
	}
}
