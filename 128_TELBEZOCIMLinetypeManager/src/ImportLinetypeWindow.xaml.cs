/*
 * A WPF dialog that shows imported linetypes in a grid, backed by a view model built from those
 * linetypes and a list of reserved names. The caller reads the results from Linetypes after the
 * dialog closes. Grid cell edits and check box changes both re-run the model's data test. The
 * status-bar cancel only sets a cancel request on the model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcWin = Autodesk.AutoCAD.Windows;

namespace TELBEZO.CIM.LinetypeManager
{
	public partial class ImportLinetypeWindow : Window, IAutoCADAddinWindow
	{
		internal ImportLinetypeWindow(List<ImportedLinetype> linetypes, List<string> reservedNames)
		{
			InitializeComponent();
			// Model and every handler cast DataContext to this view model, so it must be set
			// before any of them run.
			DataContext = new ViewModelImportLinetype(linetypes, reservedNames);
		}
		public bool Ready
		{
			set { Model.Ready = value; }
		}
		ViewModelImportLinetype Model { get { return (ViewModelImportLinetype)DataContext; } }
		/// <summary>
		/// Builds a new list each call, so adding or removing items does not touch the model's
		/// collection, though the items themselves are shared.
		/// </summary>
		internal List<ImportedLinetype> Linetypes { get { return new List<ImportedLinetype>(Model.Linetypes); } }
		#region event handlers
		void OnStatusCancelClick(object sender, RoutedEventArgs e)
		{
			try {
				((ViewModelBase)DataContext).CancelRequested = true;
			} catch { }
		}
		void OnButtonCancelClick(object sender, RoutedEventArgs e)
		{
			try {
				DialogResult = true;
				Close();
			} catch (Exception ex) { Common.ShowException(ex, "Button Cancel Click", this); }
		}
		void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			try {
				Model.TestData();
			} catch { }
		}
		void OnCheckCheckChanged(object sender, RoutedEventArgs e)
		{
			try {
				Model.TestData();
			} catch { }
		}
		#endregion
	}
}
