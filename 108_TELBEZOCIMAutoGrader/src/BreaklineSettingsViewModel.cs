/*
 * Lets the user fill one BreaklineSettingsWrapper by copying another wrapper or by loading the
 * active Civil 3D document's defaults for its Add Surface Breaklines command. The constructor
 * stores the wrapper being edited and an optional previous wrapper, then wires the two commands to
 * the private handlers. Both handlers change the selected wrapper's properties in place instead of
 * replacing it, and neither raises a change notification of its own. Each handler catches every
 * exception and reports it through Common.ShowException, so a failed command leaves the dialog
 * open.
 */
#pragma warning disable TELBEZO001
#pragma warning disable TELBEZO002
#pragma warning disable TELBEZO155
#pragma warning disable TELBEZO160

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.Analytics;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.UserControls;
using TELBEZO.Util.WPF;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
	internal class BreaklineSettingsViewModel:LicenseControlledViewModelBase
	{
		private ICommand copyFromPreviousCommand;

		private ICommand setToDefaultCommand;

		private BreaklineSettingsWrapper selectedFamilySettings;

		private BreaklineSettingsWrapper previousFamilySettings;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BreaklineSettingsViewModel(BreaklineSettingsWrapper selectedSettings, BreaklineSettingsWrapper previousSettings = null)
		{
			selectedFamilySettings = selectedSettings;
			// When no previous wrapper is given the field stays null, and CopyFromPrevious then
			// shows its warning instead of copying.
			if (previousSettings != null)
			{
				previousFamilySettings = previousSettings;
			}
			// Each command is built once here and never replaced by this class, even though the
			// properties below have public setters.
			CopyFromPreviousCommand = new RelayCommand(new Action<object>(CopyFromPrevious), null);
			SetToDefaultCommand = new RelayCommand(new Action<object>(SetToDefault), null);
		}

		public ICommand CopyFromPreviousCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return copyFromPreviousCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				copyFromPreviousCommand = value;
			}
		}

		public ICommand SetToDefaultCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return setToDefaultCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				setToDefaultCommand = value;
			}
		}

		public BreaklineSettingsWrapper SelectedFamilySettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedFamilySettings;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedFamilySettings = value;
				// Unlike the command properties, replacing either wrapper raises a notification,
				// so bindings switch to the new object.
				RaisePropertyChanged("SelectedFamilySettings");
			}
		}

		public BreaklineSettingsWrapper PreviousFamilySettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return previousFamilySettings;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				previousFamilySettings = value;
				RaisePropertyChanged("PreviousFamilySettings");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyFromPrevious(object parameter)
		{
			try
			{
				// This null check is the only guard CopyPreviousSettings relies on, because it
				// reads PreviousFamilySettings without checking it.
				if (PreviousFamilySettings != null)
				{
					CopyPreviousSettings();
				}
				else
				{
					System.Windows.MessageBox.Show("There are no Breakline setting saved from the previous submission.", "Copy from Previous", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error in Copy from Previous Command: ", null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetToDefault(object parameter)
		{
			try
			{
				// A missing active document or a null SelectedFamilySettings throws here and is
				// reported by the catch below. Any values already assigned before a failure stay
				// assigned.
				SettingsCmdAddSurfaceBreaklines settingsCmdAddSurfaceBreaklines = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsCmdAddSurfaceBreaklines>();
				SelectedFamilySettings.SuppDistanceValue = settingsCmdAddSurfaceBreaklines.DataOptions.SupplementingDistance.Value;
				SelectedFamilySettings.SuppMidOrdDistanceValue = settingsCmdAddSurfaceBreaklines.DataOptions.MidOrdinateDistance.Value;
				SelectedFamilySettings.WeedingDistanceValue = settingsCmdAddSurfaceBreaklines.DataOptions.WeedingDistance.Value;
				// Multiplying by 180/π converts radians to degrees. For example, 0.0698 × 57.2958
				// is 3.9993, which rounds to 4.
				double num = System.Convert.ToDouble(settingsCmdAddSurfaceBreaklines.DataOptions.WeedingAngle.Value) * 57.29577951308232;
				SelectedFamilySettings.WeedingAngleValue = Math.Round(num, 2);
				// The supplementing flag sets a single check box, but the weeding flag below sets
				// both the weeding distance and weeding angle checks together.
				if (settingsCmdAddSurfaceBreaklines.DataOptions.ApplySupplementing.Value)
				{
					SelectedFamilySettings.SuppDistanceCheck = true;
				}
				else
				{
					SelectedFamilySettings.SuppDistanceCheck = false;
				}
				if (settingsCmdAddSurfaceBreaklines.DataOptions.ApplyWeeding.Value)
				{
					SelectedFamilySettings.WeedingDistanceCheck = true;
					SelectedFamilySettings.WeedingAngleCheck = true;
				}
				else
				{
					SelectedFamilySettings.WeedingDistanceCheck = false;
					SelectedFamilySettings.WeedingAngleCheck = false;
				}
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error in Set to Default Command: ", null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyPreviousSettings()
		{
			// Copies twelve properties, including the description, breakline type and wall values
			// that SetToDefault leaves untouched.
			SelectedFamilySettings.SelectedFamilyDescription = PreviousFamilySettings.SelectedFamilyDescription;
			SelectedFamilySettings.DescriptionText = PreviousFamilySettings.DescriptionText;
			SelectedFamilySettings.SelectedBreaklineType = PreviousFamilySettings.SelectedBreaklineType;
			SelectedFamilySettings.SuppDistanceCheck = PreviousFamilySettings.SuppDistanceCheck;
			SelectedFamilySettings.SuppDistanceValue = PreviousFamilySettings.SuppDistanceValue;
			SelectedFamilySettings.SuppMidOrdDistanceValue = PreviousFamilySettings.SuppMidOrdDistanceValue;
			SelectedFamilySettings.WeedingDistanceCheck = PreviousFamilySettings.WeedingDistanceCheck;
			SelectedFamilySettings.WeedingAngleCheck = PreviousFamilySettings.WeedingAngleCheck;
			SelectedFamilySettings.WeedingDistanceValue = PreviousFamilySettings.WeedingDistanceValue;
			SelectedFamilySettings.WeedingAngleValue = PreviousFamilySettings.WeedingAngleValue;
			SelectedFamilySettings.WallOnRightSide = PreviousFamilySettings.WallOnRightSide;
			SelectedFamilySettings.WallElevation = PreviousFamilySettings.WallElevation;
		}

	}
}
