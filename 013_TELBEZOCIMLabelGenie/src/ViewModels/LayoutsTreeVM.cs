/*
 * Builds a list of drawings and their layouts with check states, and provides commands that tick
 * or clear every drawing at once. The constructor opens a database manager from the drawing
 * settings, wraps each drawing in a DrawingRoot and keeps only those that have layouts.
 * CreateDictionary later copies the chosen state, keyed by filename.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using TELBEZO.CIM.LabelGenie.Classes.Settings;

using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;
using TELBEZO.Wpf.Shared.Views;

using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using AB = Autodesk.AutoCAD.DatabaseServices;
using AD = Autodesk.AutoCAD.DatabaseServices;
using AcDbEnts = Autodesk.AutoCAD.DatabaseServices;


namespace TELBEZO.CIM.LabelGenie.ViewModels
{
	class LayoutsTreeVM : CivilViewModelBase, IDisposable
	{
		public LayoutsTreeVM(DrawingSettings drawingSettings)
			: base(Commands.CivilAddIn, "Layouts Tree", new Win32WinFormWrapper(MainWindow.Instance))
		{
			using (var dbManager = drawingSettings.CreateDatabaseManager())
			{
				var names = dbManager.AllDrawings.Select(dbinfo => dbinfo.DisplayName);
				
				// ToList runs the query while the manager is still open, before the using block
				// disposes it; drawings with no layouts are dropped.
				this.Drawings = names.Select(name => new DrawingRoot(dbManager[name], drawingSettings))
									 .Where(d => d.Layouts.Any())
									 .ToList()
									 .AsReadOnly();
			}

			this.CheckAllCommand  = new AddInRelayCommand(CheckAllExecute, CheckAllCanExecute);
			this.CheckNoneCommand = new AddInRelayCommand(CheckNoneExecute, CheckNoneCanExecute);
		}

		/// <summary>
		/// Each entry holds new CheckedItem copies of a drawing's layout names and check states; a
		/// repeated filename overwrites the earlier entry.
		/// </summary>
		internal Dictionary<string, List<CheckedItem>> CreateDictionary()
		{
			var result = new Dictionary<string, List<CheckedItem>>();

			foreach (var d in this.Drawings)
				result[d.Filename] = d.Layouts.Select(l => new CheckedItem(l.Name) { IsChecked = l.IsChecked })
											  .ToList();

			return result;
		}

		public ReadOnlyCollection<DrawingRoot> Drawings { get; }

		#region CheckAll Command 

			public ICommand CheckAllCommand { get; }

            private void CheckAllExecute(object a)
			{
				foreach (var d in this.Drawings)
					d.IsChecked = true;
			}

			private bool CheckAllCanExecute(object a)
			{
				// Enabled while any drawing's state is not true; with no drawings, Any returns
				// false and the command is disabled.
				return this.Drawings.Any(d => d.IsChecked != true);
			}
		#endregion

		#region CheckNone Command 

			public ICommand CheckNoneCommand { get; }

			private void CheckNoneExecute(object a)
			{
				foreach (var d in this.Drawings)
					d.IsChecked = false;
			}


			private bool CheckNoneCanExecute(object a)
			{
				// Mirrors CheckAllCanExecute: enabled while any drawing's state is not false.
				return this.Drawings.Any(d => d.IsChecked != false);
			}
		#endregion

		#region IDisposable ....

			/// <summary>
			/// Empty: nothing is held open after construction.
			/// </summary>
			public void Dispose()
			{
			}
		#endregion
	}
}
