/*
 * Exposes the drawing-scope labeling options as bindable properties and commands, and stores
 * nothing itself: every property reads and writes through the DrawingSettings object held by the
 * main view model. Commands are built through the main view model's CreateLicensedCommand. Adding,
 * removing and clearing extra drawings are enabled only while IncludeAdditionalDrawings is on.
 * Importing collects every open document except the current one. Changing LabelingType also
 * updates the enabled state of the "Unique Layout Layers" entry on the formatting panel.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Wpf.Shared.Handles;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
	internal class DrawingSettingsViewModel : CivilViewModelBase
	{
		/// <summary>
		/// Owner of the shared DrawingSettings and of the FormattingPanelViewModel that
		/// LabelingType reaches into.
		/// </summary>
		private readonly ViewModelMain _ViewModelMain;

		public DrawingSettingsViewModel(ViewModelMain viewModelMain)
			: base(Commands.CivilAddIn, "Drawing Settings", new Win32WinFormWrapper(MainWindow.Instance))
		{
			_ViewModelMain = viewModelMain;
			AddDrawingCommand = _ViewModelMain.CreateLicensedCommand("Adding additional drawings", AddDrawingExecute, AddDrawingCanExecute);
			RemoveDrawingCommand = _ViewModelMain.CreateLicensedCommand("Removing additional drawings", RemoveDrawingExecute, RemoveDrawingCanExecute);
			ClearDrawingsCommand = _ViewModelMain.CreateLicensedCommand("Clearing additional drawings", ClearDrawingsExecute, ClearDrawingsCanExecute);
			ImportDrawingsCommand = _ViewModelMain.CreateLicensedCommand("Importing open drawings", ImportDrawingsExecute, null);
			SelectLayoutsCommand = _ViewModelMain.CreateLicensedCommand("Selecting Layouts", SelectLayoutsExecute, null);
		}

		#region Properties

		/// <summary>
		/// This is resolved on every access, so if the main view model swaps its DrawingSettings
		/// instance, later reads here see the new one.
		/// </summary>
		private DrawingSettings _DrawingSettings => _ViewModelMain.DrawingSettings;

		#endregion

		#region Commands

		#region AddDrawing Command

		public ICommand AddDrawingCommand { get; }

		/// <summary>
		/// Only paths not already listed are added. Contains uses exact string equality, so
		/// "C:\a.dwg" and "c:\a.dwg" both end up in the list.
		/// </summary>
		private void AddDrawingExecute(object a)
		{
			var dialog = new System.Windows.Forms.OpenFileDialog
			{
				Multiselect = true,
				RestoreDirectory = true,
				Filter = "DWG|*.dwg"
			};

			// Cancelling the dialog leaves the list untouched.
			if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			foreach (var fn in dialog.FileNames.Where(f => !AddtionalDrawings.Contains(f)))
				AddtionalDrawings.Add(fn);
		}

		private bool AddDrawingCanExecute(object a)
		{
			return IncludeAdditionalDrawings;
		}

		#endregion

		#region ImportDrawings

		public ICommand ImportDrawingsCommand { get; }

		private void ImportDrawingsExecute(object a)
		{
			// Each open document's Name is used as the path. The active document is left out, and
			// names already in the list are skipped.
			foreach (var doc in AcadApplication.DocumentManager.OfType<Document>().Where(doc => !doc.Equals(AcadApplication.DocumentManager.CurrentDocument))
				.Select(doc => doc.Name).Where(fn => !AddtionalDrawings.Contains(fn)))
				AddtionalDrawings.Add(doc);
		}

		#endregion

		#region RemoveDrawing Command

		public ICommand RemoveDrawingCommand { get; }

		private void RemoveDrawingExecute(object selectedDrawings)
		{
			// The selection is copied first, because removing items can change the sequence being
			// enumerated when the parameter is the list control's own selected items. Any
			// non-string entries are ignored.
			foreach (var selectedDrawing in ((System.Collections.IEnumerable)selectedDrawings).OfType<string>().ToList())
				AddtionalDrawings.Remove(selectedDrawing);
		}

		private bool RemoveDrawingCanExecute(object selectedDrawings)
		{
			// A null or non-enumerable parameter, or an empty selection, disables the command.
			return (selectedDrawings is System.Collections.IEnumerable drawings && drawings.OfType<string>().Any()) && IncludeAdditionalDrawings;
		}

		#endregion

		#region ClearDrawing Command

		public ICommand ClearDrawingsCommand { get; }

		private void ClearDrawingsExecute(object a)
		{
			AddtionalDrawings.Clear();
		}

		private bool ClearDrawingsCanExecute(object a)
		{
			return AddtionalDrawings.Any() && IncludeAdditionalDrawings;
		}

		#endregion

		#region SelectLayouts Command

		public ICommand SelectLayoutsCommand { get; }

		private void SelectLayoutsExecute(object a)
		{
			// Layout choice works directly on the shared settings object, so its result needs no
			// copying back here.
			LayoutSelection.Select(_DrawingSettings);
		}

		#endregion

		#endregion

		/// <summary>
		/// Each setter writes straight into the settings and then raises a change for its own name
		/// through the caller-member default.
		/// </summary>
		public bool IncludeCurrentDrawing
		{
			get => _DrawingSettings.IncludeCurrentDrawing;
			set
			{
				_DrawingSettings.IncludeCurrentDrawing = value;
				RaisePropertyChanged();
			}
		}

		public bool IncludeXrefs
		{
			get => _DrawingSettings.IncludeXrefs;
			set
			{
				_DrawingSettings.IncludeXrefs = value;
				RaisePropertyChanged();
			}
		}

		public string LabelingLayer
		{
			get => _DrawingSettings.LabelingLayer;
			set
			{
				_DrawingSettings.LabelingLayer = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// This is rebuilt from the drawing's layers on every read, with no caching.
		/// </summary>
		public System.Collections.Generic.IEnumerable<string> LayerOptions => StyleFormattingMethods.GetAllLayers();

		public bool IncludeAdditionalDrawings
		{
			get => _DrawingSettings.IncludeAdditionalDrawings;
			set
			{
				_DrawingSettings.IncludeAdditionalDrawings = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// This is the same collection instance as the stored settings, so the add, import, remove
		/// and clear commands edit the saved list directly and the UI updates through collection
		/// notifications.
		/// </summary>
		public ObservableCollection<string> AddtionalDrawings => _DrawingSettings.AdditionalDrawings;

		public LabelingType LabelingType
		{
			get => _DrawingSettings.LabelingType;
			set
			{
				_DrawingSettings.LabelingType = value;
				RaisePropertyChanged();
				// The target entry is matched by display name. FormattingPanelViewModel applies
				// the same rule when it refreshes, so both paths keep that entry in step with the
				// labeling type.
				foreach (var p in _ViewModelMain.FormattingPanelViewModel.FormattingProperties)
				{
					if (p.Name == "Unique Layout Layers")
						p.UpdateEnabled(LabelingType);
				}
			}
		}

		public ViewportType ViewportType
		{
			get => _DrawingSettings.ViewportType;
			set
			{
				_DrawingSettings.ViewportType = value;
				RaisePropertyChanged();
			}
		}
	}
}
