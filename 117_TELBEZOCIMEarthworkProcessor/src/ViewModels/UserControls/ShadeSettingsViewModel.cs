/*
 * Keeps an ordered, editable list of shading ranges for a settings view, each entry a ShadeWrapper
 * around a Shade model. Add, delete and move work from SelectedShading; delete also uses the
 * multi-selection in SelectedShadings to find its span. Validation checks whether a wrapper's
 * start and end both equal another wrapper's. SaveShadings writes the wrapped models, in list
 * order, into the user settings singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls {
	internal partial class ShadeSettingsViewModel : CivilViewModelBase {
		ObservableCollection<ShadeWrapper> shadings;
		public ObservableCollection<ShadeWrapper> Shadings {
			get => shadings;
			set {
				shadings = value;
				RaisePropertyChanged(nameof(Shadings));
			}
		}

		ShadeWrapper selectedShading;
		public ShadeWrapper SelectedShading {
			get => selectedShading;
			set {
				selectedShading = value;
				RaisePropertyChanged(nameof(SelectedShading));
			}
		}

		IList selectedShadings;
		public IList SelectedShadings {
			get => selectedShadings;
			set {
				selectedShadings = value;
				RaisePropertyChanged(nameof(SelectedShadings));
			}
		}

		public ICommand AddShadingCommand { get; set; }
		public ICommand DeleteSelectedShadingCommand { get; set; }
		public ICommand MoveSelectedShadingUpCommand { get; set; }
		public ICommand MoveSelectedShadingDownCommand { get; set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		 bool CanExecuteOnSelectedShading(object e) => SelectedShading != null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		 void AddShading(object e) {
			// The new range continues from the highest existing end. For example, ends of 2 and 5
			// give 5 to 6, and an empty list gives 0 to 1.
			double newRangeStart = Shadings.Count > 0 ? Shadings.Max(s => s.RangeEnd) : 0.0;

			// A range starting at 0 gets one preset color and any other start gets the other.
			Shadings.Add(new ShadeWrapper(new Shade {
				RangeStart = newRangeStart,
				RangeEnd = newRangeStart + 1.0,
				Color = newRangeStart != 0.0 ? new Color() {
					Index = 3,
					ColorValue = "65535"
				} : new Color() {
					Index = 1,
					ColorValue = "16777215"
				}
			}));
			SelectedShading = Shadings[Shadings.Count - 1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		 void DeleteSelectedShadings(object e) {
			// SelectedShading is one end of the deletion span, and the last entry of
			// SelectedShadings is the other end. The swap makes selectedIndex the lower index, so
			// an anchor at 4 and a last pick at 1 give the span 1 to 4.
			int selectedIndex = Shadings.IndexOf(SelectedShading);
			ShadeWrapper lastSelectedShading = SelectedShadings[SelectedShadings.Count - 1] as ShadeWrapper;
			int lastSelectedIndex = Shadings.IndexOf(lastSelectedShading);
			if( selectedIndex > lastSelectedIndex ) {
				int oldValue = lastSelectedIndex;
				lastSelectedIndex = selectedIndex;
				selectedIndex = oldValue;
			}

			// Removes the selected rows within the index span between the two ends, highest index
			// first so earlier indices stay valid; unselected rows inside that span are kept.
			for( int i = lastSelectedIndex ; i >= selectedIndex ; i-- ) {
				if( SelectedShadings.Contains(Shadings[i]) )
					Shadings.RemoveAt(i);
			}

			// Selects the row now at the span's low index, else the row before it, else null. For
			// example, deleting index 2 of three rows leaves two rows, so index 1 is selected.
			SelectedShading = selectedIndex + 1 <= Shadings.Count ?
				Shadings[selectedIndex] : selectedIndex - 1 == -1 ?
				null : Shadings[selectedIndex - 1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		 void MoveSelectedShadingUp(object e) {
			int selectedIndex = Shadings.IndexOf(SelectedShading);
			// The top row has nowhere to go, so it stays, but the selection is still refreshed.
			if( selectedIndex != 0 ) {
				Shadings.Move(selectedIndex, selectedIndex - 1);
			}
			RefreshSelectedShading();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		 void MoveSelectedShadingDown(object e) {
			int selectedIndex = Shadings.IndexOf(SelectedShading);
			// Likewise, the bottom row is never moved down.
			if( selectedIndex != Shadings.Count - 1 ) {
				Shadings.Move(selectedIndex, selectedIndex + 1);
			}
			RefreshSelectedShading();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SaveShadings() {
			var allShadings = new List<Shade>();
			foreach( var shading in Shadings ) {
				allShadings.Add(shading.Model);
			}
			// Replaces the stored list with the wrappers' models, in display order.
			UserSettings.GetInstance().EarthworkProcessorSettings.ShadeSettings = allShadings;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RefreshSelectedShading() {
			// Clearing and restoring the selection raises two change notifications, so listeners
			// see the selection change even though the same wrapper stays selected.
			var selectedShade = SelectedShading;
			SelectedShading = null;
			SelectedShading = selectedShade;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ValidateSelectedShading(bool showMessages = false) {
			try {
				// If another row has exactly the same start and end, the selected row's edit is
				// rolled back with RejectChanges. The warning box appears only when showMessages
				// is true.
				if( Shadings.Except(new List<ShadeWrapper> { SelectedShading }).Any(s => s.RangeStart.Equals(SelectedShading.RangeStart) && s.RangeEnd.Equals(SelectedShading.RangeEnd)) ) {
					if( showMessages )
						MessageBox.Show(Localizer.ShadeSettingsViewModel_5, Localizer.ShadeSettingsViewModel_6, MessageBoxButton.OK, MessageBoxImage.Warning);
					SelectedShading.RejectChanges();
				}

				// The full duplicate pass runs only when there are more than two rows.
				if( Shadings.Count > 2 ) {
					ValidateShadings();
				}
			} catch( System.Exception e ) {
				ExceptionHandler.Show(e, Localizer.ShadeSettingsViewModel_7, WindowHandle);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ValidateShadings() {
			try {
				var allShadings = Shadings;
				foreach( var shade in allShadings ) {
					// Both errors are cleared before the check, so a row that is no longer a
					// duplicate loses its old errors.
					shade.RemoveError(Localizer.ShadeSettingsViewModel_0);
					shade.RemoveError(Localizer.ShadeSettingsViewModel_2);
					if( allShadings.Except(new List<ShadeWrapper> { shade }).Any(s => s.RangeStart.Equals(shade.RangeStart) && s.RangeEnd.Equals(shade.RangeEnd)) ) {
						shade.AddError(Localizer.ShadeSettingsViewModel_0, Localizer.ShadeSettingsViewModel_8);
						shade.AddError(Localizer.ShadeSettingsViewModel_2, Localizer.ShadeSettingsViewModel_8);
					}

					shade.OnPropertyChanged(null); // force errors updating
				}
			} catch( System.Exception e ) {
				ExceptionHandler.Show(e, Localizer.ShadeSettingsViewModel_9, WindowHandle);
			}
		}
	}
}
